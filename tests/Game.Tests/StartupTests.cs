using UnityEngine;
using Xunit;

// The engine stand-in is global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartupTests
{
    [Fact]
    public void SplashAsksForAdsAndOpensTheMenuAfterTheSdkFinishesOrAfterSixSeconds()
    {
        Game.Load("Splash");
        Game.Run(0.05f);
        Assert.Equal(new[] { "setAdListener", "start 63", "loadAndShowAds start_app", "loadExitAds" }, a.a.AdConfig.calls);
        Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
        Game.Run(0.6f);
        Assert.Equal("Splash", Runtime.scene);
        // Load already ran 0.05 s, so the scene is still Splash at 0.7 s and Menu by 0.85 s.
        Game.Run(0.15f);
        Assert.Equal("Menu", Runtime.scene);

        // With silent set the splash waits for its six-second limit: still Splash at 5.95 s, Menu
        // by 6.1 s, and no start-app ad is asked for. The flag is static, so it is set back
        // afterwards.
        a.a.App.silent = true;
        Game.Load("Splash");
        Game.Run(5.9f);
        Assert.Equal("Splash", Runtime.scene);
        Game.Run(0.15f);
        Assert.Equal("Menu", Runtime.scene);
        Assert.DoesNotContain("loadAndShowAds start_app", a.a.AdConfig.calls);
        a.a.App.silent = false;
    }

    [Fact]
    public void MenuShowsABannerPlayHidesItAndStopsTimeForTheLoadingScreenEscapeShowsTheQuitPanel()
    {
        Game.Load("Menu");
        Assert.Equal(new[] { "showBanner 2" }, a.a.AdConfig.calls);
        Game.Press(KeyCode.Escape);
        Assert.True(Scenes.quitPanel.activeSelf);
        Scenes.menu.Play();
        Assert.Contains("hideBanner", a.a.AdConfig.calls);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Scenes.menu._loading.gameObject.activeSelf);
    }

    [Fact]
    public void LoadingScreenOpensTheNamedSceneAfterFiveSecondsOfRealTimeWhileTimeIsStopped()
    {
        Game.Load("Menu");
        Scenes.menu.Play();
        // Play runs after Load, and with time stopped the wait counts real frames: still Menu at
        // 4.9 s, Game by 5.1 s, time scale back to 1 soon after.
        Game.Run(4.9f);
        Assert.Equal("Menu", Runtime.scene);
        Game.Run(0.2f);
        Assert.Equal("Game", Runtime.scene);
        Game.Run(0.05f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PlayWithoutALoadingScreenOpensTheNextSceneAtOnceAndEscapeQuitsWhereThereIsNoQuitPanel()
    {
        Game.Load("Menu");
        // With no loading screen, Play opens the Game scene on the next frame.
        Scenes.menu._loading = null;
        Scenes.menu.Play();
        Game.Run(1 / 60f);
        Assert.Equal("Game", Runtime.scene);
        Assert.False(Runtime.quit);
        Game.Press(KeyCode.Escape);
        Assert.True(Runtime.quit);
    }
}
