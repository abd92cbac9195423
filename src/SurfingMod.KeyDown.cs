/*
 * Checks game controls on each key press to run the surfing feature: deploying a saved surfboard
 * in water, picking it back up, boosting with a random trick animation, and a beach shop made of
 * nested menus driven by boolean flags. The shop saves purchases into fixed, indexed lines of
 * scripts\Surf_Data.ini. Deploy reads that file back by exact whole-line match, so both sides must
 * use identical strings. Every block below sees the same press in turn, so block order decides
 * whether one press opens a menu, moves its cursor or buys an item. Most shop exits repeat one
 * teardown: restore cameras, radar and player opacity, sweep and respawn the workshop props, set
 * the clock back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public partial class SurfingMod : Script
{
    /// <summary>
    /// Each block polls IS_CONTROL_JUST_PRESSED rather than reading e.KeyCode, so the handler
    /// reacts to game controls no matter which key raised the event. A block acts only if its
    /// control was just pressed at the moment this handler runs. Several blocks share a control,
    /// such as Context, FrontendDown and FrontendEndscreenAccept, and they are told apart only by
    /// the state flags and positions each one checks.
    /// </summary>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Deploy needs the player in water and FrontendDown just pressed. FrontendDown is also the
        // cursor-down control in every shop menu, and the water check is what keeps those menu
        // presses from spawning a board.
        if (Function.Call<bool>(Hash.IS_ENTITY_IN_WATER, Game.Player.Character) && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
        {
            // Maps each board name the shop writes to index 1 of the data file to the prop model
            // spawned for it. The keys must match those written strings exactly, because the
            // lookup below is a whole-line Contains and a near match finds nothing.
            Dictionary<string, string> boardDictionary = new Dictionary<string, string>
            {
                { "Coral", "prop_surf_board_ldn_02"},
                { "Shark_Gill", "prop_surf_board_ldn_01"},
                { "Sunset_Ray", "prop_surf_board_ldn_03"},
                { "Sea_Drifter", "prop_surf_board_ldn_04"},
                { "Lifeguard", "prop_beach_lg_surf"},
            };

            // Before deploying, this sweep removes props within 7 units of the workbench point.
            // Near the board stand it removes only props with Health under 200, so full-health
            // props there stay. Each shop exit runs this same sweep before respawning the workshop
            // props.
            foreach (Prop prop in World.GetAllProps())
            {
                if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                {
                    prop.Delete();
                }
                if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                {
                    prop.Delete();
                }
            }


            // If a board already exists, a redeploy costs 25. Every invisible Seashark is deleted,
            // together with any props and peds within 5 units of it, which removes the old board,
            // its lights and any ped riding it, but not the player.
            if (pSurfboard != null && pSurfboard.Exists())
            {
                // The 25 is taken before the data file is read, so it is charged even when no
                // saved board name then matches and nothing new spawns.
                Game.Player.Money -= 25;
                foreach (Vehicle vehicle in World.GetAllVehicles())
                {
                    if (vehicle.Model == VehicleHash.Seashark && vehicle.Opacity == 0)
                    {
                        foreach (Prop prop in World.GetAllProps())
                        {
                            // The sweep works by distance from the old vehicle, so any prop within
                            // 5 units goes, whether or not it is attached to the board.
                            if (prop.Position.DistanceTo(vehicle.Position) < 5f)
                            {
                                prop.Delete();
                            }
                        }
                        foreach (Ped ped in World.GetAllPeds())
                        {
                            // The player is excluded so that someone standing beside or on the old
                            // board survives the sweep. Any other ped that close is deleted.
                            if (ped.Position.DistanceTo(vehicle.Position) < 5f && ped != Game.Player.Character)
                            {
                                ped.Delete();
                            }
                        }
                        // The vehicle is deleted last because the prop and ped sweeps above
                        // measure distance from its position.
                        vehicle.Delete();
                    }
                }
            }


            // Tries each known board in dictionary order. The first whose name is a whole line of
            // the data file is spawned, and the loop then breaks, so at most one board appears per
            // press. If the file is missing or holds no known board name, nothing spawns and no
            // fields change.
            foreach (KeyValuePair<string, string> board in boardDictionary)
            {
                // The file is checked and reread inside the loop, once for each board name tried.
                // A missing file simply skips deploying, with no exception.
                if (File.Exists("scripts\\Surf_Data.ini"))
                {
                    String[] surfLines = File.ReadAllLines("scripts\\Surf_Data.ini");
                    // string[].Contains here is LINQ element equality, so "Coral" matches only a
                    // line that is exactly Coral. For the same reason "Neon1B" below does not
                    // match "Neon1", which is how a bought row is told apart from an unbought one.
                    if (surfLines.Contains(board.Key))
                    {
                        // The spawn point is 3 units ahead of the player and 0.7 units up. For
                        // example, a player at (10, 20, 0) facing along +Y gives (10, 23, 0.7).
                        Vector3 vector = Game.Player.Character.Position + new Vector3(0f, 0f, 0.7f) + Game.Player.Character.ForwardVector * 3f;
                        float heading = Game.Player.Character.Heading;
                        // The board gets zero rotation because the attach call below sets its
                        // final orientation relative to the vehicle. The Seashark takes the
                        // player's heading instead, so the board faces the same way as the player.
                        Vector3 rotation = new Vector3(0f, 0f, 0f);

                        pSurfboard = SpawnProp(board.Value, vector, rotation, false, true, 255);
                        // An invisible Seashark is the ridable vehicle and the board prop
                        // rides on it. Opacity 0 is also how the redeploy sweep recognises it
                        // later.
                        surfRoot = SpawnVehicle("seashark", vector, heading, 0, 74, 0, 74, 0, -1, "SURF3R");
                        surfRoot.Opacity = 0;
                        // Gives the hidden Seashark the MARQUIS audio game object in place of its
                        // own sound set.
                        Function.Call(Hash.FORCE_USE_AUDIO_GAME_OBJECT, surfRoot.Handle, "MARQUIS");
                        // The board is attached to the Seashark's bodyshell bone. The index is
                        // looked up by name on the spawned vehicle rather than fixed.
                        int index = Function.Call<int>(Hash.GET_ENTITY_BONE_INDEX_BY_NAME, surfRoot.Handle, "bodyshell");
                        // The Lifeguard board uses a different offset and rotation from the four
                        // ldn boards. The two conditions are complementary, so exactly one attach
                        // runs.
                        if (!surfLines.Contains("Lifeguard"))
                        {
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, pSurfboard.Handle, surfRoot.Handle, index, 0f, 0f, -0.01f, -97f, -106f, -102f, false, false, false, false, 2, true);
                        }
                        if (surfLines.Contains("Lifeguard"))
                        {
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, pSurfboard.Handle, surfRoot.Handle, index, 0f, 0f, 0.06f, 0f, 2f, 0f, false, false, false, false, 2, true);
                        }
                        // Each upgrade row spawns only when its bought line, such as Neon1B, is
                        // present and the board exists. The lights are created at fixed points
                        // near the workshop and then attached to the board at bone index 0. The
                        // spawn point therefore has no lasting effect, and all offsets are
                        // relative to the board.
                        if (surfLines.Contains("Neon1B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                // The two lights of a pair mirror each other along the board: z
                                // offsets of -0.78 and 0.78, with the second turned 180 degrees.
                                upgrade1a = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                upgrade1b = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade1a.Handle, pSurfboard.Handle, 0, 0.002f, -0.007f, -0.78f, -4.25f, 0f, 0f, false, false, false, false, 2, true);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade1b.Handle, pSurfboard.Handle, 0, 0f, 0.006f, 0.78f, 2.55f, 180f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon2B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                // Row 2 also uses glowsticks, but places them at x offsets of
                                // about +0.17 and -0.16 near the board's centre rather than at its
                                // ends.
                                upgrade2a = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                upgrade2b = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade2a.Handle, pSurfboard.Handle, 0, 0.168f, 0.026f, -0.038f, 0f, 0f, 0f, false, false, false, false, 2, true);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade2b.Handle, pSurfboard.Handle, 0, -0.163f, 0.025f, -0.04f, 0f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon3B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                // Row 3 is a single tube light, turned 180 degrees about z.
                                upgrade3 = SpawnProp("h4_prop_battle_lights_tube_l_b", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade3.Handle, pSurfboard.Handle, 0, 0f, 0f, 0.02f, 0.47f, 0f, 180f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon4B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                // The floor-lamp rows spawn at z -10.48 instead of 2.48 before
                                // being attached. Row 4 uses red lamps and row 5 blue lamps at the
                                // same two offsets, with z near +0.81 and -0.79.
                                upgrade4a = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                upgrade4b = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade4a.Handle, pSurfboard.Handle, 0, 0.001f, -0.022f, 0.809f, 96f, -1f, 0f, false, false, false, false, 2, true);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade4b.Handle, pSurfboard.Handle, 0, 0.003f, -0.0325f, -0.79f, 86f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon5B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                upgrade5a = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                upgrade5b = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade5a.Handle, pSurfboard.Handle, 0, 0.001f, -0.022f, 0.809f, 96f, -1f, 0f, false, false, false, false, 2, true);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade5b.Handle, pSurfboard.Handle, 0, 0.003f, -0.0325f, -0.79f, 86f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon6B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                // Rows 6 and 7 use red and blue lamps placed at x offsets of -0.16
                                // and 0.16, both pitched 90 degrees. Rows 4 and 5 instead sit near
                                // the board's two ends on z.
                                upgrade6a = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                upgrade6b = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade6a.Handle, pSurfboard.Handle, 0, -0.16f, -0.02f, -0.03f, 90f, 0f, 0f, false, false, false, false, 2, true);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade6b.Handle, pSurfboard.Handle, 0, 0.16f, -0.02f, -0.03f, 90f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon7B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                upgrade7a = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                upgrade7b = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade7a.Handle, pSurfboard.Handle, 0, -0.16f, -0.02f, -0.03f, 90f, 0f, 0f, false, false, false, false, 2, true);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade7b.Handle, pSurfboard.Handle, 0, 0.16f, -0.02f, -0.03f, 90f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (surfLines.Contains("Neon8B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                // Rows 8 and 9 use one lamp each, red and blue, at one centred
                                // offset.
                                upgrade8 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade8.Handle, pSurfboard.Handle, 0, 0.001f, 0.010f, -0.026f, 90f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }
                        if (!lit9sel && surfLines.Contains("Neon9B"))
                        {
                            if (pSurfboard != null && pSurfboard.Exists())
                            {
                                upgrade9 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                                Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, upgrade9.Handle, pSurfboard.Handle, 0, 0.001f, 0.010f, -0.026f, 90f, 0f, 0f, false, false, false, false, 2, true);
                            }
                        }

                        // A bought GPS line adds a blip on the Seashark rather than on the board
                        // prop. The blip stays on the map at any distance because IsShortRange is
                        // false.
                        if (surfLines.Contains("GPS"))
                        {
                            Blip blip = surfRoot.AddBlip();
                            blip.Sprite = (BlipSprite)548;
                            blip.Name = "Surfboard";
                            blip.Scale = 1.02f;
                            blip.IsShortRange = false;
                            // The colour is picked from the current player model. Any other model
                            // keeps the blip's default colour, since none of the three checks
                            // match.
                            if (Game.Player.Character.Model == PedHash.Michael)
                            {
                                blip.Color = (BlipColor)26; // Blue
                            }
                            if (Game.Player.Character.Model == PedHash.Franklin)
                            {
                                blip.Color = (BlipColor)69; // Green
                            }
                            if (Game.Player.Character.Model == PedHash.Trevor)
                            {
                                blip.Color = (BlipColor)44;  // Orange
                            }
                        }
                        break;
                    }
                }
            }
        }


        //boost anim
        if (Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.VehicleDuck))
        {
            // The duck control clears helpMsg. Nothing else in this method sets it.
            helpMsg = false;
        }
        // Pick-up runs only while the board and its Seashark both exist and the player is not
        // seated on the Seashark. This keeps it apart from the boost below, which uses the same
        // Context control but requires the player to be seated.
        if (pSurfboard != null && pSurfboard.Exists() && surfRoot != null && surfRoot.Exists() && !Function.Call<bool>(Hash.IS_PED_SITTING_IN_VEHICLE, Game.Player.Character, surfRoot))
        {
            // The player must be within 3.5 units of the Seashark. The deletes remove the board,
            // the vehicle, every upgrade light and the surfer ped. The fields are not cleared
            // afterwards, so later code relies on the Exists checks.
            if (Game.Player.Character.Position.DistanceTo(surfRoot.Position) < 3.5f && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Context))
            {
                // No null check is needed here because the enclosing condition has just shown the
                // board exists.
                pSurfboard.Delete();
                if (surfRoot != null && surfRoot.Exists())
                {
                    surfRoot.Delete();
                }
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

                if (surfer != null && surfer.Exists())
                {
                    surfer.Delete();
                }
            }
        }
        // Boost needs Context just pressed, the player seated on surfRoot, speed above 8, and
        // neither boosterActive nor boosterOnCooldown set. Setting boosterActive makes any repeat
        // press ignored. Nothing in this method clears that flag or the cooldown.
        if (Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Context) && surfRoot != null && surfRoot.Exists() && surfRoot.Speed > 8f && Function.Call<bool>(Hash.IS_PED_SITTING_IN_VEHICLE, Game.Player.Character, surfRoot) && !boosterActive && !boosterOnCooldown)
        {
            boosterActive = true;
            boostStartTime = Game.GameTime;

            // Raises the Seashark's top-speed modifier to 500 for the boost. Nothing in this
            // method lowers it again.
            Function.Call(Hash.MODIFY_VEHICLE_TOP_SPEED, surfRoot.Handle, 500f);

            // rng.Next(8) yields 0 to 7 inclusive, one value per case, so each of the eight
            // animations is equally likely. For example, 3 runs Anim4.
            int animNum = rng.Next(8);
            switch (animNum)
            {
                case 0:
                    Anim1();
                    break;
                case 1:
                    Anim2();
                    break;
                case 2:
                    Anim3();
                    break;
                case 3:
                    Anim4();
                    break;
                case 4:
                    Anim5();
                    break;
                case 5:
                    Anim6();
                    break;
                case 6:
                    Anim7();
                    break;
                case 7:
                    Anim8();
                    break;
            }
        }

        //Menu
        if (Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Context))
        {
            // The shop opens on Context within 5 units of the shop point, and only when no shop
            // menu flag is set, so pressing Context inside a menu does not restart it. The player
            // is hidden and moved to a fixed spot and heading before Cutscene1 runs, and csActive
            // then marks the board menu open.
            if (Game.Player.Character.Position.DistanceTo(new Vector3(-1260.52f, -1433.78f, 4.35f)) < 5f && !csActive && !msActive && !selActive && !neonActive && !perfActive && !extraActive)
            {
                // The player stays fully transparent while in the shop. Each exit path below sets
                // Opacity back to 255.
                Game.Player.Character.Opacity = 0;
                Game.Player.Character.Position = new Vector3(-1262.83f, -1435.30f, 3.45f);
                Game.Player.Character.Heading = 302.80f;
                Cutscene1();
                csActive = true;
            }
        }

        // FrontendCancel leaves the board menu. Script cameras are switched off and destroyed, the
        // player is shown again, the board cursor is cleared and the radar comes back. The
        // workshop area is then swept and its nine props spawned afresh.
        if (Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendCancel) && csActive)
        {
            // RENDER_SCRIPT_CAMS false returns rendering to the gameplay camera, and
            // DESTROY_ALL_CAMS removes every script camera. With either step missing, the view
            // could stay on a shop camera.
            Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
            Function.Call(Hash.DESTROY_ALL_CAMS, true);
            csActive = false;
            Game.Player.Character.Opacity = 255;
            // Clearing every opt flag leaves no board highlighted. The carousel then ignores input
            // until something sets a cursor flag again.
            opt1 = false;
            opt2 = false;
            opt3 = false;
            opt4 = false;
            opt5 = false;
            Function.Call(Hash.DISPLAY_RADAR, true);
            foreach (Prop prop in World.GetAllProps())
            {
                if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                {
                    prop.Delete();
                }
                if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                {
                    prop.Delete();
                }
            }

            // work1 to work9 are overwritten without deleting the old instances first. The sweep
            // just above is what removes those, so the two steps must stay together and in this
            // order.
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

        // FrontendPauseAlternate closes the board menu exactly as FrontendCancel does. The two
        // copies have to be changed together.
        if (Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendPauseAlternate) && csActive)
        {
            Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
            Function.Call(Hash.DESTROY_ALL_CAMS, true);
            csActive = false;
            Game.Player.Character.Opacity = 255;
            opt1 = false;
            opt2 = false;
            opt3 = false;
            opt4 = false;
            opt5 = false;
            Function.Call(Hash.DISPLAY_RADAR, true);
            foreach (Prop prop in World.GetAllProps())
            {
                if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                {
                    prop.Delete();
                }
                if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                {
                    prop.Delete();
                }
            }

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

        // While the board menu is closed, any key press removes preview boards left at the stand,
        // so previews never outlive the menu. The null and Exists checks cover fields that were
        // never set or are already deleted.
        if (!csActive)
        {
            if (board6 != null && board6.Exists())
            {
                board6.Delete();
            }
            if (board7 != null && board7.Exists())
            {
                board7.Delete();
            }
            if (board8 != null && board8.Exists())
            {
                board8.Delete();
            }
            if (board9 != null && board9.Exists())
            {
                board9.Delete();
            }
            if (board10 != null && board10.Exists())
            {
                board10.Delete();
            }
        }
        // Cancel in the upgrade selection closes the whole shop. Besides the board-menu teardown,
        // it resets the lit*sel flags with lit1sel left true, puts the selection cursor back on
        // the first row and deletes any preview boards. It then resets the clock and plays a
        // thanks line.
        if (selActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendCancel))
        {
            Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
            Function.Call(Hash.DESTROY_ALL_CAMS, true);
            selActive = false;
            lit1sel = true;
            lit2sel = false;
            lit3sel = false;
            lit4sel = false;
            lit5sel = false;
            lit6sel = false;
            lit7sel = false;
            lit8sel = false;
            lit9sel = false;
            Game.Player.Character.Opacity = 255;
            opt1 = false;
            opt2 = false;
            opt3 = false;
            opt4 = false;
            opt5 = false;
            mod1 = true;
            mod2 = false;
            mod3 = false;
            mod4 = false;
            Function.Call(Hash.DISPLAY_RADAR, true);
            foreach (Prop prop in World.GetAllProps())
            {
                if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                {
                    prop.Delete();
                }
                if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                {
                    prop.Delete();
                }
            }
            if (board6 != null && board6.Exists())
            {
                board6.Delete();
            }
            if (board7 != null && board7.Exists())
            {
                board7.Delete();
            }
            if (board8 != null && board8.Exists())
            {
                board8.Delete();
            }
            if (board9 != null && board9.Exists())
            {
                board9.Delete();
            }
            if (board10 != null && board10.Exists())
            {
                board10.Delete();
            }

            work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
            work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
            work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
            work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
            work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
            work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
            work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
            work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);

            // The clock goes back to hourB:minB, with seconds 12, undoing the 20:16 that the neon
            // and performance menus set.
            Function.Call(Hash.SET_CLOCK_TIME, hourB, minB, 12);
            // The speech line uses the voice that matches the current player model. For any other
            // model no line plays.
            if (Game.Player.Character.Model == PedHash.Michael)
            {
                Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
            }
            if (Game.Player.Character.Model == PedHash.Trevor)
            {
                Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
            }
            if (Game.Player.Character.Model == PedHash.Franklin)
            {
                Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
            }
        }
        // FrontendPauseAlternate runs the same close path as the cancel block above. Keep the two
        // in step.
        if (selActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendPauseAlternate))
        {
            Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
            Function.Call(Hash.DESTROY_ALL_CAMS, true);
            selActive = false;
            lit1sel = true;
            lit2sel = false;
            lit3sel = false;
            lit4sel = false;
            lit5sel = false;
            lit6sel = false;
            lit7sel = false;
            lit8sel = false;
            lit9sel = false;
            Game.Player.Character.Opacity = 255;
            opt1 = false;
            opt2 = false;
            opt3 = false;
            opt4 = false;
            opt5 = false;
            mod1 = true;
            mod2 = false;
            mod3 = false;
            mod4 = false;
            Function.Call(Hash.DISPLAY_RADAR, true);
            foreach (Prop prop in World.GetAllProps())
            {
                if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                {
                    prop.Delete();
                }
                if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                {
                    prop.Delete();
                }
            }
            if (board6 != null && board6.Exists())
            {
                board6.Delete();
            }
            if (board7 != null && board7.Exists())
            {
                board7.Delete();
            }
            if (board8 != null && board8.Exists())
            {
                board8.Delete();
            }
            if (board9 != null && board9.Exists())
            {
                board9.Delete();
            }
            if (board10 != null && board10.Exists())
            {
                board10.Delete();
            }

            work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
            work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
            work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
            work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
            work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
            work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
            work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
            work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);

            Function.Call(Hash.SET_CLOCK_TIME, hourB, minB, 12);
            if (Game.Player.Character.Model == PedHash.Michael)
            {
                Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
            }
            if (Game.Player.Character.Model == PedHash.Trevor)
            {
                Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
            }
            if (Game.Player.Character.Model == PedHash.Franklin)
            {
                Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
            }
        }

        // Backing out of the neon menu returns to the upgrade selection with its first row
        // highlighted, resets the neon cursor to row 1 and deletes all preview lights. This block
        // sits after the selection-close blocks, so the same press reopens the selection without
        // also closing it. Moved earlier, one press would leave the shop entirely.
        if (neonActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendPauseAlternate))
        {
            // Once selActive is set, the selection block further down runs on this same press. It
            // reacts only to Down, Up and Accept, so the back-out press itself changes nothing
            // there.
            selActive = true;
            mod1 = true;
            lit1 = true;
            lit2 = false;
            lit3 = false;
            lit4 = false;
            lit5 = false;
            lit6 = false;
            lit7 = false;
            lit8 = false;
            lit9 = false;
            neonActive = false;
            if (lamp1 != null && lamp1.Exists())
            {
                lamp1.Delete();
            }
            if (lamp2 != null && lamp2.Exists())
            {
                lamp2.Delete();
            }
            if (lamp3 != null && lamp3.Exists())
            {
                lamp3.Delete();
            }
            if (lamp4 != null && lamp4.Exists())
            {
                lamp4.Delete();
            }
            if (neon1 != null && neon1.Exists())
            {
                neon1.Delete();
            }
            if (neon2 != null && neon2.Exists())
            {
                neon2.Delete();
            }
            if (neon3 != null && neon3.Exists())
            {
                neon3.Delete();
            }
        }
        if (neonActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendCancel))
        {
            selActive = true;
            mod1 = true;
            lit1 = true;
            lit2 = false;
            lit3 = false;
            lit4 = false;
            lit5 = false;
            lit6 = false;
            lit7 = false;
            lit8 = false;
            lit9 = false;
            neonActive = false;
            if (lamp1 != null && lamp1.Exists())
            {
                lamp1.Delete();
            }
            if (lamp2 != null && lamp2.Exists())
            {
                lamp2.Delete();
            }
            if (lamp3 != null && lamp3.Exists())
            {
                lamp3.Delete();
            }
            if (lamp4 != null && lamp4.Exists())
            {
                lamp4.Delete();
            }
            if (neon1 != null && neon1.Exists())
            {
                neon1.Delete();
            }
            if (neon2 != null && neon2.Exists())
            {
                neon2.Delete();
            }
            if (neon3 != null && neon3.Exists())
            {
                neon3.Delete();
            }
        }
        // Leaving the performance menu returns to the selection with its second row highlighted
        // and puts the speed cursor back on the first level.
        if (perfActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendPauseAlternate))
        {
            selActive = true;
            mod2 = true;
            speed1 = true;
            speed2 = false;
            speed3 = false;
            speed4 = false;
            perfActive = false;
        }
        if (perfActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendCancel))
        {
            selActive = true;
            mod2 = true;
            speed1 = true;
            speed2 = false;
            speed3 = false;
            speed4 = false;
            perfActive = false;
        }
        // Leaving the extras menu returns to the selection on its third row with the extras cursor
        // on the first item.
        if (extraActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendPauseAlternate))
        {
            selActive = true;
            mod3 = true;
            extra1 = true;
            extra2 = false;
            extra3 = false;
            extraActive = false;
        }
        if (extraActive && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendCancel))
        {
            selActive = true;
            mod3 = true;
            extra1 = true;
            extra2 = false;
            extra3 = false;
            extraActive = false;
        }
        // opt1 to opt5 are a one-hot cursor over Coral, Shark_Gill, Sunset_Ray, Sea_Drifter and
        // Lifeguard. Down steps forward and Up steps back. The else-if chain moves at most one
        // step per press, and Down at opt5 or Up at opt1 matches nothing. For example, opt2 plus
        // Down deletes board7, spawns board8 with prop_surf_board_ldn_03 and leaves opt3 set.
        if (csActive)
        {
            if (opt1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                opt1 = false;
                opt2 = true;
                board6.Delete();
                board7 = SpawnProp("prop_surf_board_ldn_01", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }
            else if (opt2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                opt2 = false;
                opt3 = true;
                board7.Delete();
                board8 = SpawnProp("prop_surf_board_ldn_03", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }
            else if (opt3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                opt3 = false;
                opt4 = true;
                board8.Delete();
                board9 = SpawnProp("prop_surf_board_ldn_04", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }
            else if (opt4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                // The Lifeguard preview has its own position and a pitched rotation. The four ldn
                // previews share one placement.
                opt4 = false;
                opt5 = true;
                board9.Delete();
                board10 = SpawnProp("prop_beach_lg_surf", new Vector3(-1260.65f, -1434.80f, 5.12f), new Vector3(90f, -94.98f, 0f), false, true, 255);
            }
            else if (opt5 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                opt5 = false;
                opt4 = true;
                board10.Delete();
                board9 = SpawnProp("prop_surf_board_ldn_04", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }
            else if (opt4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                opt4 = false;
                opt3 = true;
                board9.Delete();
                board8 = SpawnProp("prop_surf_board_ldn_03", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }
            else if (opt3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                opt3 = false;
                opt2 = true;
                board8.Delete();
                board7 = SpawnProp("prop_surf_board_ldn_01", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }
            else if (opt2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                opt2 = false;
                opt1 = true;
                board7.Delete();
                board6 = SpawnProp("prop_surf_board_ldn_02", new Vector3(-1260.54f, -1434.76f, 4.66f), new Vector3(0f, 0f, -90.93f), false, true, 255);
            }


        }

        // An extra is bought only when the extras menu was open before this press, not when this
        // press opens it.
        bool extrasOpen = extraActive;
        if (selActive)
        {
            // mod1 to mod4 form the selection cursor over neon, performance, extras and leave. It
            // follows the same one-step else-if pattern as the board carousel, with no wrap at
            // either end.
            if (mod1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                mod1 = false;
                mod2 = true;
            }
            else if (mod2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                mod2 = false;
                mod3 = true;
            }
            else if (mod3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                mod3 = false;
                mod4 = true;
            }
            else if (mod4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                mod4 = false;
                mod3 = true;
            }
            else if (mod3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                mod3 = false;
                mod2 = true;
            }
            else if (mod2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                mod2 = false;
                mod1 = true;
            }
            string[] surfLines = File.ReadAllLines("scripts\\Surf_Data.ini");
            // Accept opens the highlighted row's sub-menu by setting that menu's flag and clearing
            // selActive. Clearing the other mod flags first keeps the later, separate accept
            // checks from firing on this same press. The back-out paths set the row's flag again.
            if (mod1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                mod4 = false;
                mod3 = false;
                mod2 = false;
                // neonActive is set on the same press that is still "just pressed", so the neon
                // block below runs straight away. See that block for why this press buys nothing.
                neonActive = true;
                selActive = false;
                // The evening clock shows the lights. Minute 16 is also what the neon row 1
                // purchase guard checks.
                Function.Call(Hash.SET_CLOCK_TIME, 20, 16, 45);
                // Opening the neon menu spawns the two glowsticks that preview row 1. The cursor
                // steps below swap the preview props to match each row.
                neon1 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                neon2 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            // Performance opens with the same evening clock. Minute 16 also blocks the speed level
            // 1 purchase on this press.
            if (mod2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                mod4 = false;
                mod3 = false;
                mod2 = false;
                perfActive = true;
                selActive = false;
                Function.Call(Hash.SET_CLOCK_TIME, 20, 16, 45);
            }

            // Extras leaves the clock alone. The extrasOpen snapshot taken before this block is
            // what keeps this press from buying.
            if (mod3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                mod4 = false;
                mod3 = false;
                mod2 = false;
                extraActive = true;
                selActive = false;
            }
            // The leave row runs the full shop teardown, the same as cancel in the selection. All
            // copies of that teardown must change together.
            if (mod4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
                Function.Call(Hash.DESTROY_ALL_CAMS, true);
                selActive = false;
                lit1sel = true;
                lit2sel = false;
                lit3sel = false;
                lit4sel = false;
                lit5sel = false;
                lit6sel = false;
                lit7sel = false;
                lit8sel = false;
                lit9sel = false;
                Game.Player.Character.Opacity = 255;
                opt1 = false;
                opt2 = false;
                opt3 = false;
                opt4 = false;
                opt5 = false;
                mod1 = true;
                mod2 = false;
                mod3 = false;
                mod4 = false;
                Function.Call(Hash.DISPLAY_RADAR, true);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);
                if (board6 != null && board6.Exists())
                {
                    board6.Delete();
                }
                if (board7 != null && board7.Exists())
                {
                    board7.Delete();
                }
                if (board8 != null && board8.Exists())
                {
                    board8.Delete();
                }
                if (board9 != null && board9.Exists())
                {
                    board9.Delete();
                }
                if (board10 != null && board10.Exists())
                {
                    board10.Delete();
                }

                // The clock reset comes after the props are respawned and the previews deleted,
                // and it restores hourB and minB, which the sub-menus replaced with 20:16.
                Function.Call(Hash.SET_CLOCK_TIME, hourB, minB, 12);
                if (Game.Player.Character.Model == PedHash.Michael)
                {
                    Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
                }
                if (Game.Player.Character.Model == PedHash.Trevor)
                {
                    Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
                }
                if (Game.Player.Character.Model == PedHash.Franklin)
                {
                    Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
                }
            }
        }
        //Colors

        int clockMinutes = Function.Call<int>(Hash.GET_CLOCK_MINUTES);

        // This block runs after the selection block, so on the press that opens the neon menu it
        // already sees neonActive true with Accept still just pressed. Row 1's purchase requires
        // clockMinutes != 16, and clockMinutes is read after the opening press sets the clock to
        // 20:16, so that press cannot also buy row 1. Any other row needs the cursor moved first,
        // which takes another press.
        if (neonActive)
        {
            String[] surfLines = File.ReadAllLines("scripts\\Surf_Data.ini");
            // Buy and refund branches hang off the same else-if chain as cursor movement, so each
            // press does at most one of them. The preview props follow the deploy lights: rows 1
            // and 2 use glowsticks, row 3 the tube, rows 4 and 6 a red pair, rows 5 and 7 a blue
            // pair, row 8 one red lamp and row 9 one blue lamp.
            if (lit1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit1 = false;
                lit2 = true;
            }
            else if (lit2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit2 = false;
                lit3 = true;
                if (neon1 != null && neon1.Exists())
                {
                    neon1.Delete();
                }
                if (neon2 != null && neon2.Exists())
                {
                    neon2.Delete();
                }
                // The glowsticks are deleted with checks because they may already be gone. The
                // tube then becomes the row 3 preview.
                neon3 = SpawnProp("h4_prop_battle_lights_tube_l_b", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit3 = false;
                lit4 = true;
                if (neon3 != null && neon3.Exists())
                {
                    neon3.Delete();
                }
                // Row 4 previews with lamp1 and lamp2. Rows 4 to 7 alternate between this red pair
                // and the blue pair in lamp3 and lamp4.
                lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp2 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit4 = false;
                lit5 = true;
                lamp1.Delete();
                lamp2.Delete();
                lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp4 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit5 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit5 = false;
                lit6 = true;
                lamp3.Delete();
                lamp4.Delete();
                lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp2 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit6 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit6 = false;
                lit7 = true;
                lamp1.Delete();
                lamp2.Delete();
                lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp4 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit7 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                // From row 7 down, only one lamp is used. Leaving rows 6 and 7 downward deletes
                // both lamps of the pair, so lamp2 and lamp4 stay unused on rows 8 and 9.
                lit7 = false;
                lit8 = true;
                lamp3.Delete();
                lamp4.Delete();
                lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit8 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                lit8 = false;
                lit9 = true;
                lamp1.Delete();
                lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit9 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                lit9 = false;
                lit8 = true;
                lamp3.Delete();
                lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit8 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                lit8 = false;
                lit7 = true;
                lamp1.Delete();
                lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp4 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit7 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                lit7 = false;
                lit6 = true;
                lamp3.Delete();
                lamp4.Delete();
                lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp2 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit6 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                lit6 = false;
                lit5 = true;
                lamp1.Delete();
                lamp2.Delete();
                lamp3 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp4 = SpawnProp("h4_prop_battle_lights_floorblue", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
            }
            else if (lit5 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                lit5 = false;
                lit4 = true;
                lamp1 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp2 = SpawnProp("h4_prop_battle_lights_floorred", new Vector3(-1247.88f, -1431.83f, -10.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp3.Delete();
                lamp4.Delete();
            }
            else if (lit4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                // Stepping back to row 3 recreates the tube and removes the red pair that row 4
                // showed.
                lit4 = false;
                lit3 = true;
                neon3 = SpawnProp("h4_prop_battle_lights_tube_l_b", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                lamp1.Delete();
                lamp2.Delete();
            }
            else if (lit3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                // Stepping back to row 2 recreates the glowstick pair and deletes the tube.
                lit3 = false;
                lit2 = true;
                neon1 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                neon2 = SpawnProp("ba_prop_battle_glowstick_01", new Vector3(-1247.88f, -1431.83f, 2.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                if (neon3 != null && neon3.Exists())
                {
                    neon3.Delete();
                }
            }
            else if (lit2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                // Moving up from row 2 to row 1 changes no props, because both rows preview the
                // same glowsticks.
                lit2 = false;
                lit1 = true;
            }


            //Payment Status
            else if (clockMinutes != 16 && lit1 && !lit1sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                // The data file is read by fixed position: line 1 is the board, lines 2 to 10 are
                // neon rows 1 to 9, 11 is speed, 12 and 13 are extras, 14 is the intro flag and 15
                // is the third extra. The file must have at least 16 lines or these writes throw
                // IndexOutOfRangeException. A "B" suffix marks a bought item, and the deploy code
                // looks for exactly these strings.
                surfLines[2] = "Neon1B";
                // The whole array goes back to disk, so every other line keeps its current value.
                // The purchase shows on the board the next time it is deployed, since deploy
                // rereads the file.
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 850;
            }
            else if (lit2 && !lit2sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                // Row n writes its bought name at index n+1; for example, row 7 writes Neon7B at
                // index 8. Prices for rows 1 to 9 are 850, 875, 570, 450, 475, 450, 475, 240 and
                // 265. The matching refunds return the same amounts.
                surfLines[3] = "Neon2B";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 875;
            }
            else if (lit3 && !lit3sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                surfLines[4] = "Neon3B";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 570;
            }
            else if (lit4 && !lit4sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                // Neon rows 4 and 5 share one fitting, so buying one writes the other back to its
                // unbought name. The deploy code would otherwise attach both sets to the same
                // mounting points.
                surfLines[5] = "Neon4B";
                surfLines[6] = "Neon5";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 450;
            }
            else if (lit5 && !lit5sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                surfLines[6] = "Neon5B";
                surfLines[5] = "Neon4";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 475;
            }
            else if (lit6 && !lit6sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                // Rows 6 and 7 are exclusive in the same way; both attach at the same offsets.
                surfLines[7] = "Neon6B";
                surfLines[8] = "Neon7";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 450;
            }
            else if (lit7 && !lit7sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                surfLines[8] = "Neon7B";
                surfLines[7] = "Neon6";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 475;
            }
            else if (lit8 && !lit8sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                // Rows 8 and 9 are exclusive; both attach at the same single offset.
                surfLines[9] = "Neon8B";
                surfLines[10] = "Neon9";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 240;
            }
            else if (lit9 && !lit9sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                surfLines[10] = "Neon9B";
                surfLines[9] = "Neon8";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money -= 265;
            }

            else if (lit1 && lit1sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                // Enter returns a row whose lit*sel flag is set: it writes the unbought name back
                // and adds the price again. Buying uses Accept and refunding uses Enter, and all
                // refund branches come after the buy branches in the chain, so one press cannot do
                // both.
                surfLines[2] = "Neon1";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 850;
            }
            else if (lit2 && lit2sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[3] = "Neon2";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 875;
            }
            else if (lit3 && lit3sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[4] = "Neon3";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 570;
            }
            else if (lit4 && lit4sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[5] = "Neon4";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 450;
            }
            else if (lit5 && lit5sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[6] = "Neon5";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 475;
            }
            else if (lit6 && lit6sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[7] = "Neon6";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 450;
            }
            else if (lit7 && lit7sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[8] = "Neon7";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 475;
            }
            else if (lit8 && lit8sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[9] = "Neon8";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 240;
            }
            else if (lit9 && lit9sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Enter))
            {
                surfLines[10] = "Neon9";
                File.WriteAllLines("scripts\\Surf_Data.ini", surfLines);
                Game.Player.Money += 265;
            }
        }

        // Speed is a single line at index 11. A new board sets it to plain Speed, and each level
        // purchase overwrites it with Speed1 to Speed4. Each purchase sets its own speed*sel flag
        // and clears the other three, so the level already held cannot be bought again. Prices are
        // 950, 1800, 2950 and 4150. Level 1 carries the same clockMinutes guard as neon row 1,
        // because the opening press sets minute 16.
        if (perfActive)
        {
            String[] perfLines = File.ReadAllLines("scripts\\Surf_Data.ini");
            // The speed cursor moves one step per press, with no wrap. Purchases below are
            // separate ifs that check Accept, so a Down or Up press never buys.
            if (speed1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                speed1 = false;
                speed2 = true;
            }
            else if (speed2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                speed2 = false;
                speed3 = true;
            }
            else if (speed3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                speed3 = false;
                speed4 = true;
            }
            else if (speed4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                speed4 = false;
                speed3 = true;
            }
            else if (speed3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                speed3 = false;
                speed2 = true;
            }
            else if (speed2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                speed2 = false;
                speed1 = true;
            }

            //Payment Status
            if (clockMinutes != 16 && speed1 && !speed1sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                perfLines[11] = "Speed1";
                File.WriteAllLines("scripts\\Surf_Data.ini", perfLines);
                speed1sel = true;
                speed2sel = false;
                speed3sel = false;
                speed4sel = false;
                Game.Player.Money -= 950;
            }
            else if (speed2 && !speed2sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                perfLines[11] = "Speed2";
                File.WriteAllLines("scripts\\Surf_Data.ini", perfLines);
                speed2sel = true;
                speed1sel = false;
                speed3sel = false;
                speed4sel = false;
                Game.Player.Money -= 1800;
            }
            else if (speed3 && !speed3sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                perfLines[11] = "Speed3";
                File.WriteAllLines("scripts\\Surf_Data.ini", perfLines);
                speed3sel = true;
                speed2sel = false;
                speed1sel = false;
                speed4sel = false;
                Game.Player.Money -= 2950;
            }
            else if (speed4 && !speed4sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                perfLines[11] = "Speed4";
                File.WriteAllLines("scripts\\Surf_Data.ini", perfLines);
                speed4sel = true;
                speed2sel = false;
                speed3sel = false;
                speed1sel = false;
                Game.Player.Money -= 4150;
            }
        }

        // Only one of extra1, extra2 and extra3 is true at a time, so at most one of the three
        // separate purchase ifs fires per press. The extras use index 12 for Insurance, 13 for GPS
        // and 15 for Radio, leaving index 14 for the SurfIntro flag.
        if (extrasOpen)
        {
            String[] extraLines = File.ReadAllLines("scripts\\Surf_Data.ini");
            // The extras cursor moves one step per press over three items, with no wrap.
            if (extra1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                extra1 = false;
                extra2 = true;
            }
            else if (extra2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendDown))
            {
                extra2 = false;
                extra3 = true;
            }
            else if (extra3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                extra3 = false;
                extra2 = true;
            }
            else if (extra2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendUp))
            {
                extra2 = false;
                extra1 = true;
            }
            // GPS costs 100 and is the exact line that deploy checks for before adding the
            // Seashark's map blip.
            if (extra2 && !extra2sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                extraLines[13] = "GPS";
                File.WriteAllLines("scripts\\Surf_Data.ini", extraLines);
                Game.Player.Money -= 100;
            }
            if (extra1 && !extra1sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                extraLines[12] = "Insurance";
                File.WriteAllLines("scripts\\Surf_Data.ini", extraLines);
            }
            if (extra3 && !extra3sel && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept))
            {
                // Radio costs 220 and goes to index 15, skipping index 14.
                extraLines[15] = "Radio";
                File.WriteAllLines("scripts\\Surf_Data.ini", extraLines);
                Game.Player.Money -= 220;
            }

        }

        // The file is reread on each press so that earlier writes are seen. A board name absent
        // from the file takes the purchase branch; a present name takes the reselect branch. Board
        // names are written only to index 1 here, so a present name is the board already saved.
        if (csActive)
        {
            //Purchase Check and Type Setting
            String[] menuLines = File.ReadAllLines("scripts\\Surf_Data.ini");
            // Buying sets index 1 to the board and resets indices 2 to 13 and 15 to unbought
            // names, so upgrades saved for the old board are not carried over. For example, a file
            // holding Neon3B and GPS becomes Neon3 and Extra2 after buying Shark_Gill.
            if (opt1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && !menuLines.Contains("Coral"))
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "SELECT", "HUD_FRONTEND_DEFAULT_SOUNDSET");
                opt1sel = true;
                menuLines[1] = "Coral";
                menuLines[2] = "Neon1";
                menuLines[3] = "Neon2";
                menuLines[4] = "Neon3";
                menuLines[5] = "Neon4";
                menuLines[6] = "Neon5";
                menuLines[7] = "Neon6";
                menuLines[8] = "Neon7";
                menuLines[9] = "Neon8";
                menuLines[10] = "Neon9";
                menuLines[11] = "Speed";
                menuLines[12] = "Extra1";
                menuLines[13] = "Extra2";
                menuLines[15] = "Extra3";
                // This first write saves the reset before Cutscene2. The second write, after index
                // 14 is set, reuses the same array, so it keeps the reset lines and adds the
                // SurfIntro flag.
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);

                Cutscene2();
                //Intro bypass
                menuLines[14] = "SurfIntro";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                // Board prices are Coral 400, Shark_Gill 650, Sunset_Ray 1250, Sea_Drifter 1475
                // and Lifeguard 2000. Each is taken after the file writes.
                Game.Player.Money -= 400;
            }
            else if (opt2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && !menuLines.Contains("Shark_Gill"))
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "SELECT", "HUD_FRONTEND_DEFAULT_SOUNDSET");
                opt2sel = true;
                menuLines[1] = "Shark_Gill";
                menuLines[2] = "Neon1";
                menuLines[3] = "Neon2";
                menuLines[4] = "Neon3";
                menuLines[5] = "Neon4";
                menuLines[6] = "Neon5";
                menuLines[7] = "Neon6";
                menuLines[8] = "Neon7";
                menuLines[9] = "Neon8";
                menuLines[10] = "Neon9";
                menuLines[11] = "Speed";
                menuLines[12] = "Extra1";
                menuLines[13] = "Extra2";
                menuLines[15] = "Extra3";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);
                Cutscene2();
                //Intro bypass
                menuLines[14] = "SurfIntro";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                // Shark_Gill follows the same write, respawn, Cutscene2 and flag order as Coral,
                // at 650.
                Game.Player.Money -= 650;
            }
            else if (opt3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && !menuLines.Contains("Sunset_Ray"))
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "SELECT", "HUD_FRONTEND_DEFAULT_SOUNDSET");
                opt3sel = true;
                menuLines[1] = "Sunset_Ray";
                menuLines[2] = "Neon1";
                menuLines[3] = "Neon2";
                menuLines[4] = "Neon3";
                menuLines[5] = "Neon4";
                menuLines[6] = "Neon5";
                menuLines[7] = "Neon6";
                menuLines[8] = "Neon7";
                menuLines[9] = "Neon8";
                menuLines[10] = "Neon9";
                menuLines[11] = "Speed";
                menuLines[12] = "Extra1";
                menuLines[13] = "Extra2";
                menuLines[15] = "Extra3";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);
                Cutscene2();
                //Intro bypass
                menuLines[14] = "SurfIntro";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                // Sunset_Ray follows the same order, at 1250.
                Game.Player.Money -= 1250;
            }
            else if (opt4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && !menuLines.Contains("Sea_Drifter"))
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "SELECT", "HUD_FRONTEND_DEFAULT_SOUNDSET");
                opt4sel = true;
                menuLines[1] = "Sea_Drifter";
                menuLines[2] = "Neon1";
                menuLines[3] = "Neon2";
                menuLines[4] = "Neon3";
                menuLines[5] = "Neon4";
                menuLines[6] = "Neon5";
                menuLines[7] = "Neon6";
                menuLines[8] = "Neon7";
                menuLines[9] = "Neon8";
                menuLines[10] = "Neon9";
                menuLines[11] = "Speed";
                menuLines[12] = "Extra1";
                menuLines[13] = "Extra2";
                menuLines[15] = "Extra3";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);
                Cutscene2();
                //Intro bypass
                menuLines[14] = "SurfIntro";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                // Sea_Drifter follows the same order, at 1475.
                Game.Player.Money -= 1475;
            }
            else if (opt5 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && !menuLines.Contains("Lifeguard"))
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "SELECT", "HUD_FRONTEND_DEFAULT_SOUNDSET");
                opt5sel = true;
                menuLines[1] = "Lifeguard";
                menuLines[2] = "Neon1";
                menuLines[3] = "Neon2";
                menuLines[4] = "Neon3";
                menuLines[5] = "Neon4";
                menuLines[6] = "Neon5";
                menuLines[7] = "Neon6";
                menuLines[8] = "Neon7";
                menuLines[9] = "Neon8";
                menuLines[10] = "Neon9";
                menuLines[11] = "Speed";
                menuLines[12] = "Extra1";
                menuLines[13] = "Extra2";
                menuLines[15] = "Extra3";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);

                // Lifeguard charges before writing and, instead of playing Cutscene2, closes the
                // shop straight away. It clears flags and cameras, deletes surfboard and the two
                // neon preview sticks, runs the board-menu teardown with the sweep and respawn,
                // then resets the clock and plays the thanks line.
                Game.Player.Money -= 2000;
                //Intro bypass
                menuLines[14] = "SurfIntro";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
                Function.Call(Hash.DESTROY_ALL_CAMS, true);
                selActive = false;
                lit1sel = false;
                lit2sel = false;
                lit3sel = false;
                lit4sel = false;
                lit5sel = false;
                lit6sel = false;
                lit7sel = false;
                lit8sel = false;
                lit9sel = false;
                Game.Player.Character.Opacity = 255;
                opt1 = false;
                opt2 = false;
                opt3 = false;
                opt4 = false;
                opt5 = false;
                if (surfboard != null && surfboard.Exists())
                {
                    surfboard.Delete();
                }
                if (neon1 != null && neon1.Exists())
                {
                    neon1.Delete();
                }
                if (neon2 != null && neon2.Exists())
                {
                    neon2.Delete();
                }
                Function.Call(Hash.DISPLAY_RADAR, true);

                Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
                Function.Call(Hash.DESTROY_ALL_CAMS, true);
                csActive = false;
                Game.Player.Character.Opacity = 255;
                opt1 = false;
                opt2 = false;
                opt3 = false;
                opt4 = false;
                opt5 = false;
                Function.Call(Hash.DISPLAY_RADAR, true);
                foreach (Prop prop in World.GetAllProps())
                {
                    if (prop.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7f)
                    {
                        prop.Delete();
                    }
                    if (prop.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5f && prop.Health < 200)
                    {
                        prop.Delete();
                    }
                }

                work1 = SpawnProp("prop_venice_board_03", new Vector3(-1249.36f, -1430.55f, 3.37f), new Vector3(-90f, -57.80f, 0.00f), false, true, 255);
                work2 = SpawnProp("xm3_prop_xm3_bench_03b", new Vector3(-1247.93f, -1430.68f, 3.32f), new Vector3(0f, 0f, -54.15f), false, true, 255);
                work3 = SpawnProp("prop_paints_can01", new Vector3(-1247.88f, -1431.83f, 3.48f), new Vector3(0f, 0f, -69.38f), false, true, 255);
                work4 = SpawnProp("prop_paints_can04", new Vector3(-1247.98f, -1432.51f, 3.43f), new Vector3(0f, 0f, -81.33f), false, true, 255);
                work5 = SpawnProp("prop_paints_can07", new Vector3(-1247.64f, -1432.27f, 3.61f), new Vector3(0f, 0f, -78.04f), false, true, 255);
                work6 = SpawnProp("prop_paints_can03", new Vector3(-1247.57f, -1432.65f, 3.48f), new Vector3(0f, 0f, -84.8f), false, true, 255);
                work7 = SpawnProp("prop_paints_can05", new Vector3(-1247.75f, -1433.00f, 3.6f), new Vector3(0f, 0f, -90.95f), false, true, 255);
                work8 = SpawnProp("prop_paints_can06", new Vector3(-1248.34f, -1433.37f, 3.57f), new Vector3(0f, 0f, -99.61f), false, true, 255);
                work9 = SpawnProp("prop_venice_board_02", new Vector3(-1258.73f, -1440.30f, 4.38f), new Vector3(-29.12f, -12.64f, -123.79f), true, false, 255, 180);


                // As in the other full exits, the clock goes back to hourB:minB only after the
                // workshop props are rebuilt.
                Function.Call(Hash.SET_CLOCK_TIME, hourB, minB, 12);
                if (Game.Player.Character.Model == PedHash.Michael)
                {
                    Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
                }
                if (Game.Player.Character.Model == PedHash.Trevor)
                {
                    Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
                }
                if (Game.Player.Character.Model == PedHash.Franklin)
                {
                    Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, Game.Player.Character.Handle, "GENERIC_THANKS", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0);
                }
            }

            //Resender CS
            else if (opt1 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && menuLines.Contains("Coral"))
            {
                // Reselecting the saved board charges nothing and leaves the upgrade lines
                // untouched. It rewrites index 1 and replays Cutscene2.
                opt1sel = true;
                menuLines[1] = "Coral";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                Cutscene2();
            }
            else if (opt2 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && menuLines.Contains("Shark_Gill"))
            {
                opt2sel = true;
                menuLines[1] = "Shark_Gill";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                Cutscene2();
            }
            else if (opt3 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && menuLines.Contains("Sunset_Ray"))
            {
                opt3sel = true;
                menuLines[1] = "Sunset_Ray";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                Cutscene2();
            }
            else if (opt4 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && menuLines.Contains("Sea_Drifter"))
            {
                opt4sel = true;
                menuLines[1] = "Sea_Drifter";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
                Cutscene2();
            }
            else if (opt5 && Function.Call<bool>(Hash.IS_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.FrontendEndscreenAccept) && menuLines.Contains("Lifeguard"))
            {
                // A Lifeguard reselect only rewrites index 1; no cutscene plays and the menu stays
                // open.
                opt5sel = true;
                menuLines[1] = "Lifeguard";
                File.WriteAllLines("scripts\\Surf_Data.ini", menuLines);
            }
        }
    }
}
