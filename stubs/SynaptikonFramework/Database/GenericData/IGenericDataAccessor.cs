// Stands in for the framework's key/value store interface.
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Database.GenericData
{
    public interface IGenericDataAccessor : IDatabaseAccessor<IVersioned>
    {
        /// <summary>
        /// Never null: a key never set comes back as an unsaved row with Value "NO_VALUE".
        /// </summary>
        Task<GenericDataTable> GetValueForKey(string key, int userId);

        /// <summary>
        /// Stores the row's value under its user and key, replacing an earlier one.
        /// </summary>
        Task SetValue(GenericDataTable row);
    }
}
