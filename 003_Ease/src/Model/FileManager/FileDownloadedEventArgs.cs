/*
 * Wraps a SessionDownloadStatusVO as EventArgs; the status is set once in the constructor and is
 * read-only after that.
 */
using System;

namespace Ease.Model.FileManager
{
	public class FileDownloadedEventArgs : EventArgs
	{
		public SessionDownloadStatusVO DownloadStatus { get; }

		public FileDownloadedEventArgs(SessionDownloadStatusVO downloadStatus)
		{
			DownloadStatus = downloadStatus;
		}
	}
}
