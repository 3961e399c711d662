// Stands in for the Android host: Android.Webkit.WebView (no page is fetched; the view keeps the address it loads).
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : View
    {
        public WebView(Context context) : base(context)
        {
        }

        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;
    }
}
