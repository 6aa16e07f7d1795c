namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A variety of positions for an AdView object.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
