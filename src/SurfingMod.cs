/*
 * Declares the per-script state of a Script subclass: game entities (vehicles, props, peds,
 * blips), on/off flags, and colour and bar-geometry values. The constructor wires the key and tick
 * handlers, sets the tick interval and calls Cleanup once, so later ticks and key presses work on
 * these shared fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

public partial class SurfingMod : Script {
    Vehicle surfRoot;
    Prop lamp1, lamp2, lamp3, lamp4;
    Ped surfer;
    bool surfSpawn;
    bool surfLod;
    int cutscene2 = -1, cutscene1 = -1;
    Blip storeBlip;
    Ped vendor;
    Ped michael, clone;
    bool storeBlipCreated;
    bool introDone;
    Vehicle surf1, surf2, surf3, surf4, surf5, surf6, surf7, surf8, surf9, surf10,
            surf11, surf12, surf13, surf14, surf15;
    /// <summary>
    /// Links each tracked vehicle to its map blip, so one lookup finds the blip to change or
    /// remove.
    /// </summary>
    Dictionary<Vehicle, Blip> vehicleBlips = new Dictionary<Vehicle, Blip>();
    Prop board1, board2, board3, board4, board5, board6, board7, board8, board9,
          board10, board11, board12, board13, board14, board15, neon1;
    bool lit1sel, lit2sel, lit3sel, lit4sel, lit5sel, lit6sel, lit7sel, lit8sel, lit9sel;
    Prop upgrade1a, upgrade1b, upgrade2a, upgrade2b, upgrade3, upgrade4a, upgrade4b,
        upgrade5a, upgrade5b, upgrade6a, upgrade6b, upgrade7a, upgrade7b, upgrade8, upgrade8a, upgrade9, neon2;
    bool lit7;
    bool lit8, lit9;
    Prop neon4;
    bool extraActive, extra2, perfActive, speed2, speed3, speed4, lit2, lit3, lit4, lit5, lit6;
    Prop neon3;
    /// <summary>
    /// In the lit, speed and extra flag groups, only lit1, speed1 and extra1 start true; every
    /// other flag in those groups starts false.
    /// </summary>
    bool neonActive, lit1 = true, msActive, selActive;
    Prop work1, surfboard;
    bool mod1, mod2, mod3, mod4;
    Prop work2, work3, work4, work5, work6, work7, work8, work9;
    bool csActive;
    bool opt1, opt2, opt3, opt4, opt5;
    bool opt1sel, opt2sel, opt3sel, opt4sel, opt5sel;
    bool helpMsg;
    int hourB, minB;
    bool speed1sel, speed2sel, speed3sel, speed4sel;
    bool speed1 = true;
    bool extra1sel, extra2sel;
    bool trickActive;
    Prop pSurfboard;
    bool boosterActive;
    int boostStartTime; // Time when booster was activated
    bool boosterOnCooldown; // Flag to check if booster is on cooldown
    int cooldownStartTime;
    bool set1, set2, set3, set4, extra3, extra3sel;
    bool extra1 = true;

    // Store enemy blips and their draw status
    private Dictionary<Ped, Blip> enemyBlips = new Dictionary<Ped, Blip>();
    private Dictionary<Blip, int> fadingBlips = new Dictionary<Blip, int>();
    private Random rng = new Random();

    List<Ped> enemyGroup = new List<Ped>();
    List<Ped> enemyGroup1 = new List<Ped>();
    List<Ped> noBlip = new List<Ped>();
    Dictionary<Blip, int> fadingBlips2 = new Dictionary<Blip, int>();

    /// <summary>
    /// An RGB triple, with each channel in the 0 to 255 range.
    /// </summary>
    int r = 30, g = 121, b = 212;
    float barStartX = 0.019f, barStartWidth = 0.002f;
    float barEndX = 0.087f, barEndWidth = 0.140f;
    float currentBarWidth;
    int splineCam;
    int splineCam2;

    public SurfingMod() {
        KeyDown += OnKeyDown;
        // OnKeyDown is what writes the data file while a menu is open, so the menus read it again
        // after each press.
        KeyDown += (sender, e) => shopLines = null;
        Tick += OnTick;
        // Script.Interval is in milliseconds, so OnTick is asked to run about every 2 ms.
        Interval = 2;

        // Runs once at construction, after the handlers are attached.
        Cleanup();
    }
}
