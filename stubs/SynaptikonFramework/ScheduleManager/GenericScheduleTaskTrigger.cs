// Stands in for the framework's named trigger.
using SynaptikonFramework.Schedulemanager.Interfaces;

namespace SynaptikonFramework.Schedulemanager
{
    /// <summary>
    /// A trigger identified by its name.
    /// </summary>
    public class GenericScheduleTaskTrigger : IScheduleTaskTrigger
    {
        public string Name { get; }

        public GenericScheduleTaskTrigger(string name)
        {
            Name = name;
        }

        public override bool Equals(object obj)
        {
            return obj is GenericScheduleTaskTrigger other && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
