/*
 * Carries a rewarded video's playback progress as a current value and a maximum, delivered through
 * OnAdPlayProgress.
 */
using System;

namespace CyteRex.Api
{
    public class MzRewardProgress : EventArgs
    {
        /// <summary>
        /// 当前进度
        /// </summary>
        public int Current
        { 
            get;
            set;
        }

        /// <summary>
        /// 总长度
        /// </summary>
        public int Max
        { 
            get;
            set;
        }
    }
}
