/*
 * Answers whether onboarding is still in progress by returning the database accessor's task
 * directly, without awaiting it or adding any logic.
 */
using System.Threading.Tasks;

namespace Ease.OnBoarding
{
    /// <summary>
    /// Answers onboarding questions from the stored onboarding progress.
    /// </summary>
    public class OnBoardingManager : IOnBoardingManager
    {
        private readonly OnBoardingDatabaseAccessor _databaseAccessor;

        public OnBoardingManager(OnBoardingDatabaseAccessor databaseAccessor)
        {
            _databaseAccessor = databaseAccessor;
        }

        public Task<bool> IsOnBoardingInProgress()
        {
            return _databaseAccessor.IsOnBoardingInProgress();
        }
    }
}
