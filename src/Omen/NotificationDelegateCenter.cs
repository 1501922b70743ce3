using System.Collections;
using System.Collections.Generic;

namespace Omen
{
    /// <summary>
    /// Routes events by name to their listeners. A dispatch calls the listeners that were
    /// registered when it began, so adding or removing one meanwhile does not disturb it.
    /// </summary>
    public class NotificationDelegateCenter
    {
        static NotificationDelegateCenter _defaultCenter;
        public static NotificationDelegateCenter DefaultCenter
        {
            get
            {
                if (_defaultCenter == null)
                {
                    _defaultCenter = new NotificationDelegateCenter();
                }
                return _defaultCenter;
            }
        }

        Dictionary<string, OnNotificationDelegate> _listeners = new Dictionary<string, OnNotificationDelegate>();

        public void addEventListener(string name, OnNotificationDelegate listener)
        {
            OnNotificationDelegate listeners;
            _listeners.TryGetValue(name, out listeners);
            _listeners[name] = listeners + listener;
        }

        public void removeEventListener(string name, OnNotificationDelegate listener)
        {
            OnNotificationDelegate listeners;
            if (_listeners.TryGetValue(name, out listeners))
            {
                _listeners[name] = listeners - listener;
            }
        }

        public void dispatchEvent(string name)
        {
            dispatchEvent(name, (Notification)null);
        }

        public void dispatchEvent(string name, Hashtable data)
        {
            dispatchEvent(name, new Notification(data));
        }

        /// <summary>
        /// Delegates are immutable, so the list taken here stays the same while it runs.
        /// </summary>
        public void dispatchEvent(string name, Notification notification)
        {
            OnNotificationDelegate listeners;
            if (_listeners.TryGetValue(name, out listeners) && listeners != null)
            {
                listeners(notification);
            }
        }
    }
}
