// Plain stand-in for the admob Unity plugin (an ad service, not rebuilt): prints what it was asked; an
// interstitial is ready after loadInterstitial and spent by showInterstitial.
using UnityEngine;

namespace admob
{
    public class Admob
    {
        private static Admob instance;
        private bool interstitialReady;

        public static Admob Instance()
        {
            if (instance == null)
            {
                instance = new Admob();
            }
            return instance;
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            Debug.Log("admob init " + bannerId + " " + interstitialId);
        }

        public void setKeywords(string[] keywords)
        {
        }

        public bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public void loadInterstitial()
        {
            interstitialReady = true;
        }

        public void showInterstitial()
        {
            Debug.Log("admob showInterstitial");
            interstitialReady = false;
        }
    }
}
