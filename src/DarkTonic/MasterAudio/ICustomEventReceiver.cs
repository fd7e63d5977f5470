using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {
    /// <summary>
    /// This interface is used by MasterAudio to let it know there are scripts that subscribe to Custom Events.
    /// </summary>
    public interface ICustomEventReceiver {
        /// <summary>
        /// MasterAudio calls this interface method at startup to have you check for illegal Custom Event names.
        /// </summary>
        void CheckForIllegalCustomEvents();
        /// <summary>
        /// MasterAudio calls this interface method when a Custom Event you have subscribed to is fired.
        /// </summary>
        /// <param name="customEventName">The name of the triggered Custom Event.</param>
        /// <param name="originPoint">The world position where the Custom Event was trigged.</param>
        void ReceiveEvent(string customEventName, Vector3 originPoint);
        /// <summary>
        /// This method is called by MasterAudio to see if you subscribe to an event.
        /// </summary>
        /// <param name="customEventName">Name of the Custom Event.</param>
        /// <returns>True or False if you subscribe to the Custom Event.</returns>
        bool SubscribesToEvent(string customEventName);
        /// <summary>
        /// This method is called by MasterAudio to request you register yourself to receive Custom Events via MasterAudio.RegisterCustomEvent.
        /// </summary>
        void RegisterReceiver();
        /// <summary>
        /// This method is called on OnDestroy to request you unregister yourself from Custom Events via MasterAudio.UnregisterCustomEvent.
        /// </summary>
        void UnregisterReceiver();
        /// <summary>
        /// This method is called when Playlists are updated and is for internal use only.
        /// Normally you do not need this.
        /// </summary>
        IList<AudioEventGroup> GetAllEvents();
    }
}
