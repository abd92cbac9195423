/*
 * Builds the beach cutscenes and board display for a surfing script by calling game natives
 * through SHVDN's Function.Call, with all state kept in shared class fields. The first cutscene
 * clears invisible Seashark vehicles and anything near them, saves the game clock, spawns a board
 * and switches rendering to a nearly fixed, hand-shaken spline camera. The second cutscene and its
 * variant set the clock to evening, spawn light props, start a second spline camera and spawn
 * whichever board is named in scripts\Surf_Data.ini; only the first variant adds neon glowsticks.
 * The upgrade reset rewrites fixed lines of that same file and deletes any upgrade props. The two
 * animation methods attach the surfer ped to surfRoot, block until a yoga animation dictionary
 * loads, loop a pose and play a line in the player character's voice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public partial class SurfingMod : Script
{
    /// <summary>
    /// Starts the first cutscene by clearing leftovers, spawning board6 and handing the view to
    /// splineCam; csActive and opt1 are set here and Cutscene2 later clears csActive.
    /// </summary>
    void Cutscene1()
    {
        
        // Only Seasharks with opacity 0 are removed, together with every prop and ped within 5
        // units of them; those nearby entities are deleted first because the distance test reads
        // veh.Position, which must still exist.
        foreach (var veh in World.GetAllVehicles())
        {
            if (veh.Model == VehicleHash.Seashark && veh.Opacity == 0)
            {
                foreach (var p in World.GetAllProps())
                {
                    if (p.Position.DistanceTo(veh.Position) < 5.0f)
                    {
                        p.Delete();
                    }
                }

                foreach (var p in World.GetAllPeds())
                {
                    if (p.Position.DistanceTo(veh.Position) < 5.0f)
                    {
                        p.Delete();
                    }
                }

                veh.Delete();
            }
        }

        // Keeps the current hour and minute in hourB and minB before Cutscene2 overwrites the
        // clock with 20:16:45.
        hourB = Function.Call<int>(Hash.GET_CLOCK_HOURS);
        minB = Function.Call<int>(Hash.GET_CLOCK_MINUTES);

        // Non-networked dynamic prop at a fixed beach position, fully opaque (alpha 255) with 1000
        // max health.
        board6 = SpawnProp("prop_surf_board_ldn_02", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0.0f, 0.0f, -90.93f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        csActive = true;
        opt1 = true;

        // The handle returned by CREATE_CAM is what every later camera native in this method
        // receives.
        splineCam = Function.Call<int>(Hash.CREATE_CAM, "DEFAULT_SPLINE_CAMERA", true);

        Function.Call(Hash.SET_CAM_ACTIVE, cutscene1, true);

        // Both spline nodes sit at the same point, only 0.01 apart in height, and each has a
        // duration of 1600000, so the camera barely moves and the view is mostly carried by the
        // shake.
        Function.Call(Hash.ADD_CAM_SPLINE_NODE, splineCam, -1262.63f, -1435.34f, 4.95f, 0.0f, 0.0f, 0.0f, 1600000, 0, 2);
        Function.Call(Hash.SET_CAM_FOV, splineCam, 70.0f);
        Function.Call(Hash.POINT_CAM_AT_COORD, splineCam, -1261.17f, -1434.36f, 4.79f);
        Function.Call(Hash.ADD_CAM_SPLINE_NODE, splineCam, -1262.63f, -1435.34f, 4.96f, 0.0f, 0.0f, 0.0f, 1600000, 0, 2);
        Function.Call(Hash.POINT_CAM_AT_COORD, splineCam, -1261.17f, -1434.36f, 4.79f);
        Function.Call(Hash.SET_CAM_FOV, splineCam, 70.0f);
        // HAND_SHAKE at amplitude 0.15 adds slight handheld motion; Cutscene2 uses 0.16.
        Function.Call(Hash.SHAKE_CAM, splineCam, "HAND_SHAKE", 0.15f);
        // Phase 0 starts the spline at its first node.
        Function.Call(Hash.SET_CAM_SPLINE_PHASE, splineCam, 0.0f);
        Function.Call(Hash.SET_CAM_ACTIVE, splineCam, true);
        // With ease set to false, rendering switches from the gameplay camera to the active script
        // camera at once.
        Function.Call(Hash.RENDER_SCRIPT_CAMS, true, false, 0, true, false, 0);
    }

    /// <summary>
    /// Sets up the evening board-selection scene: it fixes the clock, replaces csActive with
    /// selActive, sets mod1, spawns lights and a second spline camera, then spawns the saved board.
    /// </summary>
    void Cutscene2()
    {
        Function.Call(Hash.SET_CLOCK_TIME, 20, 16, 45);
        selActive = true;
        csActive = false;
        mod1 = true;

        // All three neon props share one spawn point; the four floor lamps spawn 12.96 units
        // lower, at z -10.48 against 2.48.
        neon1 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0.0f, 0.0f, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        neon2 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0.0f, 0.0f, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        neon3 = SpawnProp("h4_prop_battle_lights_tube_l_b", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0.0f, 0.0f, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp2 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp4 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);

        // Built the same way as splineCam in Cutscene1, but with FOV 69 and aimed at the board
        // area.
        splineCam2 = Function.Call<int>(Hash.CREATE_CAM, "DEFAULT_SPLINE_CAMERA", true);
        Function.Call(Hash.SET_CAM_ACTIVE, cutscene2, true);

        Function.Call(Hash.ADD_CAM_SPLINE_NODE, splineCam2, -1251.11f, -1433.06f, 4.9f, 0.0f, 0.0f, 0.0f, 1600000, 0, 2);
        Function.Call(Hash.SET_CAM_FOV, splineCam2, 69.0f);
        Function.Call(Hash.POINT_CAM_AT_COORD, splineCam2, -1247.51f, -1430.58f, 4.82f);
        Function.Call(Hash.ADD_CAM_SPLINE_NODE, splineCam2, -1251.11f, -1433.06f, 4.9f, 0.0f, 0.0f, 0.0f, 1600000, 0, 2);
        Function.Call(Hash.POINT_CAM_AT_COORD, splineCam2, -1247.51f, -1430.58f, 4.82f);
        Function.Call(Hash.SET_CAM_FOV, splineCam2, 69.0f);
        Function.Call(Hash.SHAKE_CAM, splineCam2, "HAND_SHAKE", 0.16f);
        Function.Call(Hash.SET_CAM_SPLINE_PHASE, splineCam2, 0.0f);
        Function.Call(Hash.SET_CAM_ACTIVE, splineCam2, true);
        Function.Call(Hash.RENDER_SCRIPT_CAMS, true, false, 0, true, false, 0);

        // Maps each board name stored in the data file to the prop model that represents it.
        Dictionary<string, string> boardDictionary = new Dictionary<string, string>
        {
            { "Coral", "prop_surf_board_ldn_02" },
            { "Shark_Gill", "prop_surf_board_ldn_01" },
            { "Sunset_Ray", "prop_surf_board_ldn_03" },
            { "Sea_Drifter", "prop_surf_board_ldn_04" },
            { "Lifeguard", "prop_beach_lg_surf"}
        };

        Vector3 position;
        Vector3 rotation;

        // If the file is missing, the lights and camera are still set up but no surfboard is
        // spawned.
        if (System.IO.File.Exists("scripts\\Surf_Data.ini"))
        {
            string[] lines = System.IO.File.ReadAllLines("scripts\\Surf_Data.ini");

            foreach (var board in boardDictionary)
            {
                // LINQ Contains on the line array matches whole lines exactly, so a line reading
                // "Coral " with a trailing space matches nothing.
                if (lines.Contains(board.Key))
                {
                    // The Lifeguard board spawns 0.41 higher (5.05 against 4.64) and is rotated 90
                    // degrees on X; every other model uses a flat Z yaw of -52.70.
                    position = board.Key == "Lifeguard" ? new Vector3(-1249.05f, -1431.55f, 5.05f) : new Vector3(-1249.05f, -1431.55f, 4.64f);
                    rotation = board.Key == "Lifeguard" ? new Vector3(90.00f, -55.98f, 0.00f) : new Vector3(0.0f, 0.0f, -52.70f);
                    surfboard = SpawnProp(board.Value, position, rotation, isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);

                    // Glowsticks are added only when an exact "Neon1B" line is present and the
                    // board prop exists.
                    if (lines.Contains("Neon1B"))
                    {
                        if (surfboard != null && surfboard.Exists())
                        {
                            upgrade1a = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
                            upgrade1b = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
                            // The two sticks are mirrored: one sits at -0.78 on the board's local
                            // Z axis and the other at +0.78, turned 180 degrees on Y, both on bone
                            // 0 with fixed rotation.
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade1a.Handle, surfboard.Handle, 0, 0.002f, -0.007f, -0.78f, -4.25f, 0.0f, 0.0f, false, false, false, false, 2, true);
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade1b.Handle, surfboard.Handle, 0, 0.0f, 0.006f, 0.78f, 2.55f, 180.0f, 0.0f, false, false, false, false, 2, true);
                        }
                    }
                    // Stops after the first matching name, so only one board is spawned and
                    // surfboard is assigned once, even when the file names several boards.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Repeats Cutscene2's clock, flags, lights, camera and board spawn, but never attaches the
    /// neon glowsticks, even when "Neon1B" is in the file.
    /// </summary>
    void Cutscene2r()
    {
        Function.Call(Hash.SET_CLOCK_TIME, 20, 16, 45);
        selActive = true;
        csActive = false;
        mod1 = true;

        neon1 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0.0f, 0.0f, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        neon2 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0.0f, 0.0f, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        neon3 = SpawnProp("h4_prop_battle_lights_tube_l_b", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0.0f, 0.0f, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp2 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
        lamp4 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0, 0, -69.38f), isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);

        splineCam2 = Function.Call<int>(Hash.CREATE_CAM, "DEFAULT_SPLINE_CAMERA", true);
        Function.Call(Hash.SET_CAM_ACTIVE, cutscene2, true);

        Function.Call(Hash.ADD_CAM_SPLINE_NODE, splineCam2, -1251.11f, -1433.06f, 4.9f, 0.0f, 0.0f, 0.0f, 1600000, 0, 2);
        Function.Call(Hash.SET_CAM_FOV, splineCam2, 69.0f);
        Function.Call(Hash.POINT_CAM_AT_COORD, splineCam2, -1247.51f, -1430.58f, 4.82f);
        Function.Call(Hash.ADD_CAM_SPLINE_NODE, splineCam2, -1251.11f, -1433.06f, 4.9f, 0.0f, 0.0f, 0.0f, 1600000, 0, 2);
        Function.Call(Hash.POINT_CAM_AT_COORD, splineCam2, -1247.51f, -1430.58f, 4.82f);
        Function.Call(Hash.SET_CAM_FOV, splineCam2, 69.0f);
        Function.Call(Hash.SHAKE_CAM, splineCam2, "HAND_SHAKE", 0.16f);
        Function.Call(Hash.SET_CAM_SPLINE_PHASE, splineCam2, 0.0f);
        Function.Call(Hash.SET_CAM_ACTIVE, splineCam2, true);
        Function.Call(Hash.RENDER_SCRIPT_CAMS, true, false, 0, true, false, 0);

        Dictionary<string, string> boardDictionary = new Dictionary<string, string>
        {
            { "Coral", "prop_surf_board_ldn_02" },
            { "Shark_Gill", "prop_surf_board_ldn_01" },
            { "Sunset_Ray", "prop_surf_board_ldn_03" },
            { "Sea_Drifter", "prop_surf_board_ldn_04" },
            { "Lifeguard", "prop_beach_lg_surf"}
        };

        Vector3 position;
        Vector3 rotation;

        if (System.IO.File.Exists("scripts\\Surf_Data.ini"))
        {
            string[] lines = System.IO.File.ReadAllLines("scripts\\Surf_Data.ini");

            foreach (var board in boardDictionary)
            {
                if (lines.Contains(board.Key))
                {
                    position = board.Key == "Lifeguard" ? new Vector3(-1249.05f, -1431.55f, 5.05f) : new Vector3(-1249.05f, -1431.55f, 4.64f);
                    rotation = board.Key == "Lifeguard" ? new Vector3(90.00f, -55.98f, 0.00f) : new Vector3(0.0f, 0.0f, -52.70f);
                    surfboard = SpawnProp(board.Value, position, rotation, isNetwork: false, isDynamic: true, alpha: 255, maxHealth: 1000);
                    // Only the first matching board found in the loop is spawned.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Resets indices 2 to 13 of scripts\Surf_Data.ini to fixed names and leaves indices 0 and 1
    /// unchanged; the file needs at least 14 lines, or an assignment throws before anything is
    /// written.
    /// </summary>
    void RevokeUpgrades()
    {
        if (System.IO.File.Exists("scripts\\Surf_Data.ini"))
        {
            string[] lines = System.IO.File.ReadAllLines("scripts\\Surf_Data.ini");
            // Because Cutscene2 looks for an exact "Neon1B" line, writing "Neon1" at index 2 stops
            // the glowsticks from spawning if that value was stored there.
            lines[2] = "Neon1";
            lines[3] = "Neon2";
            lines[4] = "Neon3";
            lines[5] = "Neon4";
            lines[6] = "Neon5";
            lines[7] = "Neon6";
            lines[8] = "Neon7";
            lines[9] = "Neon8";
            lines[10] = "Neon9";
            lines[11] = "Speed";
            lines[12] = "Extra1";
            lines[13] = "Extra2";
            // The whole array is written back, and only then are the props deleted; when the file
            // does not exist, no upgrade prop is deleted either.
            System.IO.File.WriteAllLines("scripts\\Surf_Data.ini", lines);
            // Each upgrade field is checked for null and for existence because any of them may
            // never have been spawned or may already be gone.
            if (upgrade1a != null && upgrade1a.Exists())
            {
                upgrade1a.Delete();
            }
            if (upgrade1b != null && upgrade1b.Exists())
            {
                upgrade1b.Delete();
            }
            if (upgrade2a != null && upgrade2a.Exists())
            {
                upgrade2a.Delete();
            }
            if (upgrade2b != null && upgrade2b.Exists())
            {
                upgrade2b.Delete();
            }
            if (upgrade3 != null && upgrade3.Exists())
            {
                upgrade3.Delete();
            }
            if (upgrade4a != null && upgrade4a.Exists())
            {
                upgrade4a.Delete();
            }
            if (upgrade4b != null && upgrade4b.Exists())
            {
                upgrade4b.Delete();
            }
            if (upgrade5a != null && upgrade5a.Exists())
            {
                upgrade5a.Delete();
            }
            if (upgrade5b != null && upgrade5b.Exists())
            {
                upgrade5b.Delete();
            }
            if (upgrade6a != null && upgrade6a.Exists())
            {
                upgrade6a.Delete();
            }
            if (upgrade6b != null && upgrade6b.Exists())
            {
                upgrade6b.Delete();
            }
            if (upgrade7a != null && upgrade7a.Exists())
            {
                upgrade7a.Delete();
            }
            if (upgrade7b != null && upgrade7b.Exists())
            {
                upgrade7b.Delete();
            }
            if (upgrade8 != null && upgrade8.Exists())
            {
                upgrade8.Delete();
            }
            if (upgrade9 != null && upgrade9.Exists())
            {
                upgrade9.Delete();
            }
        }
    }

    /// <summary>
    /// Sets up the first riding pose; surfer and surfRoot must already be valid entities, since
    /// their handles are read before any check.
    /// </summary>
    void Anim1()
    {
        // The ped is pinned with fixed rotation to bone 0 of surfRoot at offset (-0.09, -0.65,
        // 1.01), tilted -1 on Y and turned 97 on Z; Anim2 uses a different offset and 103.
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.09f, -0.65f, 1.01f, 0.0f, -1.0f, 97.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");
        // Script.Wait(0) yields one frame per check, so the method blocks the script until the
        // dictionary loads, with no time limit.
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Script.Wait(0);
        }
        // Blends in at 1.0 and out at -8.0, with a duration of 800000000 and flag 1, which repeats
        // the pose instead of ending it.
        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "b4_pose", 1.00f, -8.00f, 800000000, 1, 1, false, false, false);
        // The surfer ped speaks with the voice of the player's current character; the three checks
        // are independent, and any other model plays no line.
        if (Game.Player.Character.Model == PedHash.Michael)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "VEHICLE_JUMP", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
        }
        if (Game.Player.Character.Model == PedHash.Trevor)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "VEHICLE_JUMP", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
        }
        if (Game.Player.Character.Model == PedHash.Franklin)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "VEHICLE_JUMP", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
        }
    }

    /// <summary>
    /// Same as Anim1 except for the attach offset (-0.03, -0.03, 1.03), the 103 degree heading and
    /// the a3_pose clip.
    /// </summary>
    void Anim2()
    {
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.03f, -0.03f, 1.03f, 0.0f, 0.0f, 103.0f, false, false, false, false, 2, true);
        // Blocks frame by frame until the dictionary loads, as in Anim1.
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Script.Wait(0);
        }
        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "a3_pose", 1.00f, -8.00f, 800000000, 1, 1, false, false, false);
        if (Game.Player.Character.Model == PedHash.Michael)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "VEHICLE_JUMP", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
        }
        if (Game.Player.Character.Model == PedHash.Trevor)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "VEHICLE_JUMP", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
        }
        if (Game.Player.Character.Model == PedHash.Franklin)
        {
            Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "VEHICLE_JUMP", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
        }
    }
}
