/*
 * Loads an interstitial ad through the NendUnityPlugin singleton at Start and offers a static call
 * that shows it.
 */
using NendUnityPlugin.AD;
using UnityEngine;

public class EldaRixObserver : MonoBehaviour {
    
    public static void ShowInterstitial ()
    {
        NendAdInterstitial.Instance.Show ();
    }

    private static readonly string API_KEY = "YOUR_NEND_API_KEY";
    private static readonly string SPOT_ID = "YOUR_NEND_SPOT_ID";

    void Start ()
    {
        NendAdInterstitial.Instance.Load (API_KEY, SPOT_ID);
    }
}
