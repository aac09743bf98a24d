// Stand-in for the Nend ad service (NendUnityPlugin.AD): it shows no ad and prints each call.
using System;
using UnityEngine;

namespace NendUnityPlugin.AD
{
    public class NendAdInterstitial
    {
        public static NendAdInterstitial Instance { get; } = new NendAdInterstitial();

        public void Load(string apiKey, string spotId)
        {
            Console.WriteLine("nend: interstitial loaded ({0}, {1})", apiKey, spotId);
        }

        public void Show()
        {
            Console.WriteLine("nend: interstitial shown");
        }
    }

    public class NendAdBanner : MonoBehaviour
    {
        public void Show()
        {
            Console.WriteLine("nend: banner shown");
        }
    }
}
