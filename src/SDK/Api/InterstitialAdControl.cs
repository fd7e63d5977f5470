using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
    /// <summary>
    /// Loads and shows interstitial ads and logs what the ad provider reports.
    /// </summary>
    public class InterstitialAdControl : IAdListener
    {
        private IntertitialAdClient client;

        public InterstitialAdControl()
        {
            client = SDKClientFactory.GetIAdClient(this);
            client.setAdListener();
        }

        public void loadAndShowAds(string param)
        {
            client.loadAndShowAds(param);
        }

        void IAdListener.onLoaded(string param)
        {
            Debug.Log("ad loaded: " + param);
        }

        void IAdListener.onError(string param, string error)
        {
            Debug.Log("ad error: " + param + " " + error);
        }

        void IAdListener.onDismissed(string param)
        {
            Debug.Log("ad dismissed: " + param);
        }
    }
}
