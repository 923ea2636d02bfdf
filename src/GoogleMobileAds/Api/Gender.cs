using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    // Gender for publisher provided mediation network settings.
    public enum Gender
    {
        /// <summary>
        /// Unknown is zero, so an unset Gender field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
