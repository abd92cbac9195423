using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;

public partial class SurfingMod : Script
{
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
    }
}
