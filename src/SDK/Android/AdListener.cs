using UnityEngine;
using SDK.Common;

namespace SDK.Android {
    /// <summary>
    /// Java callback proxy for ad events. Method names must match the Java interface, because calls
    /// are resolved by name.
    /// </summary>
    internal class AdListener : AndroidJavaProxy {
        private IAdListener listener;
        internal AdListener(IAdListener listener) : base(Utils.AdsListenerClassName) {
            this.listener = listener;
        }

        private void onLoaded(string param) {
            listener.onLoaded(param);
        }

        private void onError(string param, string error) {
            listener.onError(param, error);
        }

        private void onDismissed(string param) {
            listener.onDismissed(param);
        }
    }
}
