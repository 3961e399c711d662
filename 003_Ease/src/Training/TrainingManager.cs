/*
 * Entry point for training data. The constructor takes the logger, A/B-test, database, REST,
 * generic-data, user, version and locale services, which the configuration part of this partial
 * class uses to refresh the stored trainings. The two query methods pass straight through to the
 * training database accessor.
 */
using System.Threading.Tasks;
using Ease.Training.Model.Configuration;
using Ease.Training.Model.Configuration.Configuration.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.Configuration;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using SynaptikonFramework.Xamarin.Utils;
using SynaptikonFramework.Xamarin.MVC.Model;


namespace Ease.Training
{
    public partial class TrainingManager : ITrainingManager
    {

        private readonly ILogger _logger;
        private readonly ABTestManager _ABTestManager;
        private readonly TrainingDatabaseAccessor _databaseAccessor;
        private readonly IRestAPIManager _restAPIManager;
        private readonly IGenericDataAccessor _genericDataAccessor;
        private readonly IUserManager _userManager;
        private readonly IDatabaseVersionManager _databaseVersionManager;
        private readonly ILocaleManager _localeManager;

        /// <summary>
        /// Stores each dependency as given; nothing is checked or called here, so construction does
        /// no I/O.
        /// </summary>
        public TrainingManager(
            ILogger logger,
            ABTestManager ABTestManager,
            TrainingDatabaseAccessor databaseAccessor,
            IRestAPIManager restAPIManager,
            IGenericDataAccessor genericDataAccessor,
            IUserManager userManager,
            IDatabaseVersionManager databaseVersionManager,
            ILocaleManager localeManager)
        {
            _logger = logger;
            _ABTestManager = ABTestManager;
            _databaseAccessor = databaseAccessor;
            _restAPIManager = restAPIManager;
            _genericDataAccessor = genericDataAccessor;
            _userManager = userManager;
            _databaseVersionManager = databaseVersionManager;
            _localeManager = localeManager;
        }



        public Task<TrainingTable[]> GetAllTrainings()
        {
            return _databaseAccessor.GetTrainings();
        }

        /// <summary>
        /// The database accessor decides which training counts as the first free one; in
        /// TrainingConstants, type 0 marks free trainings.
        /// </summary>
        public Task<int> GetFirstFreeTrainingId()
        {
            return _databaseAccessor.GetFirstFreeTrainingId();
        }

    }
}
