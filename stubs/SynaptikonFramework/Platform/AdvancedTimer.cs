// Stands in for the framework's repeating timer (SynaptikonFramework.Interfaces.Util, SynaptikonFramework.Util).
using System;
using System.Threading;

namespace SynaptikonFramework.Interfaces.Util
{
    public interface IAdvancedTimer
    {
        void InitTimer(int intervalMs, EventHandler onTick);

        int Interval { get; }

        bool IsTimerEnabled { get; }

        void StartTimer();

        void StopTimer();
    }
}

namespace SynaptikonFramework.Util
{
    /// <summary>
    /// Ticks every Interval milliseconds on a pool thread while started.
    /// </summary>
    public class AdvancedTimer : SynaptikonFramework.Interfaces.Util.IAdvancedTimer
    {
        private Timer _timer;
        private EventHandler _onTick;

        public int Interval { get; private set; }

        public bool IsTimerEnabled { get; private set; }

        public void InitTimer(int intervalMs, EventHandler onTick)
        {
            Interval = intervalMs;
            _onTick = onTick;
            _timer = new Timer(_ => _onTick?.Invoke(this, EventArgs.Empty));
        }

        public void StartTimer()
        {
            IsTimerEnabled = true;
            _timer.Change(Interval, Interval);
        }

        public void StopTimer()
        {
            IsTimerEnabled = false;
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }
}
