// Stand-in for the Umeng analytics SDK: each event prints one line.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => Console.WriteLine("Analytics: start " + channelId);
    }

    public static class GA
    {
        public static void StartLevel(string level) => Console.WriteLine("Analytics: start level " + level);
        public static void FinishLevel(string level) => Console.WriteLine("Analytics: finish level " + level);
    }
}
