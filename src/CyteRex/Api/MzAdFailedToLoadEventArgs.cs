using System;

namespace CyteRex.Api
{
    /// <summary>
    /// Payload for ad failure events; Message holds the failure text.
    /// </summary>
    public class MzAdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public String Message
        { 
            get;
            set;
        }
    }
}
