/*
 * Each method returns a new Statistic built from three fixed integers, so callers never share one
 * instance. Several methods use the same first value, 1004, and differ only in the second and
 * third values, which keep those statistics apart.
 */
using SynaptikonFramework.Database.Statistics;

namespace Ease.Model.Statistics
{
    public class StatisticFactory
    {
        public static Statistic PremiumState()
        {
            return new Statistic(1005, 0, 0); 
        }

        public static Statistic OnboardingFinished()
        {
            return new Statistic(1004, 0, 0);
        }

        public static Statistic OnboardingVersion()
        {
            return new Statistic(1004, 0, 1);
        }

        public static Statistic SessionLength()
        {
            return new Statistic(1004, 4, 0);
        }

		public static Statistic SessionInstructionLevel()
		{
			return new Statistic(1004, 4, 1);
		}

		public static Statistic Has7DayTrial ()
		{
			return new Statistic(1004, 4, 2);
		}

        public static Statistic PushNotificationToken()
        {
            return new Statistic(1010, 1, 5);
        }

        public static Statistic BalloonColour()
        {
            return new Statistic(1011, 0, 0);
        }
    }
}
