// Stand-ins for the Google Mobile Ads API types that src/GoogleMobileAds names. There is no ad
// service here, and nothing calls their members.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
