using UnityEngine;

namespace SDK.Common
{
    /// <summary>
    /// Interface is internal, so only code in this assembly can implement it.
    /// </summary>
    interface BannerAdClient
    {
        // Use this for display banner on Ads Provider
        void showBanner(int position);
        void hideBanner();

    }
}
