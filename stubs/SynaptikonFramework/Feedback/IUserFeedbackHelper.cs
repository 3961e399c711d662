// Stands in for the framework's feedback helper interface.
using System.Threading.Tasks;

namespace SynaptikonFramework.Xamarin.Feedback
{
    public interface IUserFeedbackHelper
    {
        /// <summary>
        /// Sends the user's rating and feedback text.
        /// </summary>
        Task SendUserFeedback(RatingInputVO.Rating rating, string feedback);
    }
}
