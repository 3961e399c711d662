/*
 * Holds one public string constant naming the training configuration version.
 */
namespace Ease.Model
{
    public class DatabaseVersionsNames
    {
        public DatabaseVersionsNames()
        {
        }

        public const string TRAINING_CONFIG_VERSION = "TrainingConfigurationJSON";
    }
}
