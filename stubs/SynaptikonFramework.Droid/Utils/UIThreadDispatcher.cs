// Stands in for the framework's Android UI dispatcher (SynaptikonFramework.Droid.Utils).
using System;
using Android.OS;
using SynaptikonFramework.Interfaces.System;

namespace SynaptikonFramework.Droid.Utils
{
    /// <summary>
    /// Runs the action at once on the main looper's thread, else posts it there.
    /// </summary>
    public class UIThreadDispatcher : IUIThreadDispatcher
    {
        public void Invoke(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }
    }
}
