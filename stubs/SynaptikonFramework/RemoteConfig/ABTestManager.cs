// Stands in for the framework's A/B test lookup (SynaptikonFramework.Xamarin.MVC.Model).
using System.Threading.Tasks;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.User;

namespace SynaptikonFramework.Xamarin.MVC.Model
{
    /// <summary>
    /// A test's variant: the debug override kept in generic data under "debug_" + test, else the
    /// remote configuration's value under the test's name, else DEFAULT_VARIANT.
    /// </summary>
    public class ABTestManager
    {
        public const string DEFAULT_VARIANT = "default";

        public enum ABTest
        {
            JsonLayout,
            CheckoutPriceVariant
        }

        private readonly IRemoteConfiguration _remoteConfiguration;
        private readonly IGenericDataAccessor _genericDataAccessor;
        private readonly IUserManager _userManager;

        public ABTestManager(IRemoteConfiguration remoteConfiguration, IGenericDataAccessor genericDataAccessor, IUserManager userManager)
        {
            _remoteConfiguration = remoteConfiguration;
            _genericDataAccessor = genericDataAccessor;
            _userManager = userManager;
        }

        public async Task<string> GetVariant(ABTest test)
        {
            var userId = await _userManager.GetCurrntUserId(false);
            var debugVariant = await _genericDataAccessor.GetValueForKey("debug_" + test, userId);
            if (debugVariant.Value != GenericDataTable.NO_VALUE && !string.IsNullOrEmpty(debugVariant.Value))
            {
                return debugVariant.Value;
            }
            var variant = await _remoteConfiguration.PrepareGetValue() ? _remoteConfiguration.GetString(test.ToString()) : null;
            return string.IsNullOrEmpty(variant) ? DEFAULT_VARIANT : variant;
        }
    }
}
