/*
 * Immutable value object carrying the session length chosen in the view, set once in the
 * constructor.
 */
using SynaptikonFramework.MVC;
using Ease.Model;

namespace Ease.Mediator.Customisation.ValueObjects
{
	public class ChangeSessionLengthVO : IViewValueObject
	{
		public EaseAppConfigDatabaseAccessor.SessionLength NewLength { get ; }

		public ChangeSessionLengthVO (EaseAppConfigDatabaseAccessor.SessionLength newLength)
		{
			NewLength = newLength;
		}
	}
}
