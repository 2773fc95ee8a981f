// Stand-in for the Chartboost ad network: it reports each interstitial it is asked to show, and
// shows none.
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void showInterstitial(string location) => Debug.Log("Chartboost: show interstitial " + location);
    }
}
