/*
 * Spawns vehicles and props by loading their model, creating the entity, styling it and marking it
 * persistent, and keeps red map blips for the peds in enemyGroup. TrackEnemyGroup gives each
 * living, unblipped ped a blip at alpha 0 and stores its start time in fadingBlips. BlipAlpha then
 * raises each fading blip's alpha on every call until its fade ends. Dead or deleted peds lose
 * their blip and are dropped from both enemyBlips and enemyGroup.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public partial class SurfingMod : Script
{
    private Vehicle SpawnVehicle(string modelName, Vector3 position, float heading, int col1type, int col1, int prl, int col2type, int col2, int livery, string license = "FMP")
        {
        Model model = new Model(modelName);

        // Returns null when the model is unknown, so callers must check the result before using
        // it.
        if (!model.IsInCdImage || !model.IsValid)
            return null;

        model.Request(500);

        // Yields one frame per pass and keeps waiting for as long as loading takes, even past the
        // 500 ms request.
        while (!model.IsLoaded)
            Script.Wait(0);

        Vehicle vehicle = World.CreateVehicle(model, position, heading);

        if (vehicle == null || !vehicle.Exists())
            return null;

        // Set Primary color
        Function.Call(Hash.SET_VEHICLE_MOD_COLOR_1, vehicle, col1type, col1, prl);
        Function.Call(Hash.SET_VEHICLE_MOD_COLOR_2, vehicle, col2type, col2);
        // Mod kit 0 is set before SET_VEHICLE_MOD, since mods apply through a kit; mod type 48
        // takes the livery index.
        Function.Call(Hash.SET_VEHICLE_MOD_KIT, vehicle, 0);
        Function.Call(Hash.SET_VEHICLE_MOD, vehicle, 48, livery, false);
        Function.Call(Hash.SET_VEHICLE_NUMBER_PLATE_TEXT, vehicle, license);

        vehicle.IsPersistent = true;

        vehicle.Heading = heading;

        // Frees the loaded model, while IsPersistent keeps the spawned vehicle in the world.
        model.MarkAsNoLongerNeeded();

        return vehicle;
    }

    private Prop SpawnProp(string modelName, Vector3 position, Vector3 rotation, bool isNetwork = false, bool isDynamic = true, int alpha = 255, int maxHealth = 1000)
    {
        Model model = new Model(modelName);

        if (!model.IsInCdImage || !model.IsValid)
            return null;

        model.Request(500);

        while (!model.IsLoaded)
            Script.Wait(0);

        Prop prop = World.CreateProp(model, position, isDynamic, false);

        if (prop == null || !prop.Exists())
            return null;

        // Places the prop at the exact coordinates with no offset.
        Function.Call(Hash.SET_ENTITY_COORDS_NO_OFFSET, prop.Handle, position.X, position.Y, position.Z, false, false, false);

        prop.Rotation = rotation;
        prop.IsPersistent = true;
        // Dynamic props stay movable, and static ones are frozen in place.
        prop.IsPositionFrozen = !isDynamic;
        prop.Opacity = alpha;
        prop.Health = maxHealth;

        model.MarkAsNoLongerNeeded();

        return prop;
    }

    private void TrackEnemyGroup()
    {
        // Add new blips for each ped if not already blipped
        foreach (var ped in enemyGroup)
        {
            if (ped.Exists() && !enemyBlips.ContainsKey(ped))
            {
                Blip blip = ped.AddBlip();
                blip.Sprite = BlipSprite.Standard;
                blip.Color = BlipColor.Red;
                blip.Name = "Enemy";
                blip.Scale = 0.6f;
                blip.Alpha = 0; // faded in by BlipAlpha

                enemyBlips[ped] = blip;
                // Game time at creation is the reference point for the fade in BlipAlpha.
                fadingBlips[blip] = Game.GameTime;
            }
        }

        // Remove blips for dead or deleted peds
        List<Ped> removeList = new List<Ped>();

        // Dead peds are gathered into removeList first, because removing from enemyBlips while
        // enumerating it would throw.
        foreach (var kv in enemyBlips)
        {
            Ped ped = kv.Key;
            Blip blip = kv.Value;

            if (!ped.Exists() || ped.IsDead)
            {
                if (blip.Exists())
                    blip.Delete();
                removeList.Add(ped);
            }
        }

        // Clean up dictionaries
        foreach (var ped in removeList)
        {
            enemyBlips.Remove(ped);
            // Dropping the ped from enemyGroup as well stops the next pass from adding a new blip
            // for it.
            enemyGroup.Remove(ped);
        }
    }

    private void BlipAlpha() // fade in for pedblips
    {
        var finishedBlips = new List<Blip>();

        // First fade (700ms)
        foreach (var kv in fadingBlips)
        {
            Blip blip = kv.Key;
            int startTime = kv.Value;

            // For example, 350 ms into the 700 ms fade gives t = 0.5 and alpha 127.
            int elapsed = Game.GameTime - startTime;
            int fadeDuration = 700;

            if (elapsed >= fadeDuration)
            {
                blip.Alpha = 255;
                finishedBlips.Add(blip);
            }
            else
            {
                float t = elapsed / (float)fadeDuration;
                blip.Alpha = (int)(t * 255);
            }
        }

        // Second fade (200ms)
        foreach (var kv in fadingBlips2)
        {
            Blip blip = kv.Key;
            int startTime = kv.Value;

            int elapsed = Game.GameTime - startTime;
            // Blips in fadingBlips2 fade faster: 100 ms in gives t = 0.5 and alpha 127.
            int fadeDuration = 200;

            if (elapsed >= fadeDuration)
            {
                blip.Alpha = 255;
                finishedBlips.Add(blip);
            }
            else
            {
                float t = elapsed / (float)fadeDuration;
                blip.Alpha = (int)(t * 255);
            }
        }

        // Remove finished blips from BOTH dictionaries
        foreach (var blip in finishedBlips)
        {
            // Finished blips are removed only after both loops end, since the dictionaries can't
            // change during enumeration.
            fadingBlips.Remove(blip);
        }

        foreach (var blip in finishedBlips)
        {
            fadingBlips2.Remove(blip);
        }
    }
}
