/*
 * Contract for saving or updating a session progress row, reading the current training id, and
 * sending progress to or loading it from the server.
 */
using System.Threading.Tasks;

namespace Ease.Progress.Model
{
	public interface ISessionProgressManager
	{      
		Task SaveOrUpdateSessionProgress(SessionProgressTable sessionProgress);

	    Task<int> GetCurrentTrainingId();

	    Task PostUserProgressToTheServer();

        Task GetUserProgressFromTheServer();
	}
}
