/*
 * Exercises the game's menu screens end to end. Each test moves the menu into a state, taps screen
 * points or presses keys, and then checks recorded draw calls, printed engine output, saved
 * preferences and static race fields. The screens chain main, car choice, level choice and the win
 * and lose results. Static values such as Drive.level and Menu.state carry results from one step
 * to the next within a test.
 */
using System;
using com.tinylabproductions.TLPGame;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
    [Fact]
    public void mainScreenOpensCarChoiceLinksAndQuits() {
        // No menu call comes before this check, so the main screen is already drawn when a test
        // begins.
        Assert.Equal(1, drawn("texture Start window"));
        tap(1161, 371);
        Assert.Contains("OpenURL https://example.com/rate", printed());
        tap(640, 288);
        wait(1);
        Assert.Equal(1, drawn("texture Choose car window"));
        menu(Menu.STATE_MAIN);
        tap(640, 432);
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void linksAndBannerFollowTheConfiguration() {
        configure("{\"game\": {\"show-banner-in-menu\": false}, \"links\": {\"rate\": \"r\"}}");
        // The output read here is discarded, so the banner check below sees only lines from the
        // menu change.
        printed();
        menu(Menu.STATE_MAIN);
        Assert.Contains("ads: hideBanner", printed());
        // Only the rate link is configured, so only its icon is drawn and the no ads and more
        // icons are skipped.
        Assert.Equal((1, 0, 0), (drawn("texture rate"), drawn("texture no ads"), drawn("texture more")));

        // No configuration file: no icon, and the banner is neither shown nor hidden.
        Environment.SetEnvironmentVariable("TLPGAME_CONFIG", "/nonexistent/config.json");
        TLPGame.instance = new TLPGame();
        menu(Menu.STATE_MAIN);
        Assert.DoesNotContain("Banner", printed());
        Assert.Equal(0, drawn("texture rate"));
    }

    [Fact]
    public void carChoicePicksTheCarAndGoesBack() {
        menu(Menu.STATE_CAR);
        tap(441, 482);
        wait(1);
        Assert.Equal(3, Drive.car);
        Assert.Contains("analytics: Action / Picked car / Car nr. 3 / 3", printed());
        Assert.Equal(1, drawn("texture Choose level window"));
        menu(Menu.STATE_CAR);
        tap(118, 90);
        wait(1);
        Assert.Equal(1, drawn("texture Start window"));
    }

    [Fact]
    public void levelChoiceOpensLevelOneAndGoesBack() {
        menu(Menu.STATE_LEVEL);
        tap(220, 237);
        wait(1);
        Assert.Equal(1, Drive.level);
        Assert.NotNull(Camera.main.GetComponent<LockX>());
        menu(Menu.STATE_LEVEL);
        tap(118, 90);
        wait(1);
        Assert.Equal(1, drawn("texture Choose car window"));
    }

    [Fact]
    public void lockedLevelsCantBeTappedAndOpenOnesMapByRowAndColumn() {
        PlayerPrefs.SetInt("level7", 1);
        menu(Menu.STATE_LEVEL);
        // Level 1 opens with no saved key in levelChoiceOpensLevelOneAndGoesBack, and level7 is
        // set above, so ten tiles are drawn locked.
        Assert.Equal(10, drawn("texture locked"));
        printed();
        // This tap lands on a locked tile and must load nothing, while the tap below reaches the
        // open seventh tile.
        tap(499.6f, 237);
        Assert.DoesNotContain("LoadLevel", printed());
        tap(779, 417);
        Assert.Equal(7, Drive.level);
        Assert.Contains("LoadLevel Level7", printed());
    }

    [Fact]
    public void winScreenShowsResultsUnlocksAndGoesOn() {
        Drive.level = 3;
        Drive.levelTime = 12.37f;
        Drive.levelPoints = 45;
        menu(Menu.STATE_WIN);
        Assert.Equal(1, drawn("texture end_you_win_window"));
        // Each outlined label is drawn nine times, eight outline passes and then the text. 12.37
        // seconds shows as 12.3, so the time is cut, not rounded.
        Assert.Equal(9, drawn("label \"12.3 seconds\""));
        Assert.Equal(9, drawn("label \"45\""));
        Assert.Equal(1, PlayerPrefs.GetInt("level4", 0));
        tap(896, 504);
        Assert.Equal(4, Drive.level);
        Assert.Contains("LoadLevel Level4", printed());
        menu(Menu.STATE_WIN);
        // Drive.level is 4 after the tap above, so this second button replays that level and loads
        // Level4 again.
        tap(384, 504);
        Assert.Contains("LoadLevel Level4", printed());
        menu(Menu.STATE_WIN);
        tap(118, 90);
        Assert.Equal(Menu.STATE_LEVEL, Menu.state);
    }

    [Fact]
    public void outlineIsDrawnUnderTheTextInTheStylesColour() {
        menu(Menu.STATE_WIN);
        var labels = Engine.Drawn.FindAll(d => d.StartsWith("label \"0\""));
        // The first eight draws carry the outline colour. The ninth, at the label's own rectangle,
        // carries the text colour, so the outline lies beneath the text.
        Assert.All(labels.GetRange(0, 8), l => Assert.EndsWith("RGBA(0.188, 0.473, 0.559, 1)", l));
        Assert.EndsWith("(614.4, 331.2, 512, 72) RGBA(0.563, 0.828, 0.898, 1)", labels[8]);
    }

    [Fact]
    public void winAtLevelTwelveLeadsToLevelChoice() {
        Drive.level = 12;
        menu(Menu.STATE_WIN);
        tap(896, 504);
        // At the last level the next button returns to level choice, keeps Drive.level at 12 and
        // unlocks nothing.
        Assert.Equal((Menu.STATE_LEVEL, 12, 0), (Menu.state, Drive.level, PlayerPrefs.GetInt("level13", 0)));
    }

    [Fact]
    public void loseScreenShowsResultsRetriesAndGoesBack() {
        Drive.level = 2;
        menu(Menu.STATE_LOSE);
        Assert.Equal(1, drawn("texture end_level_failed_window"));
        Assert.Equal(9, drawn("label \"0 seconds\""));
        tap(640, 504);
        Assert.Contains("LoadLevel Level2", printed());
        menu(Menu.STATE_LOSE);
        tap(118, 90);
        Assert.Equal(Menu.STATE_LEVEL, Menu.state);
    }

    [Fact]
    public void escapeStepsBackThenQuitsAfterAskingForTheInterstitial() {
        menu(Menu.STATE_WIN);
        // Each Escape moves one screen back: from win to level choice, then to car choice, then to
        // main.
        foreach (var state in new[] { Menu.STATE_LEVEL, Menu.STATE_CAR, Menu.STATE_MAIN }) {
            key(KeyCode.Escape);
            Assert.Equal(state, Menu.state);
        }
        printed();
        key(KeyCode.Escape);
        // From the main screen, Escape requests the quit interstitial and then quits, with nothing
        // else printed.
        Assert.Equal("ads: showQuitInterstitial\nQuit\n", printed());
    }

    [Fact]
    public void enteringTheMenuShowsItsAds() {
        var main = printed();
        // The output gathered since setup already holds the main screen's ad calls in this order.
        Assert.Contains("ads: showStartInterstitial\nads: showBanner\nads: stopMidgameInterstitials", main);
        menu(Menu.STATE_LOSE);
        Assert.Contains("ads: showInterstitial\n", printed());
    }

    [Fact]
    public void giftizButtonTextureFollowsItsState() {
        var menu = Engine.Objects[0].GetComponent<Menu>();
        Assert.Null(menu.GetGiftizButtonTexture());
        GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Regular;
        Assert.Equal("giftiz_logo", menu.GetGiftizButtonTexture().name);
        GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Badge;
        Assert.Equal("giftiz_logo_badge", menu.GetGiftizButtonTexture().name);
        GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.Warning;
        Assert.Equal("giftiz_logo_warning", menu.GetGiftizButtonTexture().name);
    }
}
