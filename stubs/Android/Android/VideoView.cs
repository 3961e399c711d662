// Stands in for the Android host: Android.Widget.VideoView (the video screen's player); it keeps the video it is given.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Plays nothing: it keeps the path and whether it was started; the screen description shows the path.
    /// </summary>
    public class VideoView : View
    {
        public VideoView(Context context) : base(context)
        {
        }

        internal string Path { get; private set; }

        public bool IsPlaying { get; private set; }

        public void SetVideoPath(string path) => Path = path;

        public void Start() => IsPlaying = Path != null;

        public void StopPlayback() => IsPlaying = false;
    }
}
