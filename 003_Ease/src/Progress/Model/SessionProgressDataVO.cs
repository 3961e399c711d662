namespace Ease.Progress.Model
{
    /// <summary>
    /// One session of a training at its position, with the user's progress on it.
    /// </summary>
    public class SessionProgressDataVO
    {
        public SessionProgressDataVO(int trainingId, int sessionId, int position, LevelState state)
        {
            TrainingId = trainingId;
            SessionId = sessionId;
            Position = position;
            State = OriginalState = state;
        }

        public int TrainingId { get; }

        public int SessionId { get; }

        public int Position { get; }

        /// <summary>
        /// The state shown; OriginalState is the state before one position is marked Current.
        /// </summary>
        public LevelState State { get; set; }

        public LevelState OriginalState { get; set; }

        public bool Cancelled { get; set; }

        public bool Finished { get; set; }

        public int QuitPosition { get; set; }
    }
}
