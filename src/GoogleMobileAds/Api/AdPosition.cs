using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    // Determines where a banner is positioned on the screen.
    public enum AdPosition
    {
        Top = 0,
        /// <summary>
        /// Bottom is the position RequestBanner uses for its banner.
        /// </summary>
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}
