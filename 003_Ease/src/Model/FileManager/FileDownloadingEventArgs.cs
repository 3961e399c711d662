/*
 * EventArgs carrying one SessionDownloadStatusVO that is fixed at construction and cannot be
 * changed later.
 */
using System;

namespace Ease.Model.FileManager
{
	public class FileDownloadingEventArgs : EventArgs
	{
		public SessionDownloadStatusVO DownloadStatus { get; }

		public FileDownloadingEventArgs(SessionDownloadStatusVO downloadStatus)
		{
			DownloadStatus = downloadStatus;
		}
	}
}
