using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Ease.Droid.Views
{
    public static class ViewExtras
    {
        /// <summary>
        /// The extras of a screen's intent (or a fragment's arguments) as text, as its mediator takes them.
        /// </summary>
        public static Dictionary<string, string> From(Bundle extras)
        {
            return extras == null ? new Dictionary<string, string>() : extras.KeySet().ToDictionary(key => key, key => extras.Get(key)?.ToString());
        }
    }
}
