using System;
using System.Linq;
using System.Text;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Xunit;

public class StartUpTests
{
    /// <summary>
    /// These are the workshop models, and start-up must leave exactly one prop of each.
    /// </summary>
    static readonly string[] workshop =
    {
        "prop_venice_board_03", "xm3_prop_xm3_bench_03b", "prop_paints_can01", "prop_paints_can04", "prop_paints_can07",
        "prop_paints_can03", "prop_paints_can05", "prop_paints_can06", "prop_venice_board_02",
    };

    [Fact]
    public void FirstTicksSetUpTheShopOnceAndPostTheIntro()
    {
        Play.Start();
        // Running another 100 ms after the first frame shows that setup happens once: one blip,
        // one vendor and one prop of each workshop model.
        Engine.Run(100);

        Blip store = Assert.Single(World.GetAllBlips());
        Assert.Equal(356, (int)store.Sprite);
        Assert.Equal("Surfing Store", store.Name);
        Assert.True(store.Position.DistanceTo(Play.Counter) < 1f);
        Assert.Single(World.GetAllPeds(), p => p != Game.Player.Character && p.Position.DistanceTo(Play.Counter) < 1f);
        Assert.All(workshop, model => Assert.Single(Play.Props(model)));
        FeedPost intro = Assert.Single(Screen.Feed);
        Assert.Contains("surf shop", intro.Text);
        Assert.Contains("map", intro.Text);
    }

    [Fact]
    public void NoIntroOnceTheFileHoldsSurfIntro()
    {
        Play.Start((14, "SurfIntro"));

        Assert.Empty(Screen.Feed);
        Assert.Single(World.GetAllBlips());
    }

    [Fact]
    public void CleanupOnLoadRemovesWhatAnEarlierRunLeft()
    {
        Play.NewGame();
        Game.Player.Character.Opacity = 0;
        Game.Player.Character.Position = Play.Sea;
        Function.Call<int>(Hash.CREATE_CAM, "DEFAULT_SPLINE_CAMERA", true);
        Function.Call(Hash.RENDER_SCRIPT_CAMS, true, false, 0, true, false, 0);
        // Both blips use sprite 356, but only the one named Surfing Store is the shop's, and
        // cleanup must keep the other.
        Blip oldStore = World.CreateBlip(Play.Counter);
        oldStore.Sprite = (BlipSprite)356;
        oldStore.Name = "Surfing Store";
        Blip other = World.CreateBlip(Play.Counter);
        other.Sprite = (BlipSprite)356;
        other.Name = "Lifeguard";
        Ped oldVendor = Function.Call<Ped>(Hash.CREATE_PED, 0, new Model("a_m_y_surfer_01").Hash, -1260.52f, -1433.78f, 4.35f, 0f, false, false);
        Prop oldWork = World.CreateProp(new Model("prop_paints_can01"), new Vector3(-1247.88f, -1431.83f, 3.48f), false, false);
        // The leftovers of a ride are an invisible Seashark at sea with a board and a rider of the
        // player's model beside it. A visible Seashark and a board 20 units away must survive, so
        // cleanup takes neither every Seashark nor every board of that model.
        Vehicle hidden = World.CreateVehicle(VehicleHash.Seashark, Play.Sea, 0f);
        hidden.Opacity = 0;
        Prop oldBoard = World.CreateProp(new Model("prop_surf_board_ldn_01"), Play.Sea + new Vector3(0f, 0f, 0.5f), false, false);
        Ped oldRider = Function.Call<Ped>(Hash.CREATE_PED, 0, Game.Player.Character.Model.Hash, -1400f, -1501f, 1f, 0f, false, false);
        Vehicle visible = World.CreateVehicle(VehicleHash.Seashark, Play.Sea + new Vector3(20f, 0f, 0f), 0f);
        Prop farProp = World.CreateProp(new Model("prop_surf_board_ldn_01"), Play.Sea + new Vector3(20f, 0f, 0.5f), false, false);

        Play.Load();

        Assert.False(Engine.ScriptCamsRendering);
        Assert.Equal(0, Engine.CameraCount);
        Assert.False(oldStore.Exists());
        Assert.True(other.Exists());
        Assert.False(oldVendor.Exists());
        Assert.False(oldWork.Exists());
        Assert.False(hidden.Exists());
        Assert.False(oldBoard.Exists());
        Assert.False(oldRider.Exists());
        Assert.True(visible.Exists());
        Assert.True(farProp.Exists());
        Assert.Equal(255, Game.Player.Character.Opacity);
        Assert.True(Game.Player.Character.Exists());
    }

    [Fact]
    public void ToSlicedStringsCutsAtTheByteLimitWithoutSplittingACharacter()
    {
        string ascii = new string('a', 150);
        // At the default limit, 150 one-byte characters split as 99 + 51.
        Assert.Equal(new[] { 99, 51 }, SurfingMod.ToSlicedStrings(ascii).Select(s => s.Length));

        string accented = new string('\u00e9', 60);
        string[] slices = SurfingMod.ToSlicedStrings(accented);
        // Each é takes two bytes, so 49 of them make 98 bytes and a 50th would pass 99; the slices
        // still join back to the input.
        Assert.Equal(new[] { 49, 11 }, slices.Select(s => s.Length));
        Assert.All(slices, s => Assert.True(Encoding.UTF8.GetByteCount(s) <= 99));
        Assert.Equal(accented, string.Concat(slices));
    }

    [Fact]
    public void ToSlicedStringsGivesNothingForEmptyTextAndRefusesANegativeLimit()
    {
        // Empty text and null both give an empty array, and a limit below zero throws.
        Assert.Empty(SurfingMod.ToSlicedStrings(""));
        Assert.Empty(SurfingMod.ToSlicedStrings(null));
        Assert.Throws<ArgumentOutOfRangeException>(() => SurfingMod.ToSlicedStrings("surf", -1));
    }
}
