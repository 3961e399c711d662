using System.Collections.Generic;
using System.Linq;
using SynaptikonFramework.MVC;

namespace Ease.Progress.Model
{
    /// <summary>
    /// A training's sessions keyed by position (1..n) with the user's progress.
    /// </summary>
    public class TrainingDetailedProgressVO : IViewValueObject
    {
        public TrainingDetailedProgressVO(int trainingId, Dictionary<int, SessionProgressDataVO> sessions, bool finished,
            int maxReachedPosition, bool unlocked, bool isDebug, string[] tags)
        {
            TrainingId = trainingId;
            Sessions = sessions;
            Finished = finished;
            MaxReachedPosition = maxReachedPosition;
            Unlocked = unlocked;
            IsDebug = isDebug;
            Tags = tags;
        }

        public int TrainingId { get; }

        public Dictionary<int, SessionProgressDataVO> Sessions { get; }

        public bool Finished { get; }

        /// <summary>
        /// The highest position the user may play.
        /// </summary>
        public int MaxReachedPosition { get; }

        public bool Unlocked { get; }

        public bool IsDebug { get; }

        public string[] Tags { get; }

        /// <summary>
        /// The position whose session is Current.
        /// </summary>
        public int CurrentPosition => Sessions.First(s => s.Value.State == LevelState.Current).Key;
    }
}
