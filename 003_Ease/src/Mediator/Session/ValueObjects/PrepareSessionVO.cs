/*
 * Copies the training and session ids out of a progress record into an immutable message, with a
 * mini-session flag.
 */
using Ease.Progress.Model;
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
	public class PrepareSessionVO : IViewValueObject
	{
		public int SessionId { get; }
	    public int TrainingId { get; }
	    public bool IsMiniSession { get; }

        /// <summary>
        /// The data argument must not be null, since both ids are read from it at once.
        /// </summary>
        public PrepareSessionVO(SessionProgressDataVO data, bool isMiniSession = false)
		{
			TrainingId = data.TrainingId;
			SessionId = data.SessionId;
            IsMiniSession = isMiniSession;
        }
	}
}
