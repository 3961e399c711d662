/*
 * Immutable snapshot of a session download: connectivity, state, file name, progress, queue length
 * and session id.
 */
using System;

namespace Ease.Model.FileManager
{
	public class SessionDownloadStatusVO
	{
		public bool HasInternet { get; }
		public DownloadState State { get; }
		public string DownloadedFileName { get; }
		public int Progress { get; }
		public int FilesInQueue { get; }
		public int SessionId { get; }

        /// <summary>
        /// This overload never sets Progress, so it stays 0. Its arguments come in the order
        /// fileName then queue, the reverse of the other constructor.
        /// </summary>
        public SessionDownloadStatusVO(bool hasInternet, DownloadState state, String fileName, int queue, int sessionId)
		{
			HasInternet = hasInternet;
			State = state;
			DownloadedFileName = fileName;
			FilesInQueue = queue;
			SessionId = sessionId;
		}

		/// <summary>
		/// Full overload, which also sets Progress; here queue comes before fileName.
		/// </summary>
		public SessionDownloadStatusVO(bool hasInternet, DownloadState state, int progress, int queue, string fileName, int sessionId)
		{
			HasInternet = hasInternet;
			State = state;
			DownloadedFileName = fileName;
			Progress = progress;
			FilesInQueue = queue;
			SessionId = sessionId;
		}
	}
}
