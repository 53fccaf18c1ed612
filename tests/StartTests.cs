/*
 * Covers boot and the title flow. Boot starts on TitleState, and Start loads the garage with
 * ChooseJobState pushed over GarageState. Model settings switch on the SeeOtherGames and
 * Leaderboards buttons, and the tests also cover the AddCoins popup and music switching.
 * Assertions read the text dump from Program.Screen and the shared log, and the states field gives
 * direct access to the state stack.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Common.Managers;
using Gameplay;
using States;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void BootLoadsMainSceneAndKeepsItsObjectThroughASingleLoad()
    {
        Start();
        Assert.True(states.IsCurrentStateA<TitleState>());
        // A single-mode load of Garage0 removes the ModelManager while the Boot object survives.
        SceneManager.LoadSceneAsync("Garage0", LoadSceneMode.Single);
        Assert.Null(Manager.Get<ModelManager>());
        Assert.NotNull(GameObject.Find("Boot"));
    }

    [Fact]
    public void TitleScreenShowsItsImagesPlaysMusicAndAsksForOneAdASession()
    {
        Start();
        states.SetState<TitleState>();
        var screen = Program.Screen();
        // The dump lists buttons in brackets, then labelled elements one per line, and this order
        // is part of the assertion.
        Assert.Contains("[Start]\nTitleImage: title screen\nLogoImage: logo\nMusic: Skeleton Waltz loop", screen);
        Assert.DoesNotContain("[SeeOtherGames]", screen);
        Assert.DoesNotContain("[Leaderboards]", screen);
        // The title state is entered twice, once by Start and once by SetState, yet only one
        // interstitial is requested with the title context.
        Assert.Single(Regex.Matches(log.ToString(), "interstitial requested, context title"));
    }

    [Fact]
    public void StartLoadsTheGarageWithJobChoiceOnTopAndShowsCoins()
    {
        Start();
        Program.Click("Start");
        Assert.True(states.IsCurrentStateA<ChooseJobState>());
        // The whole screen is compared exactly: job choice shows Back and AddCoins, and coins
        // start at 500.
        Assert.Equal("[Back]\n[AddCoins]\nCoinsCounter: 500\nMusic: Skeleton Waltz loop\n", Program.Screen());
        states.PopState();
        Assert.True(states.IsCurrentStateA<GarageState>());
    }

    [Fact]
    public void ModelEnablesSeeOtherGamesAndLeaderboards()
    {
        // Start takes extra model entries as a JSON fragment; setting both flags to 1 makes the
        // buttons clickable, and sog.url is the address opened.
        Start("\"sog.enabled\": 1, \"sog.url\": \"http://localhost/games\", \"leaderboards.enabled\": 1");
        Program.Click("SeeOtherGames");
        Program.Click("Leaderboards");
        Assert.Contains("Open URL: http://localhost/games\nStats: see other games clicked", log.ToString());
        Assert.Contains("Leaderboards: ranking " + GPGSIds.leaderboard_leaderboard, log.ToString());
    }

    [Fact]
    public void AddCoinsPushesThePopupOnceAndBackPopsIt()
    {
        Start();
        Program.Click("Start");
        Program.Click("AddCoins");
        // While the popup is on top, AddCoins is disabled, so the second click is refused and
        // logged instead of pushing a second popup.
        Assert.Contains("[AddCoins] (disabled)", Program.Screen());
        Program.Click("AddCoins");
        Assert.Contains("AddCoins can't be clicked", log.ToString());
        // The first Back pops the popup and re-enables AddCoins; the second returns to the garage,
        // where Back is hidden.
        Program.Click("Back");
        Assert.True(states.IsCurrentStateA<ChooseJobState>());
        Assert.Contains("[AddCoins]\n", Program.Screen());
        Program.Click("Back");
        Assert.True(states.IsCurrentStateA<GarageState>());
        Assert.DoesNotContain("[Back]", Program.Screen());
    }

    [Fact]
    public void MusicSwitchesWhileATestDriveExists()
    {
        Start();
        // Music reacts to an object named "TestDrive(Clone)", and frames must run before it
        // notices the object being created or destroyed.
        var testDrive = new GameObject("TestDrive(Clone)");
        Program.RunFrames();
        Assert.EndsWith("Music: testDrive\n", Program.Screen());
        Object.Destroy(testDrive);
        Program.RunFrames();
        Assert.EndsWith("Music: Skeleton Waltz loop\n", Program.Screen());
    }
}
