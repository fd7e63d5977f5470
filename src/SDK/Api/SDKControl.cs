using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
    /// <summary>
    /// Starts the ad SDK and loads its exit ads; onFinish is raised when the SDK reports finishing.
    /// </summary>
    public class SDKControl : ISDKListener
    {
        private SDKClient client;

        public event EventHandler onFinish;

        public SDKControl()
        {
            client = SDKClientFactory.GetISDKClient(this);
        }

        public void startSDK()
        {
            client.startSDK();
        }

        public void loadExitAds()
        {
            client.loadExitAds();
        }

        void ISDKListener.onFinish(int intfinish, string str)
        {
            if (onFinish != null)
            {
                onFinish(this, EventArgs.Empty);
            }
        }

        void ISDKListener.onError(string str)
        {
            Debug.Log("SDK error: " + str);
        }
    }
}
