/*
 * Each test sets PlayerPrefs or Constants statics, advances the menu scene with PlayerLoop.Run for
 * given seconds or Frame for one tick, then checks which objects are active, where they stand,
 * what was saved and what the log holds.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void IntroFliesToTheReachPointDescendsAndShowsTheMenu()
    {
        // At 0.3 s the helicopter still flies level at height 20; by 1.8 s it is descending
        // between -9 and 19, with the menu hidden and the skip button up.
        PlayerLoop.Run(0.3f);
        Assert.Equal(20, scene.heli.transform.position.y);
        PlayerLoop.Run(1.5f);
        Assert.InRange(scene.heli.transform.position.y, -9f, 19f);
        Assert.False(scene.menu.gameObject.activeSelf);
        Assert.True(Find("SkipButton").activeSelf);
        // By 3.4 s the helicopter object is destroyed, the menu, scenery camera and top bar are
        // active, and the spawn index reads 1.
        PlayerLoop.Run(1.6f);
        Assert.Null(Find("Helicopter"));
        Assert.True(scene.menu.gameObject.activeSelf && Find("EnvCamera").activeSelf && Find("TopBar").activeSelf);
        Assert.False(Find("SkipButton").activeSelf);
        Assert.Equal(1, PreferenceManager.getSpawn());
    }

    [Fact]
    public void TutorialOffStartsAtItsPointHidesSkipAtOnceAndWrapsTheSpawnIndex()
    {
        // With the tutorial off, skip is hidden on the first frame, the helicopter starts at x 0,
        // and a stored spawn of 3 reads back as 1.
        PlayerPrefs.SetInt("GameTutorial", 0);
        PlayerPrefs.SetInt("Spawn", 3);
        PlayerLoop.Frame();
        Assert.False(Find("SkipButton").activeSelf);
        Assert.Equal(0, scene.heli.transform.position.x);
        Assert.Equal(1, PreferenceManager.getSpawn());
    }

    [Fact]
    public void ReturnFromGameplayShowsTheMenuAtOnce()
    {
        // Returning from gameplay skips the intro on the first frame and clears the flag.
        Constants.isComingFromGamePlay = true;
        PlayerLoop.Frame();
        Assert.True(scene.menu.gameObject.activeSelf);
        Assert.Null(Find("Helicopter"));
        Assert.False(Constants.isComingFromGamePlay);
    }

    [Fact]
    public void MenuOpensSlidesTheBottomBarAndSignsInAgain()
    {
        PlayerPrefs.SetInt("HasLogIn", 1);
        Constants.isComingFromGamePlay = true;
        Constants.Current_Scene = Constants.Android_Scene.STORE;
        Constants.IsStoreFirstTime = false;
        Constants.totalCoinsByHeadShots = 7;
        // Partway through the slide the bottom bar sits between -290 and -210; by 1.1 s it rests
        // at -200, the scene is MENU again, main_menu content was requested, the store flag and
        // headshot coins are reset, and the saved login hides sign-in.
        PlayerLoop.Run(0.5f);
        Assert.InRange(scene.bottomBar.transform.position.y, -290f, -210f);
        PlayerLoop.Run(0.6f);
        Assert.Equal(-200, scene.bottomBar.transform.position.y);
        Assert.True(Find("UICamera").activeSelf);
        Assert.Equal(Constants.Android_Scene.MENU, Constants.Current_Scene);
        Assert.Contains("Upsight content request: main_menu", log.ToString());
        Assert.True(Constants.IsStoreFirstTime);
        Assert.Equal(0, Constants.totalCoinsByHeadShots);
        Assert.False(Find("SignInButton").activeSelf);
    }

    [Fact]
    public void MenuDestroysTheBannerWhenAdsWereBoughtOff()
    {
        // The banner is loaded before AdsRemoved is set so that the menu has one to destroy.
        AdManager.loadBanner();
        PlayerPrefs.SetInt("AdsRemoved", 1);
        Constants.isComingFromGamePlay = true;
        PlayerLoop.Frame();
        Assert.Contains("AdMob banner " + AdManager.AdMob_BannerAd + " destroyed", log.ToString());
    }

    [Fact]
    public void PlayLogsTheEventAndOpensTheLevelMap()
    {
        scene.menu.OnPlayButtonPressed();
        Assert.Contains("GameAnalytics design event: SplashStart:PlayButton", log.ToString());
        Assert.True(Find("LevelMap").activeSelf);
        Assert.True(Find("BackButton").activeSelf);
    }

    [Fact]
    public void StoreReplacesTheMenu()
    {
        // One frame first brings the menu up, so pressing Store can be seen to hide it.
        Constants.isComingFromGamePlay = true;
        PlayerLoop.Frame();
        scene.menu.OnStoreButtonPressed();
        Assert.Equal(Constants.Android_Scene.STORE, Constants.Current_Scene);
        Assert.True(Constants.StoreFromMenu);
        Assert.False(scene.menu.gameObject.activeSelf);
        Assert.True(Find("Store").activeSelf && Find("BackButton").activeSelf);
    }

    [Fact]
    public void LoginSavesTheFlagAndHidesTheButtonOnlyOnYes()
    {
        // A declined sign-in leaves the flag unsaved and the button showing; an accepted one saves
        // the flag, hides the button and loads achievements.
        Social.signInAccepted = false;
        scene.menu.OnLoginPressed();
        Assert.False(PreferenceManager.HasLogIn);
        Assert.True(Find("SignInButton").activeSelf);
        Social.signInAccepted = true;
        scene.menu.OnLoginPressed();
        Assert.True(PreferenceManager.HasLogIn);
        Assert.False(Find("SignInButton").activeSelf);
        Assert.Contains("Social: achievements loaded", log.ToString());
    }

    [Fact]
    public void LeaderboardAndAchievementsOpenTheServiceScreens()
    {
        scene.menu.OnLeaderBoardPressed();
        scene.menu.OnAchievementsPressed();
        Assert.Contains("Social: leaderboard UI shown", log.ToString());
        Assert.Contains("Social: achievements UI shown", log.ToString());
    }

    [Fact]
    public void RateUsYesMaybeAndNever()
    {
        // Yes opens the store page for PACKAGE_NAME, marks the app rated and adds 20 coins to an
        // empty balance.
        scene.rateUs.OnYes();
        Assert.Contains("Application.OpenURL: market://details?id=" + AdManager.PACKAGE_NAME, log.ToString());
        Assert.True(PreferenceManager.HasRatedUs);
        Assert.Equal(20, PlayerPrefs.GetInt("PlayerCoins", 0));
        Assert.False(scene.rateUs.gameObject.activeSelf);

        // Prefs are cleared so Maybe and Never start from no rating and no coins: Maybe only hides
        // the dialog, while Never marks it rated without coins and destroys the dialog object.
        PlayerPrefs.saved.Clear();
        scene.rateUs.gameObject.SetActive(true);
        scene.rateUs.OnMayBe();
        Assert.False(scene.rateUs.gameObject.activeSelf);
        Assert.False(PreferenceManager.HasRatedUs);

        scene.rateUs.gameObject.SetActive(true);
        scene.rateUs.OnDontShow();
        Assert.True(PreferenceManager.HasRatedUs);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCoins", 0));
        Assert.Null(Find("RateUsDialog"));
    }

    [Fact]
    public void SceneryCameraTurnsAtItsSpeed()
    {
        Constants.isComingFromGamePlay = true;
        // The return flag shows the menu from the first frame, so after 2 s the camera's yaw
        // should equal 2 × cameraRotSpeed, within 0.1 degree.
        PlayerLoop.Run(2);
        Assert.Equal(2 * scene.envCamera.cameraRotSpeed, scene.envCamera.environmentCamera.eulerAngles.y, 0.1);
    }

    [Fact]
    public void SoldierReadsBackItsAnimState()
    {
        PlayerLoop.Frame();
        scene.soldier.setAnimState(SoldierAnimScript.A_FIRE);
        Assert.Equal(SoldierAnimScript.A_FIRE, scene.soldier.getAnimstate());
        Assert.Equal(SoldierAnimScript.A_FIRE, scene.soldier.LastState);
    }
}
