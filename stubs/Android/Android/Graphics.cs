// Stands in for the Android host: Android.Graphics bitmaps and the framework's own resource ids (Android.Resource).
using Android.Content.Res;
using Android.Host;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap()
        {
        }
    }

    public static class BitmapFactory
    {
        /// <summary>A bitmap for a drawable id of the app; null when there is no such drawable.</summary>
        public static Bitmap DecodeResource(Resources res, int id) => AndroidHost.Resources.HasDrawable(id) ? new Bitmap() : null;
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
            public const int SlideInLeft = 17432578;
            public const int SlideOutRight = 17432579;
        }

        public static class Drawable
        {
            public const int IcMediaNext = 17301538;
            public const int IcMediaPause = 17301539;
            public const int IcMediaPlay = 17301540;
            public const int IcMediaPrevious = 17301541;
        }

        public static class Id
        {
            /// <summary>The frame that holds an activity's content view.</summary>
            public const int Content = 16908290;
        }
    }
}
