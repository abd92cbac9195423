// Stand-in of the ScriptHookVDotNet scripting API, not the real one: the natives the script names,
// each doing its work on the stand-in world. A native with no case below is ignored.
using System;
using System.Globalization;
using System.Linq;
using GTA.Math;
using GTA.UI;

namespace GTA.Native
{
    /// <summary>
    /// Members take the default values 0, 1, 2 and on, not the native hashes that ScriptHookVDotNet
    /// gives them.
    /// </summary>
    public enum Hash : ulong
    {
        ADD_CAM_SPLINE_NODE, ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, ATTACH_ENTITY_TO_ENTITY,
        BEGIN_TEXT_COMMAND_DISPLAY_HELP, BEGIN_TEXT_COMMAND_PRINT, BEGIN_TEXT_COMMAND_THEFEED_POST,
        CLEAR_PED_PROP, CREATE_CAM, CREATE_PED, DESTROY_ALL_CAMS, DISPLAY_RADAR, DRAW_RECT,
        END_TEXT_COMMAND_DISPLAY_HELP, END_TEXT_COMMAND_PRINT, END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT,
        FORCE_USE_AUDIO_GAME_OBJECT, GET_CLOCK_HOURS, GET_CLOCK_MINUTES, GET_ENTITY_BONE_INDEX_BY_NAME,
        GET_HASH_KEY, GET_PED_DRAWABLE_VARIATION, GET_PED_PALETTE_VARIATION, GET_PED_PROP_INDEX,
        GET_PED_PROP_TEXTURE_INDEX, GET_PED_TEXTURE_VARIATION, GIVE_WEAPON_TO_PED, HAS_ANIM_DICT_LOADED,
        IS_CONTROL_JUST_PRESSED, IS_ENTITY_IN_WATER, IS_PED_SITTING_IN_VEHICLE, MODIFY_VEHICLE_TOP_SPEED,
        PLAY_PED_AMBIENT_SPEECH_NATIVE, PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, PLAY_SOUND_FRONTEND,
        POINT_CAM_AT_COORD, RENDER_SCRIPT_CAMS, REQUEST_ANIM_DICT, SET_CAM_ACTIVE, SET_CAM_FOV,
        SET_CAM_SPLINE_PHASE, SET_CLOCK_TIME, SET_ENTITY_COORDS_NO_OFFSET, SET_PED_ACCURACY,
        SET_PED_COMBAT_MOVEMENT, SET_PED_COMPONENT_VARIATION, SET_PED_FIRING_PATTERN, SET_PED_PROP_INDEX,
        SET_PED_RELATIONSHIP_GROUP_HASH, SET_PED_SUFFERS_CRITICAL_HITS, SET_VEHICLE_MOD,
        SET_VEHICLE_MOD_COLOR_1, SET_VEHICLE_MOD_COLOR_2, SET_VEHICLE_MOD_KIT, SET_VEHICLE_NUMBER_PLATE_TEXT,
        SET_VEHICLE_RADIO_ENABLED, SHAKE_CAM, TASK_PLAY_ANIM,
    }

    public static class Function
    {
        public static void Call(Hash hash, params object[] arguments)
        {
            Invoke(hash, arguments);
        }

        public static T Call<T>(Hash hash, params object[] arguments)
        {
            // A result of another type, or the null from a native with no case, gives default(T),
            // where the game returns the native's own value.
            return Invoke(hash, arguments) is T result ? result : default(T);
        }

        static Entity Resolve(object argument) => argument as Entity ?? (argument is int handle ? World.Entities.FirstOrDefault(e => e.Handle == handle) : null);
        static int Int(object argument) => Convert.ToInt32(argument, CultureInfo.InvariantCulture);
        static float Float(object argument) => Convert.ToSingle(argument, CultureInfo.InvariantCulture);

        static object Invoke(Hash hash, object[] a)
        {
            Entity entity = a.Length > 0 ? Resolve(a[0]) : null;
            Ped ped = entity as Ped;
            Vehicle vehicle = entity as Vehicle;
            switch (hash)
            {
                case Hash.IS_CONTROL_JUST_PRESSED:
                    // The control group in a[0] is ignored, and a control counts only in the one
                    // frame that Engine.Press runs.
                    return Engine.JustPressed.HasValue && (int)Engine.JustPressed.Value == Int(a[1]);
                case Hash.IS_ENTITY_IN_WATER:
                    // Water here is any height at or below zero, not the game's own water test.
                    return entity != null && entity.Position.Z <= 0f;
                case Hash.IS_PED_SITTING_IN_VEHICLE:
                    return ped != null && ped.CurrentVehicle != null && ped.CurrentVehicle == Resolve(a[1]) && ped.CurrentVehicle.Exists();
                case Hash.SET_CLOCK_TIME:
                    Engine.ClockMs = ((Int(a[0]) * 60L + Int(a[1])) * 60 + Int(a[2])) * 1000;
                    Engine.Say("clock set " + Engine.Clock);
                    return null;
                case Hash.GET_CLOCK_HOURS:
                    return (int)(Engine.ClockMs / 3600000 % 24);
                case Hash.GET_CLOCK_MINUTES:
                    return (int)(Engine.ClockMs / 60000 % 60);
                case Hash.ATTACH_ENTITY_TO_ENTITY:
                    Entity parent = Resolve(a[1]);
                    if (entity != null && parent != null)
                    {
                        entity.AttachedTo = parent;
                        // Only the offset is kept; the bone index and the rotation, which the game
                        // applies, are ignored.
                        entity.AttachOffset = new Vector3(Float(a[3]), Float(a[4]), Float(a[5]));
                        Engine.Say($"attach {entity} to {parent}");
                    }
                    return null;
                case Hash.SET_ENTITY_COORDS_NO_OFFSET:
                    if (entity != null)
                    {
                        entity.Position = new Vector3(Float(a[1]), Float(a[2]), Float(a[3]));
                    }
                    return null;
                case Hash.CREATE_PED:
                    // The ped type and the network flags are ignored, and every ped starts with
                    // health 200.
                    return World.Add(new Ped(new Model(Int(a[1])), new Vector3(Float(a[2]), Float(a[3]), Float(a[4])), 200) { Heading = Float(a[5]) });
                case Hash.GET_PED_DRAWABLE_VARIATION:
                    return ped?.Drawable[Int(a[1])] ?? 0;
                case Hash.GET_PED_TEXTURE_VARIATION:
                    return ped?.Texture[Int(a[1])] ?? 0;
                case Hash.GET_PED_PALETTE_VARIATION:
                    return ped?.Palette[Int(a[1])] ?? 0;
                case Hash.SET_PED_COMPONENT_VARIATION:
                    if (ped != null)
                    {
                        ped.Drawable[Int(a[1])] = Int(a[2]);
                        ped.Texture[Int(a[1])] = Int(a[3]);
                        ped.Palette[Int(a[1])] = Int(a[4]);
                    }
                    return null;
                case Hash.GET_PED_PROP_INDEX:
                    return ped?.PropIndex[Int(a[1])] ?? -1;
                case Hash.GET_PED_PROP_TEXTURE_INDEX:
                    return ped?.PropTexture[Int(a[1])] ?? -1;
                case Hash.SET_PED_PROP_INDEX:
                case Hash.CLEAR_PED_PROP:
                    if (ped != null)
                    {
                        bool set = hash == Hash.SET_PED_PROP_INDEX;
                        ped.PropIndex[Int(a[1])] = set ? Int(a[2]) : -1;
                        ped.PropTexture[Int(a[1])] = set ? Int(a[3]) : 0;
                    }
                    return null;
                case Hash.REQUEST_ANIM_DICT:
                    // Dictionaries count as loaded at once, where the game streams them in over
                    // later frames.
                    Engine.AnimDicts.Add((string)a[0]);
                    return null;
                case Hash.HAS_ANIM_DICT_LOADED:
                    return Engine.AnimDicts.Contains((string)a[0]);
                case Hash.TASK_PLAY_ANIM:
                    if (ped != null)
                    {
                        ped.Anim = a[1] + "/" + a[2];
                        Engine.Say($"anim {ped} {ped.Anim}");
                    }
                    return null;
                case Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE:
                case Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE:
                    if (ped != null)
                    {
                        ped.Speech = (string)a[1];
                        Engine.Say($"speech {ped} {a[1]} ({a[2]})");
                    }
                    return null;
                case Hash.CREATE_CAM:
                    Engine.Cameras.Add(++Engine.LastHandle);
                    return Engine.LastHandle;
                case Hash.DESTROY_ALL_CAMS:
                    Engine.Cameras.Clear();
                    return null;
                case Hash.RENDER_SCRIPT_CAMS:
                    if (Engine.ScriptCamsRendering != (bool)a[0])
                    {
                        Engine.ScriptCamsRendering = (bool)a[0];
                        Engine.Say((bool)a[0] ? "camera on" : "camera off");
                    }
                    return null;
                case Hash.DISPLAY_RADAR:
                    if (Engine.RadarShown != (bool)a[0])
                    {
                        Engine.RadarShown = (bool)a[0];
                        Engine.Say((bool)a[0] ? "radar on" : "radar off");
                    }
                    return null;
                case Hash.MODIFY_VEHICLE_TOP_SPEED:
                    if (vehicle != null)
                    {
                        vehicle.TopSpeedModifier = Float(a[1]);
                        Engine.Say($"top speed {vehicle} {vehicle.TopSpeedModifier:0}");
                    }
                    return null;
                case Hash.SET_VEHICLE_RADIO_ENABLED:
                    if (vehicle != null)
                    {
                        vehicle.RadioEnabled = (bool)a[1];
                        Engine.Say($"radio {vehicle} {(vehicle.RadioEnabled ? "on" : "off")}");
                    }
                    return null;
                case Hash.SET_VEHICLE_NUMBER_PLATE_TEXT:
                    if (vehicle != null)
                    {
                        vehicle.PlateText = (string)a[1];
                    }
                    return null;
                case Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP:
                case Hash.BEGIN_TEXT_COMMAND_PRINT:
                case Hash.BEGIN_TEXT_COMMAND_THEFEED_POST:
                    Screen.BeginText();
                    return null;
                case Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME:
                    Screen.AddText((string)a[0]);
                    return null;
                case Hash.END_TEXT_COMMAND_DISPLAY_HELP:
                    Screen.ShowHelp();
                    return null;
                case Hash.END_TEXT_COMMAND_PRINT:
                    Screen.ShowSubtitle();
                    return null;
                case Hash.END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT:
                    return Screen.Post((string)a[4], (string)a[5]);
                case Hash.DRAW_RECT:
                    Screen.DrawRect(new DrawnRect { X = Float(a[0]), Y = Float(a[1]), Width = Float(a[2]), Height = Float(a[3]), R = Int(a[4]), G = Int(a[5]), B = Int(a[6]), A = Int(a[7]) });
                    return null;
                case Hash.GET_HASH_KEY:
                    return Model.NameHash((string)a[0]);
            }
            // Vehicle mods, mod colours, weapons, sounds, cam splines, FOV, shake and ped combat
            // settings therefore take no effect here, unlike in the game.
            return null;
        }
    }
}
