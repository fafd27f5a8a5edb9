// Stand-in for the AdColony ad service, which is not rebuilt here: it shows no ad and only logs
// that one was asked for.
using UnityEngine;

public static class AdColony
{
    /// <summary>The zones asked for, oldest first.</summary>
    public static System.Collections.Generic.List<string> Requests = new System.Collections.Generic.List<string>();

    public static bool ShowVideoAd(string zoneId)
    {
        Requests.Add(zoneId);
        Debug.Log("AdColony stand-in: video ad asked for, zone " + zoneId + "; no ad is shown");
        return false;
    }
}
