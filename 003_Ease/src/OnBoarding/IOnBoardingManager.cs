/*
 * Exposes one asynchronous check of whether onboarding is still in progress.
 */
using System.Threading.Tasks;

namespace Ease.OnBoarding
{
	public interface IOnBoardingManager
	{
		Task<bool> IsOnBoardingInProgress();
	}
}
