/*
 * Drives the surf shop at the counter with menu keys and checks the help text, the data file, the
 * money, the script camera and the props on show. The board menu lists Coral, Shark_Gill and
 * Sunset_Ray in that order; accepting a board opens the upgrade menu, whose entries run Neon,
 * speed tiers, extras and Exit, and each purchase or sale is written to its file line at once.
 */
using System.Linq;
using GTA;
using GTA.Native;
using GTA.UI;
using Xunit;
using static GTA.Control;
using static Play;

public class ShopTests
{
    /// <summary>A game with the Coral board owned, at the counter, with the upgrade menu open.</summary>
    static void OpenUpgrades(params (int line, string text)[] changes)
    {
        // Coral is owned, so accepting it is free and opens the upgrade menu.
        Play.Start(changes.Concat(new[] { (1, "Coral") }).ToArray());
        Engine.Goto(Play.Counter);
        Press(Context, FrontendEndscreenAccept);
        Assert.StartsWith("Upgrades: Neon", Screen.HelpText);
    }

    [Fact]
    public void ContextAtTheCounterOpensTheBoardShop()
    {
        Play.Start();
        Engine.Goto(Play.Counter);
        Assert.Contains("~INPUT_CONTEXT~", Screen.HelpText);

        Press(Context);

        // Browsing shows Coral first at $400 through a script camera, hides the player and puts
        // out Coral's board.
        Assert.StartsWith("Coral: $400", Screen.HelpText);
        Assert.True(Engine.ScriptCamsRendering);
        Assert.Equal(0, Game.Player.Character.Opacity);
        Assert.Single(Play.Props("prop_surf_board_ldn_02"));
    }

    [Fact]
    public void BuyingABoardWritesTheFileChargesAndOpensTheUpgradeMenu()
    {
        Play.Start();
        Engine.Goto(Play.Counter);
        // Down, Down, Up lands on the second board.
        Press(Context, FrontendDown, FrontendDown, FrontendUp);
        Assert.StartsWith("Shark_Gill: $650", Screen.HelpText);

        Press(FrontendEndscreenAccept);

        Assert.Equal("Shark_Gill", Play.Lines[1]);
        Assert.Equal("SurfIntro", Play.Lines[14]);
        Assert.Equal(20000 - 650, Play.Money);
        Assert.Single(Play.Props("h4_prop_battle_lights_tube_l_b"));
        Assert.StartsWith("Upgrades: Neon", Screen.HelpText);
    }

    [Fact]
    public void AnOwnedBoardIsTakenAgainForFree()
    {
        Play.Start((1, "Sunset_Ray"), (4, "Neon3B"));
        Engine.Goto(Play.Counter);
        Press(Context, FrontendDown, FrontendDown);
        Assert.StartsWith("Sunset_Ray: owned", Screen.HelpText);

        Press(FrontendEndscreenAccept);

        Assert.Equal(20000, Play.Money);
        // Retaking an owned board is free and keeps its bought neon row.
        Assert.Equal("Neon3B", Play.Lines[4]);
        Assert.StartsWith("Upgrades: Neon", Screen.HelpText);
    }

    [Fact]
    public void CancelLeavesTheBoardShop()
    {
        Play.Start();
        Engine.Goto(Play.Counter);
        Press(Context, FrontendDown, FrontendCancel);

        Assert.False(Engine.ScriptCamsRendering);
        Assert.Equal(255, Game.Player.Character.Opacity);
        Assert.Empty(Play.Props("prop_surf_board_ldn_01"));
        Assert.Single(Play.Props("prop_venice_board_02"));
        Assert.Equal("Press ~INPUT_CONTEXT~ to browse the surf shop.", Screen.HelpText);
        Assert.Equal("No board", Play.Lines[1]);
    }

    [Fact]
    public void ANeonRowIsBoughtAndSoldBack()
    {
        OpenUpgrades();
        Press(FrontendEndscreenAccept, FrontendDown, FrontendDown);
        Assert.StartsWith("Neon row 3: $570", Screen.HelpText);

        Press(FrontendEndscreenAccept);
        Assert.Equal("Neon3B", Play.Lines[4]);
        Assert.Equal(20000 - 570, Play.Money);
        Assert.StartsWith("Neon row 3: owned, ~INPUT_ENTER~ to sell", Screen.HelpText);

        Press(Enter);
        Assert.Equal("Neon3", Play.Lines[4]);
        Assert.Equal(20000, Play.Money);
    }

    [Fact]
    public void ASpeedTierIsBought()
    {
        OpenUpgrades();
        Press(FrontendDown, FrontendEndscreenAccept, FrontendDown);
        Assert.StartsWith("Speed tier 2: $1800", Screen.HelpText);

        Press(FrontendEndscreenAccept);

        Assert.Equal("Speed2", Play.Lines[11]);
        Assert.Equal(20000 - 1800, Play.Money);
        Assert.StartsWith("Speed tier 2: owned", Screen.HelpText);
    }

    [Fact]
    public void EachExtraIsBought()
    {
        OpenUpgrades();
        Press(FrontendDown, FrontendDown, FrontendEndscreenAccept);
        Assert.StartsWith("Insurance: free", Screen.HelpText);
        Assert.Equal("Extra1", Play.Lines[12]);

        Press(FrontendEndscreenAccept, FrontendDown, FrontendEndscreenAccept, FrontendDown, FrontendEndscreenAccept);

        Assert.Equal(new[] { "Insurance", "GPS", "Radio" }, new[] { Play.Lines[12], Play.Lines[13], Play.Lines[15] });
        // Insurance cost nothing, so the 320 taken is GPS and Radio together.
        Assert.Equal(20000 - 100 - 220, Play.Money);
        Assert.StartsWith("Radio: owned", Screen.HelpText);
    }

    [Fact]
    public void ExitLeavesTheUpgradeMenuAndRestoresTheClock()
    {
        OpenUpgrades();
        // The upgrade menu sets the clock to 20:00; Exit sets it to 12:00, ends the camera, shows
        // the player and makes the player say GENERIC_THANKS.
        Assert.Equal(20, Function.Call<int>(Hash.GET_CLOCK_HOURS));
        Press(FrontendDown, FrontendDown, FrontendDown);
        Assert.StartsWith("Upgrades: Exit", Screen.HelpText);

        Press(FrontendEndscreenAccept);

        Assert.Equal(12, Function.Call<int>(Hash.GET_CLOCK_HOURS));
        Assert.Equal(0, Function.Call<int>(Hash.GET_CLOCK_MINUTES));
        Assert.False(Engine.ScriptCamsRendering);
        Assert.Equal(255, Game.Player.Character.Opacity);
        Assert.Equal("GENERIC_THANKS", Game.Player.Character.Speech);
    }

    [Fact]
    public void RowOneAndTierOneWaitForMinuteSixteenToPass()
    {
        OpenUpgrades();
        Press(FrontendEndscreenAccept, FrontendEndscreenAccept);
        Assert.Equal("Neon1", Play.Lines[2]);
        Engine.Run(600);
        Press(FrontendEndscreenAccept);
        Assert.Equal("Neon1B", Play.Lines[2]);

        Press(FrontendCancel, FrontendDown, FrontendEndscreenAccept);
        Assert.Equal("Speed", Play.Lines[11]);
        Engine.Run(600);
        Press(FrontendEndscreenAccept);
        Assert.Equal("Speed1", Play.Lines[11]);
        Assert.Equal(20000 - 850 - 950, Play.Money);
    }

    [Fact]
    public void BuyingOneRowOfAPairWritesTheOtherBack()
    {
        OpenUpgrades((5, "Neon4B"));
        Press(FrontendEndscreenAccept, FrontendDown, FrontendDown, FrontendDown, FrontendDown);
        Assert.StartsWith("Neon row 5: $475", Screen.HelpText);

        Press(FrontendEndscreenAccept);

        Assert.Equal("Neon4", Play.Lines[5]);
        Assert.Equal("Neon5B", Play.Lines[6]);
    }

    [Fact]
    public void SellingARowThatIsNotOwnedDoesNothing()
    {
        OpenUpgrades();
        Press(FrontendEndscreenAccept, FrontendDown, FrontendDown, Enter);

        Assert.Equal("Neon3", Play.Lines[4]);
        Assert.Equal(20000, Play.Money);
    }

    [Fact]
    public void TheShopOpensOnlyNearTheCounterAndOverNoOtherMenu()
    {
        Play.Start();
        Press(Context);
        Assert.False(Engine.ScriptCamsRendering);
        Assert.Null(Screen.HelpText);

        Engine.Goto(Play.Counter);
        // The second Context opens no second shop, so one board stays on show.
        Press(Context, Context);
        Assert.Single(Play.Props("prop_surf_board_ldn_02"));

        // Accept buys Coral, and Context in the upgrade menu leaves that menu open.
        Press(FrontendEndscreenAccept, Context);
        Assert.StartsWith("Upgrades: Neon", Screen.HelpText);
    }
}
