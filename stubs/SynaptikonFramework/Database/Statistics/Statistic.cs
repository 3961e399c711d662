// Stands in for the framework's statistic identifier.
namespace SynaptikonFramework.Database.Statistics
{
    /// <summary>
    /// A statistic is named by three numbers: its type, a group within the type and an index
    /// within the group. Two statistics with the same numbers are equal.
    /// </summary>
    public class Statistic
    {
        public Statistic(int statType, int group, int index)
        {
            StatType = statType;
            Group = group;
            Index = index;
        }

        public int StatType { get; }

        public int Group { get; }

        public int Index { get; }

        public override bool Equals(object obj)
        {
            return obj is Statistic other && other.StatType == StatType && other.Group == Group && other.Index == Index;
        }

        public override int GetHashCode()
        {
            return (StatType * 397 + Group) * 397 + Index;
        }
    }
}
