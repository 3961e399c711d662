// Stand-in for the framework's shared mediator value objects (welcome, info banner, card, link, account action, checkout reload).
using System.Collections.Generic;
using SynaptikonFramework.MVC;

namespace SynaptikonFramework.Xamarin.MVC.Mediator
{
    /// <summary>
    /// One selectable card: a title, a subtitle and an icon resource name.
    /// </summary>
    public class CardOptionVO
    {
        public string Title { get; }
        public string Subtitle { get; }
        public string Icon { get; }

        public CardOptionVO(string title, string subtitle, string icon)
        {
            Title = title;
            Subtitle = subtitle;
            Icon = icon;
        }
    }

    /// <summary>
    /// The info banner: hidden, or visible with a message.
    /// </summary>
    public class InfoBannerDataVO : IViewValueObject
    {
        public enum InfoBannerVisibility { Visible, Hidden }

        public enum InfoBannerType { Announcements }

        public InfoBannerVisibility Visibility { get; }
        public string Message { get; }

        public InfoBannerDataVO(InfoBannerVisibility visibility)
        {
            Visibility = visibility;
        }

        public InfoBannerDataVO(InfoBannerType type, string message)
        {
            Visibility = InfoBannerVisibility.Visible;
            Message = message;
        }
    }

    /// <summary>
    /// Sent by the view when the user taps the info banner.
    /// </summary>
    public class InfoBannerSelectedVO : IViewValueObject
    {
    }
}

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Welcome.ValueObjects
{
    public sealed class NewUserSelectedVO : IViewValueObject
    {
    }

    public sealed class ReturningUserSelectedVO : IViewValueObject
    {
    }
}

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Auth
{
    /// <summary>
    /// Sent by the view when the user taps a link; Url is the link target.
    /// </summary>
    public class LinkClickedVO : IViewValueObject
    {
        public string Url { get; }

        public LinkClickedVO(string url)
        {
            Url = url;
        }
    }
}

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Account.ValueObjects
{
    /// <summary>
    /// Sent by the account screen for a menu action.
    /// </summary>
    public class AccountViewActionVO<TAction> : IViewValueObject
    {
        public TAction Action { get; }

        public AccountViewActionVO(TAction action)
        {
            Action = action;
        }
    }
}

namespace SynaptikonFramework.ViewManager.ValueObjects
{
    /// <summary>
    /// Asks a shown checkout to reload its products; the extras work like the checkout view's extras.
    /// </summary>
    public class CheckoutReloadVO : IViewValueObject
    {
        public Dictionary<string, string> ExtraInfos { get; }

        public CheckoutReloadVO(Dictionary<string, string> extraInfos)
        {
            ExtraInfos = extraInfos ?? new Dictionary<string, string>();
        }
    }
}
