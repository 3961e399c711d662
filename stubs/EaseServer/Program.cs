// Stand-in for the app's backend and media server: entry point.
using EaseServer;

ServerApp.Build(args).Run();
