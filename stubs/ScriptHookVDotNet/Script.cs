// Stand-in of the ScriptHookVDotNet scripting API, not the real one: the game is not on these
// machines. Script is the base class that the host creates; Engine plays the game's part for the
// console host and the tests, one frame at a time, over the small world in World.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;
using GTA.UI;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event System.Windows.Forms.KeyEventHandler KeyDown;
        public int Interval { get; set; }

        protected Script()
        {
            Engine.Scripts.Add(this);
        }

        // Models and anim dicts load at once in this world, so the load loops that wait here never
        // spin.
        public static void Wait(int ms)
        {
        }

        internal void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
        internal void RaiseKeyDown(System.Windows.Forms.KeyEventArgs e) => KeyDown?.Invoke(this, e);
    }

    public static class Engine
    {
        /// <summary>One line for each change the scripts make to the world, as it happens.</summary>
        public static event Action<string> Log;
        internal static readonly List<Script> Scripts = new List<Script>();
        internal static readonly HashSet<int> Cameras = new HashSet<int>();
        internal static readonly HashSet<string> AnimDicts = new HashSet<string>();
        internal static Player Player;
        internal static int GameTime, LastHandle;
        /// <summary>Time of day in game milliseconds; one game minute passes per 2000 ms of game time.</summary>
        internal static long ClockMs;
        static readonly Vector3 start = new Vector3(-1266.00f, -1438.00f, 4.35f);
        public static Control? JustPressed { get; private set; }
        public static bool ScriptCamsRendering { get; internal set; }
        public static bool RadarShown { get; internal set; }
        public static int CameraCount => Cameras.Count;
        public static string Clock => $"{ClockMs / 3600000 % 24:00}:{ClockMs / 60000 % 60:00}:{ClockMs / 1000 % 60:00}";

        static Engine()
        {
            Reset();
        }

        /// <summary>A new world: no scripts, no entities but the player on land near the shop, noon.</summary>
        public static void Reset()
        {
            Scripts.Clear();
            World.Clear();
            Cameras.Clear();
            AnimDicts.Clear();
            Screen.Reset();
            GameTime = 0;
            ClockMs = 12 * 3600000L;
            JustPressed = null;
            ScriptCamsRendering = false;
            RadarShown = true;
            Ped character = new Ped(PedHash.Michael, start, 200);
            for (int i = 0; i < 12; i++)
            {
                character.Drawable[i] = i % 4;
                character.Texture[i] = i % 3;
            }
            character.PropIndex[0] = 7;
            character.PropTexture[0] = 2;
            World.Entities.Add(character);
            Player = new Player(character, 20000);
        }

        internal static void Say(string line) => Log?.Invoke(line);

        static int Step => System.Math.Max(1, Scripts.Count == 0 ? 1 : Scripts.Min(s => s.Interval));

        /// <summary>One frame: game time and the clock move on, then each script ticks once.</summary>
        public static void Frame()
        {
            int step = Step;
            GameTime += step;
            ClockMs = (ClockMs + step * 30L) % (24 * 3600000L);
            Screen.BeginFrame();
            foreach (Script script in Scripts.ToArray())
            {
                script.RaiseTick();
            }
            JustPressed = null;
            Screen.EndFrame();
            World.ReportBlips();
        }

        /// <summary>One press of a control: KeyDown, then one frame in which it counts as just pressed.</summary>
        public static void Press(Control control)
        {
            JustPressed = control;
            foreach (Script script in Scripts.ToArray())
            {
                script.RaiseKeyDown(new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.None));
            }
            Frame();
        }

        /// <summary>Game time passes: one frame per script interval.</summary>
        public static void Run(int ms)
        {
            int step = Step;
            for (int t = 0; t < ms; t += step)
            {
                Frame();
            }
        }

        public static void Goto(Vector3 position)
        {
            Ped ped = Player.Character;
            ped.CurrentVehicle = null;
            ped.AttachedTo = null;
            ped.Position = position;
            Frame();
        }

        /// <summary>The player gets on the nearest vehicle within 5 m.</summary>
        public static bool Enter()
        {
            Ped ped = Player.Character;
            Vehicle vehicle = World.GetAllVehicles().Where(v => v.Position.DistanceTo(ped.Position) < 5f)
                .OrderBy(v => v.Position.DistanceTo(ped.Position)).FirstOrDefault();
            if (vehicle != null)
            {
                ped.CurrentVehicle = vehicle;
                ped.AttachedTo = vehicle;
                ped.AttachOffset = new Vector3(0f, 0f, 0f);
                Say($"player sits on #{vehicle.Handle}");
            }
            Frame();
            return vehicle != null;
        }

        /// <summary>
        /// The player steps off 1.5 m beside the vehicle, at the height they got on from (in the
        /// water, for a board).
        /// </summary>
        public static void Leave()
        {
            Ped ped = Player.Character;
            Vehicle vehicle = ped.CurrentVehicle;
            if (vehicle != null)
            {
                ped.CurrentVehicle = null;
                ped.AttachedTo = null;
                ped.Position = new Vector3(vehicle.Position.X + 1.5f, vehicle.Position.Y, ped.Position.Z);
                Say($"player steps off #{vehicle.Handle}");
            }
            Frame();
        }

        public static void SetSpeed(float speed)
        {
            if (Player.Character.CurrentVehicle != null)
            {
                Player.Character.CurrentVehicle.Speed = speed;
            }
            Frame();
        }

        public static void SetModel(PedHash model)
        {
            Player.Character.Model = model;
            Frame();
        }

        /// <summary>Wrecks the vehicle the player sits on, else the nearest one.</summary>
        public static void Wreck()
        {
            Ped ped = Player.Character;
            Vehicle vehicle = ped.CurrentVehicle ?? World.GetAllVehicles().OrderBy(v => v.Position.DistanceTo(ped.Position)).FirstOrDefault();
            if (vehicle != null)
            {
                vehicle.Health = 0;
                Say($"wrecked #{vehicle.Handle}");
            }
            Frame();
        }
    }
}
