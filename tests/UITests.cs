/*
 * Checks shared UI pieces: the top bar's modes, its Back callback and timer text, and the marker
 * objects toggled by part and tool shop items. Ad context names for states are also checked. Most
 * tests reach the top bar through CommonUIManager after Start. The shop item test builds
 * components on bare GameObjects and never starts the game.
 */
using Common.Managers;
using GameUI;
using Gameplay;
using States;
using UnityEngine;
using Xunit;
using Mode = GameUI.TopBarController.TopBarMode;

public class UITests : GameTest
{
    /// <summary>
    /// The property is expression-bodied, so each access looks up the top bar of the current test's
    /// boot.
    /// </summary>
    static TopBarController topBar => Manager.Get<CommonUIManager>().topBar;

    /// <summary>
    /// Each row lists whether the back button, AddCoins and timer should show; for example
    /// BackAndTimer shows back and timer but hides coins.
    /// </summary>
    [Theory]
    [InlineData(Mode.Back, true, false, false)]
    [InlineData(Mode.BackAndCoins, true, true, false)]
    [InlineData(Mode.BackAndTimer, true, false, true)]
    [InlineData(Mode.All, true, true, true)]
    [InlineData(Mode.Coins, false, true, false)]
    [InlineData(Mode.Hidden, false, false, false)]
    public void EachTopBarModeShowsItsParts(Mode mode, bool back, bool coins, bool timer)
    {
        Start();
        // A null callback passes no custom Back action.
        topBar.RefreshButtons(mode, null);
        Assert.Equal(new[] { back, coins, timer }, new[] { topBar.backButton.gameObject.activeSelf, topBar.addCoinsGO.activeSelf, topBar.timerGO.activeSelf });
    }

    [Fact]
    public void BackRunsTheCustomTransitionInsteadOfPopping()
    {
        Start();
        var ran = false;
        topBar.RefreshButtons(Mode.Back, () => ran = true);
        Program.Click("Back");
        Assert.True(ran);
        // The custom action runs instead of a pop, so the state is still TitleState.
        Assert.True(Manager.Get<StateMachineManager>().IsCurrentStateA<TitleState>());
    }

    [Fact]
    public void TimerIsRewrittenOnlyPastOneSecond()
    {
        Start();
        // The time is in seconds and shown as m:ss. 65 writes 1:05. 64.5 is only 0.5 below it, so
        // the text stays 1:05. 63.9 is 1.1 below the last written 65 and rewrites to 1:03, with
        // seconds truncated.
        topBar.SetTime(65);
        topBar.SetTime(64.5f);
        Assert.Equal("1:05", topBar.timer.text);
        topBar.SetTime(63.9f);
        Assert.Equal("1:03", topBar.timer.text);
    }

    /// <summary>
    /// Returns a snapshot of each marker's activeSelf, in array order.
    /// </summary>
    static bool[] Shown(GameObject[] markers) => System.Array.ConvertAll(markers, m => m.activeSelf);

    [Fact]
    public void ShopItemsSetTheMarkersOfEachState()
    {
        var m = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        var part = new GameObject("part").AddComponent<PartShopItem>();
        (part.canBuyGO, part.needToUnlockGO, part.lockGO) = (m[0], m[1], m[2]);
        part.SetState(PartShopItem.State.NEED_UPGRADE);
        Assert.Equal(new[] { false, true, true }, Shown(m));
        part.SetState(PartShopItem.State.CAN_BUY);
        Assert.Equal(new[] { true, false, false }, Shown(m));

        var tool = new GameObject("tool").AddComponent<ToolShopItem>();
        (tool.canBuyGO, tool.lockGO, tool.upgradeRequiredGO) = (m[0], m[1], m[2]);
        tool.SetState(ToolShopItem.State.LOCKED);
        Assert.Equal(new[] { false, true, true }, Shown(m));
        tool.SetState(ToolShopItem.State.OWNED);
        Assert.Equal(new[] { false, false, false }, Shown(m));
        tool.SetState(ToolShopItem.State.CAN_BUY);
        Assert.Equal(new[] { true, false, false }, Shown(m));
    }

    [Fact]
    public void AdsContextNamesTitleAndGarageStates()
    {
        Start();
        // After Start is clicked, TitleState is still found in the scene. States without a name,
        // such as ChooseJobState, map to "undefined".
        Program.Click("Start");
        Assert.Equal("title", AdsContext.StateToStringId(Object.FindObjectOfType<TitleState>()));
        Assert.Equal("garage", AdsContext.StateToStringId(Object.FindObjectOfType<GarageState>()));
        Assert.Equal("undefined", AdsContext.StateToStringId(Object.FindObjectOfType<ChooseJobState>()));
    }
}
