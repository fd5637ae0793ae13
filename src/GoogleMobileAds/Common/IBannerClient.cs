/*
 * Declares the contract for a platform banner client. A caller creates the view at a preset
 * AdPosition or at x,y coordinates, loads it with an AdRequest, and can show, hide or destroy it.
 * Five events report the load result and user interaction.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(
            string adUnitId, AdSize adSize, AdPosition position);

        void CreateBannerView(
            string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
