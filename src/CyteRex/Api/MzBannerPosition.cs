namespace CyteRex.Api
{
    /// <summary>
    /// Sent to Java as its int, the Android RelativeLayout rule for the banner's place.
    /// </summary>
    public enum MzBannerPosition
    {
        ALIGN_PARENT_BOTTOM = 12,
    }
}
