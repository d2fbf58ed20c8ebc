using LEDEntity;

namespace simpleledecs.Tests
{
    /// <summary>
    /// The program runs the areas' background workers once, around its window (Program.Main);
    /// the tests that need them start them once for the whole run.
    /// </summary>
    internal static class BackgroundWorkers
    {
        private static readonly object locker = new object();
        private static bool started;

        public static void Start()
        {
            lock (locker)
            {
                if (started)
                    return;
                started = true;
                PartitionBackgroundWorker.Run();
                WeatherBackgroundWorker.Run();
            }
        }
    }
}
