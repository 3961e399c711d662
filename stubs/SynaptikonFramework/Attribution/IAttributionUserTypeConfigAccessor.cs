// Stands in for the framework's attribution user-type store interface.
using System.Threading.Tasks;

namespace SynaptikonFramework.Xamarin.Database.Attribution
{
    public interface IAttributionUserTypeConfigAccessor
    {
        /// <summary>
        /// The user type ("organic", "paid") of an attribution network, or null.
        /// </summary>
        Task<string> GetUserType(string network);
    }
}
