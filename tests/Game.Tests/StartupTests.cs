using UnityEngine;
using Xunit;

// The engine stand-in is global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartupTests
{
    static void Splash()
    {
        a.a.AdConfig.calls.Clear();
        Runtime.Register(0, "Splash", () => new GameObject("splash").AddComponent<splControl>());
        Runtime.Register(1, "Menu", () => { });
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Runtime.Frame(0.05f);
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.05f) Runtime.Frame(0.05f);
    }

    [Fact]
    public void SplashAsksForAdsAndOpensTheMenuAfterTheSdkFinishesOrAfterSixSeconds()
    {
        Splash();
        Runtime.Frame(0.05f);
        Assert.Equal(new[] { "start 63", "setAdListener", "loadAndShowAds start_app", "loadExitAds" }, a.a.AdConfig.calls);
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        Run(0.6f);
        Assert.Equal("Splash", Runtime.scene);
        Run(0.15f);
        Assert.Equal("Menu", Runtime.scene);

        a.a.App.silent = true;
        Splash();
        Run(5.9f);
        Assert.Equal("Splash", Runtime.scene);
        Run(0.15f);
        Assert.Equal("Menu", Runtime.scene);
        Assert.DoesNotContain("loadAndShowAds start_app", a.a.AdConfig.calls);
        a.a.App.silent = false;
    }
}
