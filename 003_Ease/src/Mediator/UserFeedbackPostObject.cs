/*
 * Builds a feedback payload that adds a star-style rating to the inherited feedback fields and
 * fills the recipient, subject and user id and name from the user and app configuration.
 */
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Interfaces.User;

namespace Ease.Mediator
{
	public class UserFeedbackPostObject : BaseFeedbackPostVO
	{
	    public string rating;

		public UserFeedbackPostObject(string rating, string feedback, IXamarinAppConfiguration appConfiguration, IUser userdata, bool isPremium) : base(feedback, appConfiguration, userdata, isPremium)
		{
			this.rating = rating;
			this.recipient = "app-feedback@feedback.example";
			// The subject is a fixed prefix followed by the OS name, the app version and the
			// user's email, each separated by ' | '.
			this.subject = "Ease User Feedback | " + osName + " | " + appConfiguration.AppVersion + " | " + userdata.Email;
			this.userId = userdata.Id;
			this.userName = userdata.Name;
		}
	}
}
