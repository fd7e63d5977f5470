/*
 * Declares ad-event callbacks for load, load failure with error text, and dismissal, each passing
 * a string.
 */
using UnityEngine;

namespace SDK.Common
{
    interface IAdListener
    {
        void onLoaded(string param);
        void onError(string param, string error);
        void onDismissed(string param);
    }
}
