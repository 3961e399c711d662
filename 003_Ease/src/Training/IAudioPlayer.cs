/*
 * Disposable audio player contract: prepare by sound id, play, pause, continue, stop, read
 * position and duration, and update media info.
 */
using System;
using System.Threading.Tasks;

namespace Ease.Training
{
	public interface IAudioPlayer:IDisposable
	{
		event EventHandler<string> Complete;

		bool Play();

		/// <summary>
		/// justContinue defaults to false.
		/// </summary>
		void Continue(double timeDifference, bool justContinue = false);

		void Pause();

		/// <summary>
		/// fullStop defaults to true.
		/// </summary>
		void Stop(bool fullStop = true);

		Task PrepareSession(string soundId);

		double CurrentPosition();

		double Duration();

		/// <summary>
		/// Two overloads: one sets full media info with artwork, title, duration and elapsed time
		/// (elapsed defaults to 0); the other sets only the playing flag.
		/// </summary>
		void SetMediaPlayerInfo(bool isPlaying, string artWorkLocation, string albumTitle, int duration, int elapsed = 0);

		void SetMediaPlayerInfo(bool isPlaying);
	}
}
