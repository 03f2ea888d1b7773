// Stand-in for the app's web services, console start: serves on args[0] (or the default prefix)
// until stdin ends or Ctrl+C; with an empty stdin (e.g. /dev/null, started with &) until Ctrl+C or a kill.
namespace QuickPlan.Services
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var server = new ServicesServer(args.Length > 0 ? args[0] : ServicesServer.DefaultPrefix))
            {
                server.Start();
                Console.WriteLine(server.Prefix);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                new Thread(() =>
                {
                    var clock = Stopwatch.StartNew();
                    while (Console.In.ReadLine() != null)
                    {
                    }

                    // A stdin that ends at once (e.g. /dev/null): keep serving until Ctrl+C or a kill.
                    if (clock.ElapsedMilliseconds > 1000)
                    {
                        stop.Set();
                    }
                }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
        }
    }
}
