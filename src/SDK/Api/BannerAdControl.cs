using SDK.Common;

namespace SDK.Api
{
    /// <summary>
    /// Shows and hides the banner ad.
    /// </summary>
    public class BannerAdControl
    {
        private BannerAdClient client;

        public BannerAdControl()
        {
            client = SDKClientFactory.GetIAdBannerClient();
        }

        public void showBanner(int position)
        {
            client.showBanner(position);
        }

        public void hideBanner()
        {
            client.hideBanner();
        }
    }
}
