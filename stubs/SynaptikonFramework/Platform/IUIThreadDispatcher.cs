// Stands in for the framework's UI thread interface (SynaptikonFramework.Interfaces.System); the platform implements it.
using System;

namespace SynaptikonFramework.Interfaces.System
{
    public interface IUIThreadDispatcher
    {
        /// <summary>
        /// Runs the action on the UI thread.
        /// </summary>
        void Invoke(Action action);
    }
}
