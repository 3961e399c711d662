// Stands in for the phone: starts the app as Android does, then runs the commands read from standard input
// (one a line) and prints the screen after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Host;
using Autofac;
using NNInAppPurchase;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Droid.Utils;

namespace Device
{
    public static class Program
    {
        private const string Help = "commands: screen | tap ID [N] | type ID TEXT | check ID on|off | back | wait MS | notifications | notification N [ACTION] | dismiss N | alarms | fire-alarm N | home | resume | push KEY=VALUE ... | promote N | quit";

        public static int Main(string[] args)
        {
            var dataDir = Path.Combine(Path.GetTempPath(), "ease-device");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": dataDir = args[i + 1]; break;
                    case "--server": Environment.SetEnvironmentVariable("EASE_SERVER", args[i + 1]); break;
                    default: Console.Error.WriteLine("usage: Device [--data DIR] [--server URL]"); return 2;
                }
            }

            StartApp(dataDir);
            // The phone's messaging service hands the app its push token, as it does when an app starts.
            var push = PushService();
            AndroidHost.Invoke(() => push.OnNewToken(Guid.NewGuid().ToString("N")));
            Console.WriteLine("data " + AndroidHost.DataDir + "; " + Help);
            Launch();

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    Run(line.Trim());
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
                Console.Write(AndroidHost.DescribeScreen());
            }
            AndroidHost.Stop();
            return 0;
        }

        /// <summary>
        /// Starts the app (its App.OnCreate) with its folder beside this program and its data in dataDir.
        /// </summary>
        public static void StartApp(string dataDir)
        {
            AndroidHost.Start(typeof(Ease.Droid.Resource), AppContext.BaseDirectory, dataDir, typeof(Ease.Droid.App));
        }

        /// <summary>
        /// Taps the app's icon and prints each screen that comes up until the app is quiet.
        /// </summary>
        private static void Launch()
        {
            var launch = Task.Run(AndroidHost.Launch);
            string shown = null;
            Activity last = null;
            while (!launch.Wait(20))
            {
                var top = AndroidHost.CurrentActivity;
                if (top != null && top != last)
                {
                    last = top;
                    Console.Write(shown = AndroidHost.DescribeScreen());
                }
            }
            launch.Wait();
            var screen = AndroidHost.DescribeScreen();
            if (screen != shown)
            {
                Console.Write(screen);
            }
        }

        private static void Run(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string Arg(int i) => words.Length > i ? words[i] : throw new ArgumentException(Help);
            switch (words.FirstOrDefault())
            {
                case null:
                case "screen":
                    break;
                case "tap":
                    if (!AndroidHost.Tap(Arg(1), words.Length > 2 ? int.Parse(words[2]) : -1))
                    {
                        Console.WriteLine("(nothing happens)");
                    }
                    break;
                case "type":
                    AndroidHost.TypeText(Arg(1), line.Substring(line.IndexOf(words[1], 4) + words[1].Length).Trim());
                    break;
                case "check":
                    AndroidHost.Check(Arg(1), Arg(2) == "on");
                    break;
                case "back": AndroidHost.Back(); break;
                case "home": AndroidHost.Home(); break;
                case "resume": AndroidHost.Resume(); break;
                case "wait": AndroidHost.Wait(int.Parse(Arg(1))); break;
                case "notifications":
                    var notifications = AndroidHost.Notifications;
                    for (int i = 0; i < notifications.Count; i++)
                    {
                        var n = notifications[i].Notification;
                        Console.WriteLine("notification " + i + ": " + n.Title + " | " + n.Text + (n.Actions.Count > 0 ? " [" + string.Join(", ", n.Actions.Select(a => a.Title)) + "]" : ""));
                    }
                    break;
                case "notification":
                    AndroidHost.TapNotification(int.Parse(Arg(1)), words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                    break;
                case "dismiss": AndroidHost.DismissNotification(int.Parse(Arg(1))); break;
                case "alarms":
                    var alarms = AndroidHost.Alarms;
                    for (int i = 0; i < alarms.Count; i++)
                    {
                        Console.WriteLine("alarm " + i + ": " + alarms[i].TriggerTime.ToString("yyyy-MM-dd HH:mm") + " " + alarms[i].Intent);
                    }
                    break;
                case "fire-alarm": AndroidHost.FireAlarm(int.Parse(Arg(1))); break;
                case "push": Push(words.Skip(1)); break;
                case "promote": Promote(int.Parse(Arg(1))); break;
                default: throw new ArgumentException(Help);
            }
        }

        /// <summary>
        /// Hands the data (KEY=VALUE words; a word without "=" continues the value before it) to the app's push service.
        /// </summary>
        private static void Push(IEnumerable<string> words)
        {
            var data = new Dictionary<string, string>();
            string key = null;
            foreach (var word in words)
            {
                var split = word.IndexOf('=');
                if (split > 0)
                {
                    key = word.Substring(0, split);
                    data[key] = word.Substring(split + 1);
                }
                else if (key != null)
                {
                    data[key] += " " + word;
                }
            }
            var service = PushService();
            AndroidHost.Invoke(() => service.OnMessageReceived(data));
            AndroidHost.WaitIdle();
        }

        /// <summary>
        /// The store's promotion picks product n (counted from 0) of those the billing stand-in offers.
        /// </summary>
        private static void Promote(int n)
        {
            var products = (ProductManager)Ease.Droid.App.Container.Resolve<IProductManager>();
            AndroidHost.Invoke(() => products.GetProductsInfo(offered => products.SelectPromotedProduct(
                n >= 0 && n < offered.Length ? offered[n] : throw new ArgumentException("No product " + n)), error => throw new InvalidOperationException(error.ToString()), ""));
            AndroidHost.WaitIdle();
        }

        /// <summary>
        /// The app's push service (the NotificationService it declares), created if needed.
        /// </summary>
        private static NotificationService PushService()
        {
            var type = typeof(Ease.Droid.App).Assembly.GetTypes().First(t => typeof(NotificationService).IsAssignableFrom(t) && !t.IsAbstract);
            return (NotificationService)AndroidHost.GetService(type);
        }
    }
}
