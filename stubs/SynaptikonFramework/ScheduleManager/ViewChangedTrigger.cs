// Stands in for the framework's view-change trigger.
using System.Collections.Generic;
using SynaptikonFramework.Schedulemanager.Interfaces;

namespace SynaptikonFramework.Schedulemanager.Triggers
{
    /// <summary>
    /// Set when a view has started; identified by the view.
    /// </summary>
    public class ViewChangedTrigger<TView> : IScheduleTaskTrigger
    {
        public TView View { get; }

        public ViewChangedTrigger(TView view)
        {
            View = view;
        }

        public override bool Equals(object obj)
        {
            return obj is ViewChangedTrigger<TView> other && EqualityComparer<TView>.Default.Equals(other.View, View);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TView>.Default.GetHashCode(View);
        }

        public override string ToString()
        {
            return "view " + View;
        }
    }
}
