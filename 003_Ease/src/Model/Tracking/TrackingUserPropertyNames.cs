/*
 * Keys for user properties sent with tracking. IsCrossProductUser breaks the upper-case naming and
 * uses camel case in both its name and its value.
 */
namespace Ease.Model.Tracking
{
    public static class TrackingUserPropertyNames
    {
        public const string APPLE_HEALTH = "apple_health";
        public const string CURRENT_TRAINING = "current_training";
        public const string CURRENT_SESSION = "current_session";
   
		public const string IsCrossProductUser = "isCrossProductUser";
    }
}
