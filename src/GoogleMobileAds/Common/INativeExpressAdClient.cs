/*
 * Declares the contract for a platform native express ad client, shaped like the banner client.
 * The view is created at an AdPosition or at x,y coordinates, loaded with an AdRequest, shown,
 * hidden and destroyed, and five events report loading and user interaction.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    internal interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
