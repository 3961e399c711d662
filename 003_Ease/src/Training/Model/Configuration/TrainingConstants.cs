/*
 * Numeric values of TrainingTable.Type; the configuration loader treats type 3, mini sessions,
 * specially.
 */
namespace Ease.Training.Model.Configuration
{
    public class TrainingConstants
    {
        // DB 
        // >>> TRAININGS
        public const int TRAINING_TYPE_FREE = 0;
        public const int TRAINING_TYPE_PREMIUM = 1;
        public const int TRAINING_TYPE_TEASER = 2;
        public const int TRAINING_TYPE_MINI_SESSION = 3;
    }
}
