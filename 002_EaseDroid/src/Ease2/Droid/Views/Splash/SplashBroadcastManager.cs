/*
 * Handles a broadcast result for the splash screen. On an OK result code, it copies the
 * string-valued entries of a nested bundle and two boolean flags into properties, then runs the
 * success callback. Any other code runs the failure callback.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Ease2.Droid.Views.Splash
{
    internal class SplashBroadcastManager : BroadcastReceiver
    {
        public bool LoggedIn { get; private set; }
        public Dictionary<string, string> ExtraData { get; private set; }
        public bool CrossProductInit { get; private set; }
        private readonly Action _callback;
        private readonly Action _failed;

        public SplashBroadcastManager(Action callback, Action failed)
        {
            _callback = callback;
            _failed = failed;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // A missing code defaults to 0, which is not Result.Ok (-1), so the failure path runs.
            var resultCode = intent.GetIntExtra("resultCode", 0);
            if (resultCode == (int)Result.Ok)
            {
                var extra = intent.GetBundleExtra("viewExtraData");
                ExtraData = new Dictionary<string, string>();
                foreach (var key in extra.KeySet())
                {
                    // Values that are not strings, such as numbers or nested bundles, are skipped.
                    if (extra.Get(key) is Java.Lang.String)
                    {
                        ExtraData.Add(key, extra.Get(key).ToString());
                    }
                }
                LoggedIn = intent.GetBooleanExtra("loggedIn", false);
                CrossProductInit  = intent.GetBooleanExtra("crossProductInit",false);
                // The properties are set before this call, so the callback can read them. On
                // failure they keep their earlier values.
                _callback?.Invoke();
                return;
            }
            _failed?.Invoke();
        }
    }
}
