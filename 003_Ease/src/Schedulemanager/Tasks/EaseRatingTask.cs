/*
 * Schedules the app's rating prompt by configuring the framework rating task with a fixed
 * interval. A positive trigger result is delayed by about half a second before it is returned.
 */
using System;
using SynaptikonFramework.Xamarin.ScheduleManager.Tasks;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using System.Threading.Tasks;
using System.Diagnostics;

namespace Ease.Schedulemanager.Tasks
{
    public class EaseRatingTask : ShowRatingTask
    {

        /// <summary>
        /// Passed to the base constructor as its rating request interval; the base decides the
        /// unit.
        /// </summary>
        const int RatingRequestInterval = 129600;
        public delegate EaseRatingTask Factory(params IScheduleTaskTrigger[] triggers);

        public EaseRatingTask(
            IRemoteConfiguration remoteConfiguration,
            IXamarinAppConfiguration appConfiguration, 
            IBaseAppState appState, 
            IUserManager userManager, 
            IGenericDataAccessor genericDataAccessor, 
            ILogger logger, 
            IScheduledTasksManagerStorage managerStorage, 
            IScheduleTaskTrigger[] triggers) 
            : base(remoteConfiguration, appConfiguration, appState, userManager, genericDataAccessor, logger, managerStorage, triggers, RatingRequestInterval) 
        {
        }

        public override async Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
        {
           var triggered = await base.AsyncEvaluateTrigger(value);

           if(triggered) 
           {
               // When the base approves, a thread-pool task spins until the stopwatch passes 500
               // ms, so the caller receives true only after that delay and one pool thread stays
               // busy meanwhile. A negative result returns at once.
               await Task.Run(() =>
               {    
                   var watch = Stopwatch.StartNew();

                   bool spinWait = false;
                   while(!spinWait)
                    {
                        spinWait = watch.ElapsedMilliseconds > 500;
                    }

                    watch.Stop();
               });    
           }

           return triggered;
        }
    }
}
