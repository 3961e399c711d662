using Ease.Model;
using SynaptikonFramework.MVC;

namespace Ease.Interface
{
    /// <summary>
    /// The app's view manager: navigation by view and by (view, action) through the view mapping.
    /// </summary>
    public interface IEaseViewManager : IActionViewManager<ViewEnumeration, EaseViewActions>
    {
    }
}
