using System.Linq;
using GTA;
using GTA.Math;
using GTA.UI;
using Xunit;
using static GTA.Control;
using static Play;

public class RideTests
{
    /// <summary>A game with the Shark_Gill board bought, the player in the sea, the board deployed.</summary>
    static Vehicle Deploy(params (int line, string text)[] changes)
    {
        // The board line comes after the caller's changes and NewGame applies them in order, so a
        // line-1 change passed in is overwritten; Single fails unless the press made exactly one
        // vehicle.
        Start(changes.Concat(new[] { (1, "Shark_Gill") }).ToArray());
        Engine.Goto(Sea);
        Press(FrontendDown);
        return World.GetAllVehicles().Single();
    }

    static Prop Board => Props("prop_surf_board_ldn_01").SingleOrDefault();
    /// <summary>
    /// The rider is picked out as the one other ped with the player's model; it is null when nobody
    /// rides.
    /// </summary>
    static Ped Rider => World.GetAllPeds().SingleOrDefault(p => p.Model == Game.Player.Character.Model && p != Game.Player.Character);

    [Fact]
    public void DeployingInTheWaterPutsTheBoardWithItsBoughtNeonOnAHiddenSeashark()
    {
        Vehicle root = Deploy((4, "Neon3B"), (9, "Neon8B"), (13, "GPS"));

        Assert.True(root.Model == VehicleHash.Seashark);
        Assert.Equal(0, root.Opacity);
        Assert.Same(root, Board.Parent);
        Assert.Same(Board, Assert.Single(Props("h4_prop_battle_lights_tube_l_b")).Parent);
        Assert.Same(Board, Assert.Single(Props("h4_prop_battle_lights_floorred")).Parent);
        Blip gps = Assert.Single(World.GetAllBlips(), b => b.Name == "Surfboard");
        Assert.Equal(548, (int)gps.Sprite);
        Assert.Same(root, gps.Entity);

        // A game from the plain shipped file has neither, so the lights and the GPS blip come from
        // those lines.
        Deploy();
        Assert.DoesNotContain(World.GetAllBlips(), b => b.Name == "Surfboard");
        Assert.Empty(Props("h4_prop_battle_lights_tube_l_b"));
    }

    [Fact]
    public void RedeployingCosts25AndClearsTheOldBoard()
    {
        Vehicle old = Deploy((4, "Neon3B"));
        Prop oldBoard = Board, oldLights = Props("h4_prop_battle_lights_tube_l_b").Single();

        // Deploying again charges 25 of the starting 20000 and deletes the old Seashark, board and
        // lights before making new ones, without taking the player with them.
        Press(FrontendDown);

        Assert.Equal(20000 - 25, Money);
        Assert.False(old.Exists() || oldBoard.Exists() || oldLights.Exists());
        Assert.Single(World.GetAllVehicles());
        Assert.NotSame(oldBoard, Board);
        Assert.True(Game.Player.Character.Exists());
    }

    [Fact]
    public void GettingOnShowsARiderInThePlayersOutfitAndGettingOffTakesItAway()
    {
        Vehicle root = Deploy();
        Ped player = Game.Player.Character;

        Assert.True(Engine.Enter());

        Ped rider = Rider;
        Assert.Same(root, rider.Parent);
        Assert.Equal(player.Drawable, rider.Drawable);
        Assert.Equal(player.Texture, rider.Texture);
        Assert.Equal(player.PropIndex, rider.PropIndex);
        Assert.Equal("missfam5_yoga/c5_pose", rider.Anim);
        Assert.Equal(0, player.Opacity);
        Assert.False(root.RadioEnabled);
        Assert.Contains("~INPUT_CONTEXT~", Screen.HelpText);

        Press(VehicleDuck);
        Assert.Null(Screen.HelpText);

        Engine.Leave();
        Assert.False(rider.Exists());
        Assert.Equal(255, player.Opacity);
    }

    [Fact]
    public void ABoostEndsAfterItsTimeAndTheNextWaitsForTheCooldown()
    {
        Vehicle root = Deploy();
        Engine.Enter();
        Engine.SetSpeed(12f);

        Press(Context);
        Assert.Equal(500f, root.TopSpeedModifier);
        Assert.Contains(Rider.Anim, new[] { "missfam5_yoga/a3_pose", "missfam5_yoga/b4_pose" });

        // The boost lasts past 2900 ms and has ended by 3100 ms, with the modifier back to 0 and
        // the rider back in the c5 pose.
        Engine.Run(2900);
        Assert.Equal(500f, root.TopSpeedModifier);
        Engine.Run(200);
        Assert.Equal(0f, root.TopSpeedModifier);
        Assert.Equal("missfam5_yoga/c5_pose", Rider.Anim);

        // At 5600 ms after the press a cooldown bar is drawn and Context does nothing; by 8200 ms
        // the bar is gone and a boost starts again.
        Engine.Run(2500);
        DrawnRect bar = Assert.Single(Screen.Rects);
        Assert.Equal(new[] { 30, 121, 212 }, new[] { bar.R, bar.G, bar.B });
        Assert.InRange(bar.Width, 0.06f, 0.08f);
        Press(Context);
        Assert.Equal(0f, root.TopSpeedModifier);

        Engine.Run(2600);
        Assert.Empty(Screen.Rects);
        Press(Context);
        Assert.Equal(500f, root.TopSpeedModifier);
    }

    [Fact]
    public void PickingUpTakesTheBoardVehicleLightsAndGpsAway()
    {
        Vehicle root = Deploy((4, "Neon3B"), (13, "GPS"));
        Prop board = Board, lights = Props("h4_prop_battle_lights_tube_l_b").Single();
        Engine.Enter();
        Ped rider = Rider;
        Engine.Leave();

        Press(Context);

        Assert.False(root.Exists() || board.Exists() || lights.Exists() || rider.Exists());
        Assert.DoesNotContain(World.GetAllBlips(), b => b.Name == "Surfboard");
    }

    [Fact]
    public void AWreckWithoutInsuranceRevokesTheUpgrades()
    {
        Deploy((4, "Neon3B"), (11, "Speed2"), (13, "GPS"));
        Engine.Enter();

        Engine.Wreck();

        Assert.Equal(new[] { "Neon3", "Speed", "Extra1", "Extra2" }, new[] { Lines[4], Lines[11], Lines[12], Lines[13] });
        Assert.Empty(Props("h4_prop_battle_lights_tube_l_b"));
        Assert.Null(Rider);
        Assert.Equal(255, Game.Player.Character.Opacity);
    }

    [Fact]
    public void AWreckWithInsuranceKeepsThem()
    {
        Deploy((4, "Neon3B"), (12, "Insurance"));
        Engine.Enter();

        Engine.Wreck();
        Engine.Run(100);

        Assert.Equal(new[] { "Neon3B", "Insurance" }, new[] { Lines[4], Lines[12] });
        Assert.Single(Props("h4_prop_battle_lights_tube_l_b"));
        Assert.Null(Rider);
    }

    [Fact]
    public void NoBoardIsDeployedOutOfTheWater()
    {
        Start((1, "Shark_Gill"));
        // This spot near the shore is not sea, so the press makes no vehicle and no board.
        Engine.Goto(new Vector3(-1300f, -1450f, 0.5f));

        Press(FrontendDown);

        Assert.Empty(World.GetAllVehicles());
        Assert.Null(Board);
    }

    [Fact]
    public void NoBoostAtSpeedEightOrLess()
    {
        Vehicle root = Deploy();
        Engine.Enter();
        Engine.SetSpeed(8f);

        Press(Context);

        Assert.Equal(0f, root.TopSpeedModifier);
        Assert.Equal("missfam5_yoga/c5_pose", Rider.Anim);
    }

    [Fact]
    public void TheSpeedTierOnLineElevenAndTheRadioApplyOnGettingOn()
    {
        Vehicle root = Deploy((11, "Speed3"), (15, "Radio"));

        Engine.Enter();

        Assert.Equal(75f, root.TopSpeedModifier);
        Assert.True(root.RadioEnabled);
    }
}
