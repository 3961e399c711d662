/*
 * Defines the session playback contract, the SessionState enum, and delegates for progress, state,
 * debug and lifecycle events. InitSessionAsync takes the training, session, duration, instruction
 * level, position and user id values.
 */
using System.Threading.Tasks;
using Ease.Progress.Model;

namespace Ease.Training
{
	public delegate void SessionProgressChangedDelegate(double progress);

	public delegate void SessionCompletedHandler(SessionProgressTable sessionProgress);

	public delegate void SessionCanceledHandler(SessionProgressTable sessionProgress);

	public delegate void SessionStartedHandler(SessionProgressTable sessionProgress);

	public delegate void SessionDebugHandler(string debugInfo,bool play);

	/// <summary>
	/// Every value is given explicitly, from -1 for Unknown to 7 for NotPlaying, so the stored or
	/// compared numbers stay the same if the members are reordered.
	/// </summary>
	public enum SessionState
	{
		Unknown = -1,
		ToBeStarted = 0,
		Playing = 1,
		Paused = 2,
		Stopped = 3,
		Completed = 4,
        Saved = 5,
        Throttling = 6,
        NotPlaying = 7
    }

	public delegate void SessionStateChangedDelegate(SessionState newState);

	public interface ISessionManager 
	{
		/// <summary>
		/// shouldForceUIThread defaults to true here and in Pause and Stop.
		/// </summary>
		void Play(bool shouldForceUIThread = true);

		void Pause(bool shouldForceUIThread = true);

		void Stop(bool shouldForceUIThread = true);

		/// <summary>
		/// SetProgress takes an int, while LastProgress is a double.
		/// </summary>
		void SetProgress(int value);

		void UpdateNotification();

		SessionProgressTable GetProgress { get; }

		//set values from session		
		Task InitSessionAsync(int trainingId, int sessionId, int duration, int instructionLevel, int sessionPosition, int userId);

		int SessionLength { get; }

		//number between 0 and 1
		double LastProgress { get; }

		/// <summary>
		/// Progress events carry a double; the completed, started and canceled events carry a
		/// SessionProgressTable.
		/// </summary>
		event SessionProgressChangedDelegate SessionProgressChangedEvent;

		event SessionDebugHandler SessionDebug;

		event SessionCompletedHandler SessionCompleted;

		event SessionStartedHandler SessionStarted;

		event SessionCanceledHandler SessionCanceled;

		event SessionStateChangedDelegate SessionStateChanged;

        SessionState SessionState { get; }
    }
}
