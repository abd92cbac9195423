using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;

public partial class SurfingMod : Script
{
    /// <summary>
    /// The data file as the open menu last read it; null until the menu reads it again.
    /// </summary>
    string[] shopLines;
    /// <summary>
    /// A boost lasts boostDuration ms, then the cooldown bar fills for cooldownDuration ms.
    /// </summary>
    const int boostDuration = 3000, cooldownDuration = 5000;
    /// <summary>
    /// The top-speed modifier of the speed tier on line 11 (Speed1 to Speed4), given on getting on
    /// and again after each boost.
    /// </summary>
    float tierSpeed;

    private void OnTick(object sender, EventArgs e)
    {
        // The shop is set up once per run: Cleanup has just removed whatever an earlier run left
        // at the counter and the workshop.
        if (!storeBlipCreated)
        {
            storeBlipCreated = true;
            storeBlip = World.CreateBlip(new Vector3(-1260.52f, -1433.78f, 4.35f));
            storeBlip.Sprite = (BlipSprite)356;
            storeBlip.Name = "Surfing Store";
            storeBlip.IsShortRange = true;
            // The vendor stands at the counter, facing the spot the shop camera films the player
            // from.
            vendor = SpawnPed("a_m_y_surfer_01", new Vector3(-1260.52f, -1433.78f, 4.35f), 122.80f);

            work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
            work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
            work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
            work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
            work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
            work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
            work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
            work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);
        }

        // The intro is posted once per run until a board purchase writes the "SurfIntro" line.
        if (!introDone)
        {
            introDone = true;
            if (!File.Exists("scripts\\Surf_Data.ini") || !File.ReadAllLines("scripts\\Surf_Data.ini").Contains("SurfIntro"))
            {
                ShowLongFeedMessage("The surf shop on Vespucci Beach sells surfboards, neon lights and upgrades. Find it on your map and press ~INPUT_CONTEXT~ at the counter.", "Surf Shop", "Now open");
            }
        }

        Ped player = Game.Player.Character;

        // A wrecked board loses its upgrades unless the data file holds "Insurance". surfRoot is
        // let go of afterwards, so this runs once a wreck.
        if (surfRoot != null && surfRoot.Exists() && surfRoot.IsDead)
        {
            if (!File.ReadAllLines("scripts\\Surf_Data.ini").Contains("Insurance"))
            {
                RevokeUpgrades();
            }
            surfRoot = null;
        }

        bool riding = surfRoot != null && surfRoot.Exists() && Function.Call<bool>(Hash.IS_PED_SITTING_IN_VEHICLE, player, surfRoot);
        if (riding && !surfSpawn)
        {
            // Getting on: a rider dressed as the player stands on the board in the player's place.
            surfSpawn = true;
            surfer = Function.Call<Ped>(Hash.CREATE_PED, 0, player.Model.Hash, surfRoot.Position.X, surfRoot.Position.Y, surfRoot.Position.Z, surfRoot.Heading, false, false);
            CloneOutfit(player, surfer);
            AnimEx();
            player.Opacity = 0;
            helpMsg = true;
            string[] lines = File.ReadAllLines("scripts\\Surf_Data.ini");
            tierSpeed = 25f * (Array.IndexOf(new[] { "Speed1", "Speed2", "Speed3", "Speed4" }, lines[11]) + 1);
            Function.Call(Hash.MODIFY_VEHICLE_TOP_SPEED, surfRoot.Handle, tierSpeed);
            Function.Call(Hash.SET_VEHICLE_RADIO_ENABLED, surfRoot.Handle, lines.Contains("Radio"));
        }
        else if (!riding && surfSpawn)
        {
            if (surfer != null && surfer.Exists())
            {
                surfer.Delete();
            }
            player.Opacity = 255;
            surfSpawn = false;
        }

        // A boost ends after boostDuration: the tier's top speed and the standing pose come back,
        // and the cooldown starts.
        if (boosterActive && Game.GameTime - boostStartTime >= boostDuration)
        {
            boosterActive = false;
            boosterOnCooldown = true;
            cooldownStartTime = Game.GameTime;
            if (surfRoot != null && surfRoot.Exists())
            {
                Function.Call(Hash.MODIFY_VEHICLE_TOP_SPEED, surfRoot.Handle, tierSpeed);
            }
            if (surfer != null && surfer.Exists())
            {
                AnimEx();
            }
        }
        if (boosterOnCooldown)
        {
            float t = (Game.GameTime - cooldownStartTime) / (float)cooldownDuration;
            if (t >= 1f)
            {
                boosterOnCooldown = false;
            }
            else
            {
                currentBarWidth = barStartWidth + (barEndWidth - barStartWidth) * t;
                Function.Call(Hash.DRAW_RECT, barStartX + (barEndX - barStartX) * t, 0.985f, currentBarWidth, 0.008f, r, g, b, 255, false);
            }
        }

        if (helpMsg && riding)
        {
            ShowHelpTxt("Press ~INPUT_CONTEXT~ while moving to boost. ~INPUT_VEH_DUCK~ hides this help.");
        }
        else if (csActive || selActive || neonActive || perfActive || extraActive)
        {
            ShowHelpTxt(MenuText());
        }
        else if (player.Position.DistanceTo(new Vector3(-1260.52f, -1433.78f, 4.35f)) < 5f)
        {
            ShowHelpTxt("Press ~INPUT_CONTEXT~ to browse the surf shop.");
        }

        TrackEnemyGroup();
        BlipAlpha();
    }

    /// <summary>
    /// The help text of the open menu: the entry under the cursor with its price as OnKeyDown
    /// charges it, or that it is owned. The owned flags that OnKeyDown checks are read here from
    /// the data file, the only record of what was bought.
    /// </summary>
    string MenuText()
    {
        if (shopLines == null)
        {
            shopLines = File.ReadAllLines("scripts\\Surf_Data.ini");
            if (neonActive)
            {
                lit1sel = shopLines.Contains("Neon1B");
                lit2sel = shopLines.Contains("Neon2B");
                lit3sel = shopLines.Contains("Neon3B");
                lit4sel = shopLines.Contains("Neon4B");
                lit5sel = shopLines.Contains("Neon5B");
                lit6sel = shopLines.Contains("Neon6B");
                lit7sel = shopLines.Contains("Neon7B");
                lit8sel = shopLines.Contains("Neon8B");
                lit9sel = shopLines.Contains("Neon9B");
            }
            if (perfActive)
            {
                speed1sel = shopLines.Contains("Speed1");
                speed2sel = shopLines.Contains("Speed2");
                speed3sel = shopLines.Contains("Speed3");
                speed4sel = shopLines.Contains("Speed4");
            }
            if (extraActive)
            {
                extra1sel = shopLines.Contains("Insurance");
                extra2sel = shopLines.Contains("GPS");
                extra3sel = shopLines.Contains("Radio");
            }
        }

        if (csActive)
        {
            string[] boards = { "Coral", "Shark_Gill", "Sunset_Ray", "Sea_Drifter", "Lifeguard" };
            int[] prices = { 400, 650, 1250, 1475, 2000 };
            int i = Array.IndexOf(new[] { opt1, opt2, opt3, opt4, opt5 }, true);
            return MenuEntry(boards[i], "$" + prices[i], shopLines.Contains(boards[i]), ", ~INPUT_FRONTEND_ENDSCREEN_ACCEPT~ to take it");
        }
        if (selActive)
        {
            string[] entries = { "Neon", "Performance", "Extras", "Exit" };
            int i = Array.IndexOf(new[] { mod1, mod2, mod3, mod4 }, true);
            return "Upgrades: " + entries[i] + "~n~~INPUT_FRONTEND_UP~ ~INPUT_FRONTEND_DOWN~ browse, ~INPUT_FRONTEND_ENDSCREEN_ACCEPT~ choose, ~INPUT_FRONTEND_CANCEL~ leave";
        }
        if (neonActive)
        {
            int[] prices = { 850, 875, 570, 450, 475, 450, 475, 240, 265 };
            int i = Array.IndexOf(new[] { lit1, lit2, lit3, lit4, lit5, lit6, lit7, lit8, lit9 }, true);
            bool owned = new[] { lit1sel, lit2sel, lit3sel, lit4sel, lit5sel, lit6sel, lit7sel, lit8sel, lit9sel }[i];
            return MenuEntry("Neon row " + (i + 1), "$" + prices[i], owned, ", ~INPUT_ENTER~ to sell it back for $" + prices[i]);
        }
        if (perfActive)
        {
            int[] prices = { 950, 1800, 2950, 4150 };
            int i = Array.IndexOf(new[] { speed1, speed2, speed3, speed4 }, true);
            return MenuEntry("Speed tier " + (i + 1), "$" + prices[i], new[] { speed1sel, speed2sel, speed3sel, speed4sel }[i], "");
        }
        string[] extras = { "Insurance", "GPS", "Radio" };
        string[] costs = { "free", "$100", "$220" };
        int e = Array.IndexOf(new[] { extra1, extra2, extra3 }, true);
        return MenuEntry(extras[e], costs[e], new[] { extra1sel, extra2sel, extra3sel }[e], "");
    }

    static string MenuEntry(string name, string price, bool owned, string whenOwned)
    {
        return name + (owned ? ": owned" + whenOwned : ": " + price + ", ~INPUT_FRONTEND_ENDSCREEN_ACCEPT~ to buy")
            + "~n~~INPUT_FRONTEND_UP~ ~INPUT_FRONTEND_DOWN~ browse, ~INPUT_FRONTEND_CANCEL~ back";
    }
}
