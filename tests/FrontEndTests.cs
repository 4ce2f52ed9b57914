/*
 * Drives the splash, banner and credits scenes with timed waits, then checks what each scene
 * shows, which ad calls were recorded and which scene it ends in. Every time is counted from that
 * scene's own Load.
 */
using UnityEngine;
using Xunit;

public class FrontEndTests : Play
{
    [Fact]
    public void J01_Splash()
    {
        Load("Splash");
        var splash = Find<SplashScreen>();
        // At 4.1 seconds the splash jingle is playing and no ad call has been made yet. By 7.2
        // seconds an interstitial and then a banner have each been created, requested and shown,
        // which makes six calls in that order.
        Wait(4.1f);
        Assert.True(splash.SplashAudio.isPlaying);
        Assert.Same(splash.iTune, splash.SplashAudio.clip);
        Assert.Empty(GoogleMobileAdsPlugin.Calls);
        Wait(3.1f);
        Assert.Equal(new[] { "CreateInterstitial", "RequestInterstitial", "ShowInterstitial", "CreateBannerView", "RequestBannerAd", "ShowBannerView" }, GoogleMobileAdsPlugin.Calls);
        Assert.Contains("No ad network here: the request was not sent.", Engine.Printed);
        Assert.False(splash.LogoImage.enabled);
        Wait(1);
        Assert.True(splash.LogoImage.enabled);
        Assert.Equal(Color.white, splash.painel.color);
        Wait(1.5f);
        // The count is still six at 9.7 seconds, so the ads are requested only once. The switch to
        // Menu happens between 9.7 and 10.2 seconds.
        Assert.Equal(6, GoogleMobileAdsPlugin.Calls.Count);
        Assert.Equal("Splash", Engine.scene);
        Wait(0.5f);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void J02_Banner()
    {
        Load("Banner");
        Wait(Host.Step);
        Assert.Equal(new[] { "CreateBannerView", "RequestBannerAd", "ShowBannerView" }, GoogleMobileAdsPlugin.Calls);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void J10_Credits()
    {
        Load("Credits");
        Wait(1);
        Assert.Equal("Credits", Engine.scene);
        // One tap anywhere leaves the credits at once, with no wait needed before checking the
        // scene.
        Host.Tap(10, 10);
        Assert.Equal("Menu", Engine.scene);
    }
}
