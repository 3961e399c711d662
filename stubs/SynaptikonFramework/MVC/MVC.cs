// Stand-in for the framework's MVC contracts (SynaptikonFramework.MVC): value objects, views, mediators, view managers.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SynaptikonFramework.MVC
{
    /// <summary>
    /// A message between a view and its mediator: SetData carries it in, UpdateView out.
    /// </summary>
    public interface IViewValueObject
    {
    }

    /// <summary>
    /// A screen; it shows the value objects its mediator sends.
    /// </summary>
    public interface IMVCView
    {
        void UpdateView(IViewValueObject data);
    }

    public interface IMediator
    {
        void SetData(IViewValueObject data);

        /// <summary>
        /// Sends a value object to the mediator's view (scheduled tasks show popups this way).
        /// </summary>
        void UpdateView(IViewValueObject data);
    }

    /// <summary>
    /// Sent by a view each time it starts, carrying its intent extras (never null).
    /// </summary>
    public class ViewStartedVO : IViewValueObject
    {
        public Dictionary<string, string> ExtraData { get; }

        public ViewStartedVO(Dictionary<string, string> extraData = null)
        {
            ExtraData = extraData ?? new Dictionary<string, string>();
        }
    }

    public enum ViewMangerTansition
    {
        NoTransition,
        None,
        SkipTransition,
        /// <summary>
        /// Clears the back stack, like the extra "clearNavigationHistory".
        /// </summary>
        Clear,
        Fade,
        Hop_In_Animation,
        OverlapingNormal,
        PushLeft,
        PushRight,
        MoveLeft,
        MoveUp,
        MoveUpDetails,
        SlideLeft,
        FadingScaleTransition
    }

    /// <summary>
    /// Platform navigation. The extra key "clearNavigationHistory" (any value) clears the back stack.
    /// </summary>
    public interface IViewManager<TView>
    {
        void JumpToView(TView view, ViewMangerTansition transition = ViewMangerTansition.NoTransition, Dictionary<string, string> extraData = null);

        void ShowBridgeSurvey(string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard);
    }

    /// <summary>
    /// Navigation by (source view, action) pairs, resolved by the app's view mapping.
    /// </summary>
    public interface IActionViewManager<TView, TAction> : IViewManager<TView>
    {
        Task PerformAction(TView sourceView, TAction action);
    }

    public interface IBaseAppState
    {
        bool IsInOnboarding { get; set; }

        /// <summary>
        /// The mediator whose view started last.
        /// </summary>
        IMediator CurrentMediator { get; set; }
    }
}

namespace SynaptikonFramework.MVC.Auth
{
    public interface IAuthMediator : IMediator
    {
    }
}
