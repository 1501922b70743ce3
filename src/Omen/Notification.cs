using System.Collections;

namespace Omen
{
    /// <summary>
    /// What an event carries to its listeners: a table of values, or null when the sender gave
    /// none.
    /// </summary>
    public class Notification
    {
        public Hashtable data;

        public Notification(Hashtable data)
        {
            this.data = data;
        }
    }
}
