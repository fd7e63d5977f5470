using UnityEngine;

namespace SDK.Common
{
    interface SDKClient
    {
        void startSDK();

        /// <summary>
        /// Official is displaying ads and exit the program
        /// </summary>
        void exitApp();

        void showTest(string str);

        void showExitAds();

        void loadExitAds();

        /// <summary>
        /// Check this before showExitAds so an unloaded exit ad is not shown.
        /// </summary>
        bool isExitAdLoaded();

        /// <summary>
        /// Setting up default config 
        /// </summary>
        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);

        /// <summary>
        /// Takes every setting except param, in the same order.
        /// </summary>
        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
}
