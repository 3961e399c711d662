/*
 * Carries the guidance level chosen in the view and converts it to a number. Short gives 33,
 * medium gives 66, and long gives 100.
 */
using SynaptikonFramework.MVC;
using Ease.Model;

namespace Ease.Mediator.Customisation.ValueObjects
{
	public class ChangeSessionGuidanceVO : IViewValueObject
	{

		private EaseAppConfigDatabaseAccessor.GuidanceLevel _guidanceLevel;

		public int NewGuidance {

			get
			{
				switch (_guidanceLevel) {
				case EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_short:
					return 33;
				case EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_medium:
					return 66;
				case EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_long:
				// Long and any unlisted level share this branch, so an unexpected enum value is
				// treated as full guidance (100).
				default:
					return 100;
				} 
			}
		}

		public ChangeSessionGuidanceVO (EaseAppConfigDatabaseAccessor.GuidanceLevel newGuidance)
		{
			_guidanceLevel = newGuidance;
		}
	}
}
