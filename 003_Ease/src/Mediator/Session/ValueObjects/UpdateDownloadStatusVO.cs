/*
 * Wraps a session download status for the view; ForceShowPopup stays false unless the two-argument
 * constructor sets it after chaining to the one-argument one.
 */
using Ease.Model.FileManager;
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class UpdateDownloadStatusVO : IViewValueObject
	{
		public SessionDownloadStatusVO DownloadStatus { get; }
		public bool ForceShowPopup { get; }

		public UpdateDownloadStatusVO(SessionDownloadStatusVO downloadStatus)
		{
			DownloadStatus = downloadStatus;
		}
		public UpdateDownloadStatusVO(SessionDownloadStatusVO downloadStatus, bool forceShowPopup):this(downloadStatus)
		{
			ForceShowPopup = forceShowPopup;
		}
	}
}
