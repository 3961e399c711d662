// Stands in for the framework's attribution user-type store interface.
namespace SynaptikonFramework.Xamarin.Database.Attribution
{
    public interface IAttributionUserTypeConfigAccessor
    {
    }
}
