namespace Ease.Mediator.Auth
{
    //needs to be in line with events created in Adjust
    public static class AdjustTrackingEventTypes
    {
		//Purchase and account-related events
		public const string PACKAGE_SELECTED = "rtm7tg";
		/// <summary>
		/// Event tokens sent to Adjust; each value must match a token defined in Adjust.
		/// </summary>
		public const string PURCHASE = "w6pcoh";
        public const string REGISTRATION = "58cd5w";

		//Training-related events
		public const string START_ONBOARDING = "aylkzn";
        public const string END_ONBOARDING = "bb3pee";
        public const string SESSION_1_DONE = "cccb2i";
        public const string SESSION_3_DONE = "z8ocoi";

    }
}
