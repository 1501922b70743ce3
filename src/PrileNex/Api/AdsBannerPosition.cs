namespace PrileNex.Api
{
    /// <summary>
    /// XiaoMiBanner sends it to Java as its int, the Android RelativeLayout rule for the banner's place.
    /// </summary>
    public enum AdsBannerPosition
    {
        ALIGN_PARENT_BOTTOM = 12,
    }
}
