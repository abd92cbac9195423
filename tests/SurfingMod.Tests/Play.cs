using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using Xunit;

// The world is static and the script uses the working folder, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a game as the host does: a new world, a game folder holding a fresh copy of the shipped
/// data file under the name the script opens, then the script and its first frame.
/// </summary>
static class Play
{
    public const string Save = "scripts\\Surf_Data.ini";
    public static readonly Vector3 Counter = new Vector3(-1260.52f, -1433.78f, 4.35f);
    public static readonly Vector3 Sea = new Vector3(-1400f, -1500f, 0f);
    static readonly string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "Surf_Data.ini");

    public static void NewGame(params (int line, string text)[] changes)
    {
        string folder = Path.Combine(Path.GetTempPath(), "surfing-mod-tests");
        Directory.CreateDirectory(Path.Combine(folder, "scripts"));
        Directory.SetCurrentDirectory(folder);
        string[] lines = File.ReadAllLines(shipped);
        foreach (var change in changes)
        {
            lines[change.line] = change.text;
        }
        File.WriteAllLines(Save, lines);
        Engine.Reset();
    }

    public static SurfingMod Load()
    {
        SurfingMod script = new SurfingMod();
        Engine.Frame();
        return script;
    }

    public static SurfingMod Start(params (int line, string text)[] changes)
    {
        NewGame(changes);
        return Load();
    }

    public static string[] Lines => File.ReadAllLines(Save);
    public static int Money => Game.Player.Money;

    public static void Press(params GTA.Control[] controls)
    {
        foreach (GTA.Control control in controls)
        {
            Engine.Press(control);
        }
    }

    public static Prop[] Props(string model) => World.GetAllProps().Where(p => p.Model == new Model(model)).ToArray();
}
