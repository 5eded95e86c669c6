/*
 * A client contract that loads custom native template ads and reports success or failure through
 * events.
 */
using System;

namespace GoogleMobileAds.Common
{
    interface IAdLoaderClient
    {
        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd(Api.AdRequest request);
    }
}
