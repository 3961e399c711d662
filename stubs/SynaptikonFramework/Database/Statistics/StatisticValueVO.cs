// Stands in for the framework's statistic value.
namespace SynaptikonFramework.Database.Statistics
{
    /// <summary>
    /// A statistic's value as text and as number; Exists is false for a statistic never stored.
    /// </summary>
    public class StatisticValueVO
    {
        public StatisticValueVO()
        {
        }

        public StatisticValueVO(string textValue)
        {
            Exists = true;
            TextValue = textValue;
            int.TryParse(textValue, out var intValue);
            IntValue = intValue;
        }

        public StatisticValueVO(int intValue)
        {
            Exists = true;
            IntValue = intValue;
            TextValue = intValue.ToString();
        }

        public bool Exists { get; set; }

        public int IntValue { get; set; }

        public string TextValue { get; set; }
    }
}
