// Stands in for the framework's push message keys (SynaptikonFramework.Xamarin.MVC.Model).
namespace SynaptikonFramework.Xamarin.MVC.Model
{
    /// <summary>
    /// Keys of a push message's data, also passed on as extras of the intent its notification opens.
    /// </summary>
    public enum PushNotificationParameterKeys
    {
        title,
        message,
        actionId
    }
}
