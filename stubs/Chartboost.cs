// Stand-in for the Chartboost ad SDK: no server is asked; showing an interstitial prints one line.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation { name = "Default" };
        public string name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("interstitial ad at " + location.name);
        }
    }
}
