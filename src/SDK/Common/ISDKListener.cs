/*
 * Declares SDK callbacks for finishing, with an integer and a string, or for an error with a
 * string.
 */
using UnityEngine;

namespace SDK.Common
{
    interface ISDKListener
    {
        void onFinish(int intfinish, string str);
        void onError(string str);
    }
}
