namespace Ease.Droid.Views.Courses
{
    /// <summary>
    /// The mini sessions tab: the mini-session trainings; choosing an unlocked one downloads and starts its
    /// first session, a locked one opens the checkout.
    /// </summary>
    public class MiniSessionsFragment : CoursesFragment
    {
        protected override bool ShowMiniSessions => true;
    }
}
