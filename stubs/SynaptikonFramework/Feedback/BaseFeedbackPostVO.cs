// Stands in for the framework's feedback post body.
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;

namespace SynaptikonFramework.Xamarin.Feedback
{
    /// <summary>
    /// The JSON body of a feedback post (public fields, posted as named).
    /// </summary>
    public class BaseFeedbackPostVO
    {
        public string feedback;
        public string recipient;
        public string subject;
        public string osName;
        public int appVersion;
        public int userId;
        public string userName;
        public string email;
        public bool isPremium;

        public BaseFeedbackPostVO(string feedback, IXamarinAppConfiguration appConfiguration, IUser userdata, bool isPremium)
        {
            this.feedback = feedback;
            this.osName = "Android";
            this.appVersion = appConfiguration.AppVersion;
            this.email = userdata?.Email;
            this.isPremium = isPremium;
        }
    }
}
