/*
 * Holds the pose, on-screen text, outfit, ped-spawning and teardown helpers for the SurfingMod
 * script. Each Anim method attaches the surfer ped to surfRoot at a fixed offset and rotation,
 * then blocks the script until the missfam5_yoga dictionary is loaded, then plays a looping pose;
 * some of them also pick a voice line by the player's character model. ShowSubtitle,
 * ShowLongFeedMessage and ShowHelpTxt all pass their message through ToSlicedStrings, so each text
 * component stays within a byte limit. The surfer and surfRoot fields are read by every Anim
 * method without a null check, so both must exist before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public partial class SurfingMod : Script
{

    // Anim Function

    private void Anim3()
    {
        // Places the surfer at offset (-0.09, -0.65, 1.01) with a yaw of 97 degrees. Anim5 and
        // Anim7 reuse this placement with b4_pose, while Anim4, Anim6 and Anim8 use (-0.03, -0.03,
        // 1.03) with a yaw of 103 degrees and a3_pose.
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.09f, -0.65f, 1.01f, 0.0f, -1.0f, 97.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");
        // Wait(0) yields one frame per check. The loop has no timeout, so the script stays here
        // until the dictionary reports loaded.
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        // Blend-in is 1.0 and blend-out is -8.0. The duration of 800000000 ms, about 9.3 days,
        // keeps the pose held, and flag 1 makes it loop.
        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "b4_pose", 1.0F, -8.0F, 800000000, 1, 1, false, false, false);
        // The model can match at most one of these three checks, so at most one line is spoken. It
        // is spoken by the surfer ped in the player character's voice, and any other player model
        // gets no speech.
        if (Game.Player.Character.Model == PedHash.Michael) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "RACE_WIN_OUT_OF_BREATH", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Trevor) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "RACE_WIN_OUT_OF_BREATH", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Franklin) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "RACE_WIN_OUT_OF_BREATH", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
    }

    private void Anim4()
    {
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.03f, -0.03f, 1.03f, 0.0f, 0.0f, 103.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "a3_pose", 1.0F, -8.0F, 800000000, 1, 1, false, false, false);
        if (Game.Player.Character.Model == PedHash.Michael) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "RACE_WIN_OUT_OF_BREATH", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Trevor) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "RACE_WIN_OUT_OF_BREATH", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Franklin) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "RACE_WIN_OUT_OF_BREATH", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
    }

    private void Anim5()
    {
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.09f, -0.65f, 1.01f, 0.0f, -1.0f, 97.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "b4_pose", 1.0F, -8.0F, 800000000, 1, 1, false, false, false);
        // This differs from Anim3 only in its speech: Michael and Franklin get
        // ROLLERCOASTER_CHAT_EXCITED, and Trevor gets GENERIC_OUT_OF_MY_WAY.
        if (Game.Player.Character.Model == PedHash.Michael) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "ROLLERCOASTER_CHAT_EXCITED", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Trevor) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "GENERIC_OUT_OF_MY_WAY", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Franklin) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "ROLLERCOASTER_CHAT_EXCITED", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
    }

    private void Anim6()
    {
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.03f, -0.03f, 1.03f, 0.0f, 0.0f, 103.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");
        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "a3_pose", 1.0F, -8.0F, 800000000, 1, 1, false, false, false);
        if (Game.Player.Character.Model == PedHash.Michael) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "ROLLERCOASTER_CHAT_EXCITED", "MICHAEL_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Trevor) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "GENERIC_OUT_OF_MY_WAY", "TREVOR_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
        if (Game.Player.Character.Model == PedHash.Franklin) { Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, surfer.Handle, "ROLLERCOASTER_CHAT_EXCITED", "FRANKLIN_NORMAL", "SPEECH_PARAMS_FORCE_NORMAL", 0); }
    }

    private void Anim7()
    {
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.09f, -0.65f, 1.01f, 0.0f, -1.0f, 97.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");

        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        // Anim7 and Anim8 play the same poses as Anim3 and Anim4, but with no speech.
        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "b4_pose", 1.0F, -8.0F, 800000000, 1, 1, false, false, false);
    }

    private void Anim8()
    {
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.03f, -0.03f, 1.03f, 0.0f, 0.0f, 103.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");

        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "a3_pose", 1.0F, -8.0F, 800000000, 1, 1, false, false, false);
    }

    private void AnimEx()
    {
        // AnimEx uses its own placement, (-0.03, 0.34, 1.02) with a yaw of 10 degrees. It also
        // uses a faster blend-in of 3.0 for c5_pose.
        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, surfer.Handle, surfRoot.Handle, 0, -0.03F, 0.34F, 1.02F, 0.0f, 0.0f, 10.0f, false, false, false, false, 2, true);
        Function.Call(Hash.REQUEST_ANIM_DICT, "missfam5_yoga");

        while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "missfam5_yoga"))
        {
            Wait(0);
        }

        Function.Call(Hash.TASK_PLAY_ANIM, surfer, "missfam5_yoga", "c5_pose", 3.0F, -8.0F, 800000000, 1, 1, false, false, false);
    }


    // Helper Functions

    public static string[] ToSlicedStrings(string input, int maxByteLengthPerString = 99)
    {
        // A negative limit throws before any work is done. A limit of zero is handled in the next
        // check.
        if (maxByteLengthPerString < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(maxByteLengthPerString));
        }

        // Null or empty input, or a zero limit, gives an empty array, so the text helpers then add
        // no components.
        if (String.IsNullOrEmpty(input) || maxByteLengthPerString == 0)
        {
            return Array.Empty<string>();
        }

        var enc = System.Text.Encoding.UTF8;
        var strList = new List<string>();

        int startIndex = 0;
        // Grows the current slice one char at a time and re-encodes it on each step. When the
        // slice passes the byte limit, everything but its last char is emitted, and that char
        // starts the next slice. For example, "héllo" with a limit of 3 gives "hé" (3 bytes), then
        // "hél" (4 bytes) splits, so the result is ["hé", "llo"].
        for (int length = 1; length <= input.Length; ++length)
        {
            string substr = input.Substring(startIndex, length - startIndex);
            if (enc.GetByteCount(substr) > maxByteLengthPerString)
            {
                strList.Add(input.Substring(startIndex, length - startIndex - 1));
                startIndex = length - 1;
            }
        }

        // startIndex never exceeds input.Length - 1, so the final partial slice is always flushed
        // here.
        if (startIndex < input.Length)
        {
            strList.Add(input.Substring(startIndex));
        }

        return strList.ToArray();
    }

    public void ShowSubtitle(string message)
    {
        // Uses the default limit of 99 UTF-8 bytes per slice.
        var slicedStrings = ToSlicedStrings(message);

        // The slices are added as player-name substring components under the CELL_EMAIL_BCON
        // label, in order. This begin call must be matched by the END call below.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_PRINT, "CELL_EMAIL_BCON");

        foreach (string slice in slicedStrings)
        {
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, slice);
        }

        // Shows the subtitle for 100000 ms, which is 100 seconds.
        Function.Call(Hash.END_TEXT_COMMAND_PRINT, 100000, true);
    }

    private void CloneOutfit(Ped source, Ped target)
    {
        // Does nothing if either ped is null or no longer exists.
        if (source == null || !source.Exists() || target == null || !target.Exists())
            return;

        // Copies component slots 0 to 11: drawable, texture and palette for each.
        for (int i = 0; i < 12; i++)
        {
            int drawable = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, source.Handle, i);
            int texture = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, source.Handle, i);
            int palette = Function.Call<int>(Hash.GET_PED_PALETTE_VARIATION, source.Handle, i);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, target.Handle, i, drawable, texture, palette);
        }
        // Copies prop slots 0 to 7.
        for (int p = 0; p < 8; p++)
        {
            int propId = Function.Call<int>(Hash.GET_PED_PROP_INDEX, source.Handle, p);
            // -1 means the source has no prop in this slot, so the target's prop is cleared rather
            // than left as it was.
            if (propId == -1)
            {
                Function.Call(Hash.CLEAR_PED_PROP, target.Handle, p);
            }
            else
            {
                int texture = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, source.Handle, p);
                Function.Call(Hash.SET_PED_PROP_INDEX, target.Handle, p, propId, texture, true);
            }
        }

    }

    private void Cleanup()
    {
        // Turns off script-camera rendering before all script cameras are destroyed.
        Function.Call(Hash.RENDER_SCRIPT_CAMS, false, false, 0, true, false, 0);
        Function.Call(Hash.DESTROY_ALL_CAMS, true);

        foreach (var b in World.GetAllBlips())
        {
            // A blip is deleted only when both sprite 356 and the name "Surfing Store" match.
            if (b.Sprite == (BlipSprite)356 && b.Name == "Surfing Store") { b.Delete(); }
        }
        foreach (var p in World.GetAllPeds())
        {
            // Deletes any ped within 5 m of this fixed point.
            if (p.Position.DistanceTo(new Vector3(-1260.52f, -1433.78f, 4.35f)) < 5) { p.Delete(); }

            // Any other ped within 5 m of the player is deleted as well.
            if (p.Position.DistanceTo(Game.Player.Character.Position) < 5 && p != Game.Player.Character) { p.Delete(); }
        }
        foreach (var p in World.GetAllProps())
        {
            // Props within 7 m of the first point are always deleted. Near the second point, only
            // props within 5 m with health below 200 are deleted.
            if (p.Position.DistanceTo(new Vector3(-1249.52f, -1431.98f, 4.35f)) < 7) { p.Delete(); }
            if (p.Position.DistanceTo(new Vector3(-1258.73f, -1440.30f, 4.38f)) < 5 && p.Health < 200) { p.Delete(); }
        }
        foreach (var v in World.GetAllVehicles())
        {
            // Seasharks with zero opacity count as this mod's hidden vehicles; props and peds other
            // than the player within 5 m of each one are deleted first, while its position can
            // still be read.
            if (v.Model == VehicleHash.Seashark && v.Opacity == 0)
            {
                foreach (var p in World.GetAllProps())
                {
                    if (p.Position.DistanceTo(v.Position) < 5) { p.Delete(); }
                }
                foreach (var p in World.GetAllPeds())
                {
                    if (p.Position.DistanceTo(v.Position) < 5 && p != Game.Player.Character) { p.Delete(); }
                }
                // The Seashark is deleted last, after its neighbours have been found from its
                // position.
                v.Delete();
            }
        }
        // 255 makes the player fully opaque again.
        Game.Player.Character.Opacity = 255;
    }

    public void ShowLongFeedMessage(string message, string title, string sender)
    {
        // Slices the message the same way as ShowSubtitle, at 99 bytes per component.
        var slicedStrings = ToSlicedStrings(message);

        Function.Call(Hash.BEGIN_TEXT_COMMAND_THEFEED_POST, "CELL_EMAIL_BCON");

        foreach (string slice in slicedStrings)
        {
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, slice);
        }

        // CHAR_BOATSITE serves as both the texture dictionary and the texture name. The title and
        // sender are passed through unchanged, and the returned int is discarded.
        Function.Call<int>(Hash.END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT, "CHAR_BOATSITE", "CHAR_BOATSITE", true, 2, title, sender);
    }

    public void ShowHelpTxt(string message)
    {
        // Builds the help text in the same begin, add-slices, end pattern as the subtitle.
        var slicedStrings = ToSlicedStrings(message);

        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "CELL_EMAIL_BCON");

        foreach (string slice in slicedStrings)
        {
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, slice);
        }

        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, true, -1);
    }

    /// <summary>
    /// The default weapon is cast with unchecked because WeaponHash values are unsigned and may not
    /// fit an int. Combat movement defaults to 1, accuracy to 0 and the firing pattern to full
    /// auto.
    /// </summary>
    private Ped SpawnPed(string modelName, Vector3 position, float heading,
        List<Ped> groupToTrack = null,
        int maxHealth = 100,
        bool bulletProofHead = false,
        int weapon = unchecked((int)WeaponHash.CombatPistol),
        int combatMovement = 1,
        string relationshipGroup = null,
        int accuracy = 0,
        string fireRate = "FIRING_PATTERN_FULL_AUTO")
    {
        Model model = new Model(modelName);
        // Returns null before any request if the model is not in the game files or is not valid.
        if (!model.IsInCdImage || !model.IsValid) return null;
        // Requests the model with a 500 ms timeout, but the loop below waits frame by frame with
        // no limit until it loads.
        model.Request(500);
        while (!model.IsLoaded) Wait(0);

        // The two false flags create the ped as a non-networked, non-mission-script-host entity.
        Ped ped = Function.Call<Ped>(Hash.CREATE_PED, 0, model.Hash, position.X, position.Y, position.Z, heading, false, false);

        // Creation can fail, so null is returned here and nothing is added to groupToTrack.
        if (ped == null || !ped.Exists()) return null;

        // MaxHealth is set before Health so the ped starts at the full custom value.
        ped.MaxHealth = maxHealth;
        ped.Health = maxHealth;
        // With critical hits off, headshots do not get their extra damage.
        if (bulletProofHead) Function.Call(Hash.SET_PED_SUFFERS_CRITICAL_HITS, ped, false);

        Function.Call(Hash.GIVE_WEAPON_TO_PED, ped, weapon, false, true);

        Function.Call(Hash.SET_PED_COMBAT_MOVEMENT, ped, combatMovement);

        Function.Call((Hash)0xC8A9481A01E63C28, ped, 0);

        Function.Call(Hash.SET_PED_ACCURACY, ped, accuracy);

        // The firing pattern is looked up by name through GET_HASH_KEY.
        Function.Call(Hash.SET_PED_FIRING_PATTERN, ped, Function.Call<int>(Hash.GET_HASH_KEY, fireRate));

        // A relationship group is set only when a non-empty name is given; otherwise the ped keeps
        // its default group.
        if (!string.IsNullOrEmpty(relationshipGroup))
        {
            int relGroupHash = Function.Call<int>(Hash.GET_HASH_KEY, relationshipGroup);
            Function.Call(Hash.SET_PED_RELATIONSHIP_GROUP_HASH, ped, relGroupHash);
        }

        // The model is released once the ped exists, since the ped no longer needs the request
        // held.
        model.MarkAsNoLongerNeeded();

        // The ped is added to the caller's list only after it has been fully set up.
        if (groupToTrack != null)
        {
            groupToTrack.Add(ped);
        }

        return ped;
    }
}
