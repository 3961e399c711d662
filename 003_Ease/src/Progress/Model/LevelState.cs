namespace Ease.Progress.Model
{
	public enum LevelState
	{
		/// <summary>
		/// Members are ordered from Locked to Finished, so each state follows the one before it.
		/// </summary>
		Locked, Unlocked, Current, Finished
	}
}
