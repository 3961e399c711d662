/*
 * Declares the DownloadState values and the file manager contract. The contract covers audio file
 * paths, download checks for a new user, a training or a session, and Reset.
 */
using System;
using System.Threading.Tasks;

namespace Ease.Model.FileManager
{
	public enum DownloadState
	{
		Unknown = 0,
		Error = 1,
		Downloading = 2,
		Completed = 3
	}

	public interface IFileManager
	{
		event EventHandler DownloadSingleFileCompleted;

		event EventHandler DownloadProgressEvent;

		string GetAudioFilePath(string fileName);
		String AudioFileDirectory();

		void CheckAndDownloadFilesForNewUser();

		void CheckAndDownloadNextSessionForTraining(int trainingId);

        /// <summary>
        /// Only this call returns a status object. variation is -1 when the caller omits it.
        /// </summary>
        Task<SessionDownloadStatusVO> CheckAndDownloadFilesForSession(int trainingId, int sessionId, int variation = -1);
		
        void Reset();
	}
}
