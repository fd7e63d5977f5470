using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// No parameters here, so implementations choose the listener themselves.
    /// </summary>
    interface IntertitialAdClient
    {
        /// <summary>
        /// Sets Callback for AdSDK instance
        /// </summary>
        void setAdListener();

        /// <summary>
        /// This is used to load ads from Ads Provider
        /// </summary>
        void loadAds(string param);
        /// <summary>
        /// Single call that loads then shows, for when no earlier load was done.
        /// </summary>
        void loadAndShowAds(string param);

        /// <summary>
        /// This is used to show ad on Ads Provider. Make sure that ad is loaded successfully.
        /// </summary>
        void showAds(string param);

        void showTest(string str);

        void addDeviceTest(string str);
    }
}
