// Stand-in of the game that loads the script, not the real one: it prepares the game folder,
// builds the world, creates the script and plays the game's part from commands read one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.UI;

static class Program
{
    const string Usage = "commands: press <Control>, wait <ms>, goto <x> <y> <z>, enter, leave, speed <m/s>, model <Michael|Franklin|Trevor>, wreck, state";

    static void Main()
    {
        // The game folder is the output folder. The save file there lasts from run to run; the
        // script opens it by the name "scripts\Surf_Data.ini", which on Mono is one file name.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        if (!File.Exists("scripts\\Surf_Data.ini"))
        {
            File.Copy(Path.Combine("scripts", "Surf_Data.ini"), "scripts\\Surf_Data.ini");
        }
        Engine.Log += Console.WriteLine;
        new SurfingMod();
        Engine.Frame();

        string line;
        // Unlike the game, whose frames run on their own, time passes here only through commands:
        // every command but state advances one frame or more, and wait 0 advances none.
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(Usage);
            }
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "press":
                Engine.Press((GTA.Control)Enum.Parse(typeof(GTA.Control), words[1], true));
                break;
            case "wait":
                Engine.Run(int.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "goto":
                Engine.Goto(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
                break;
            case "enter":
                if (!Engine.Enter())
                {
                    Console.WriteLine("no vehicle within 5 m");
                }
                break;
            case "leave":
                Engine.Leave();
                break;
            case "speed":
                Engine.SetSpeed(Number(words[1]));
                break;
            case "model":
                Engine.SetModel((PedHash)Enum.Parse(typeof(PedHash), words[1], true));
                break;
            case "wreck":
                Engine.Wreck();
                break;
            case "state":
                State();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    static void State()
    {
        Ped player = Game.Player.Character;
        Console.WriteLine($"money {Game.Player.Money}, clock {Engine.Clock}, game time {Game.GameTime} ms");
        Console.WriteLine($"player {player.Model} at {player.Position}, opacity {player.Opacity}" + (player.CurrentVehicle != null ? $", on #{player.CurrentVehicle.Handle}" : ""));
        foreach (Entity entity in World.GetAllProps().Cast<Entity>().Concat(World.GetAllPeds()).Concat(World.GetAllVehicles()).Where(e => e != player))
        {
            string more = entity.Opacity != 255 ? $", opacity {entity.Opacity}" : "";
            more += entity.Parent != null ? $", attached to #{entity.Parent.Handle}" : "";
            more += entity is Vehicle vehicle ? $", speed {vehicle.Speed:0.#}, top speed {vehicle.TopSpeedModifier:0}, radio {(vehicle.RadioEnabled ? "on" : "off")}" + (vehicle.IsDead ? ", wrecked" : "") : "";
            more += entity is Ped ped && ped.Anim != null ? $", anim {ped.Anim}" : "";
            Console.WriteLine($"  {entity} at {entity.Position}{more}");
        }
        foreach (Blip blip in World.GetAllBlips())
        {
            Console.WriteLine($"  blip #{blip.Handle} sprite {(int)blip.Sprite} '{blip.Name}' colour {(int)blip.Color} at {blip.Position}");
        }
        Console.WriteLine($"camera {(Engine.ScriptCamsRendering ? "on" : "off")} ({Engine.CameraCount} cams), radar {(Engine.RadarShown ? "on" : "off")}");
        Console.WriteLine("help: " + (Screen.HelpText ?? "(none)"));
        Console.WriteLine("subtitle: " + (Screen.Subtitle ?? "(none)"));
        foreach (FeedPost post in Screen.Feed)
        {
            Console.WriteLine($"feed: [{post.Title} / {post.Sender}] {post.Text}");
        }
    }
}
