// Stand-in of the ScriptHookVDotNet scripting API, not the real one: the members the script calls,
// over a small in-memory world of entities and blips.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;

namespace GTA
{
    public enum Control
    {
        Context, Enter, FrontendCancel, FrontendDown, FrontendEndscreenAccept, FrontendPauseAlternate,
        FrontendUp, VehicleDuck,
    }

    // Model enums hold the name hash of the model's name (Model.NameHash of "player_zero" and so on).
    public enum PedHash : uint
    {
        Michael = 225514697,
        Franklin = 2602752943,
        Trevor = 2608926626,
    }

    public enum VehicleHash : uint
    {
        Seashark = 3264692260,
    }

    public enum WeaponHash : uint
    {
        CombatPistol = 1593441988,
    }

    public enum BlipSprite
    {
        Standard = 1,
    }

    public enum BlipColor
    {
        Red = 1,
    }

    public static class Game
    {
        public static Player Player => Engine.Player;
        public static int GameTime => Engine.GameTime;
    }

    public sealed class Player
    {
        int money;

        internal Player(Ped character, int money)
        {
            Character = character;
            this.money = money;
        }

        public Ped Character { get; }

        public int Money
        {
            get => money;
            set
            {
                Engine.Say($"money {value} ({value - money:+0;-0})");
                money = value;
            }
        }
    }

    public struct Model
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        static Model()
        {
            foreach (string name in new[] { "player_zero", "player_one", "player_two", "seashark" })
            {
                names[NameHash(name)] = name;
            }
        }

        public Model(string name) : this(NameHash(name))
        {
            names[Hash] = name;
        }

        public Model(int hash)
        {
            Hash = hash;
        }

        public int Hash { get; }
        // Every model is in the game files here and loads at once.
        public bool IsInCdImage => true;
        public bool IsValid => true;
        public bool IsLoaded => true;

        /// <summary>
        /// Request and MarkAsNoLongerNeeded do nothing here, as every model counts as loaded; in
        /// the game they ask for the model to be streamed in and then allow it to be unloaded
        /// again.
        /// </summary>
        public void Request(int timeout)
        {
        }

        public void MarkAsNoLongerNeeded()
        {
        }

        /// <summary>The one-at-a-time hash of the lower-case name, as model and native names use.</summary>
        public static int NameHash(string name)
        {
            uint h = 0;
            foreach (char c in name.ToLowerInvariant())
            {
                h += c;
                h += h << 10;
                h ^= h >> 6;
            }
            h += h << 3;
            h ^= h >> 11;
            h += h << 15;
            return unchecked((int)h);
        }

        public static implicit operator Model(PedHash hash) => new Model(unchecked((int)hash));
        public static implicit operator Model(VehicleHash hash) => new Model(unchecked((int)hash));
        public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;
        public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;
        public override bool Equals(object obj) => obj is Model other && other.Hash == Hash;
        public override int GetHashCode() => Hash;
        public override string ToString() => names.TryGetValue(Hash, out string name) ? name : "0x" + Hash.ToString("X8");
    }

    public abstract class Entity
    {
        Vector3 position;
        internal Entity AttachedTo;
        internal Vector3 AttachOffset;
        bool deleted;

        protected Entity(Model model, Vector3 position, int health)
        {
            Handle = ++Engine.LastHandle;
            Model = model;
            this.position = position;
            Health = MaxHealth = health;
        }

        public int Handle { get; }
        public Model Model { get; internal set; }

        /// <summary>An attached entity (or a ped on a vehicle) stays at its parent's position plus the offset.</summary>
        public Vector3 Position
        {
            get => AttachedTo != null ? AttachedTo.Position + AttachOffset : position;
            set => position = value;
        }

        public Vector3 Rotation { get; set; }
        public float Heading { get; set; }
        /// <summary>
        /// ForwardVector comes from Heading alone, with Z always 0, and Heading and Rotation are
        /// kept apart, so setting one leaves the other as it was; in the game the heading is the
        /// yaw of the rotation and the forward vector follows the pitch as well.
        /// </summary>
        public Vector3 ForwardVector => new Vector3(-(float)System.Math.Sin(Heading * System.Math.PI / 180), (float)System.Math.Cos(Heading * System.Math.PI / 180), 0f);
        public int Opacity { get; set; } = 255;
        public int Health { get; set; }
        public int MaxHealth { get; set; }
        public bool IsPersistent { get; set; }
        public bool IsPositionFrozen { get; set; }
        public bool IsDead => Health <= 0;
        public Entity Parent => AttachedTo;

        public bool Exists() => !deleted;

        public void Delete()
        {
            if (deleted)
            {
                return;
            }
            foreach (Ped ped in World.GetAllPeds().Where(p => p.CurrentVehicle == this))
            {
                ped.Position = ped.Position;
                ped.AttachedTo = null;
                ped.CurrentVehicle = null;
            }
            deleted = true;
            World.Entities.Remove(this);
            World.Blips.RemoveAll(b => b.Entity == this);
            Engine.Say($"- {this}");
        }

        public Blip AddBlip()
        {
            Blip blip = new Blip(this, position);
            World.Blips.Add(blip);
            return blip;
        }

        public override string ToString() => $"{GetType().Name.ToLowerInvariant()} {Model} #{Handle}";
    }

    public sealed class Ped : Entity
    {
        public readonly int[] Drawable = new int[12], Texture = new int[12], Palette = new int[12];
        public readonly int[] PropIndex = { -1, -1, -1, -1, -1, -1, -1, -1 }, PropTexture = new int[8];

        internal Ped(Model model, Vector3 position, int health) : base(model, position, health)
        {
        }

        public Vehicle CurrentVehicle { get; internal set; }
        /// <summary>The last anim played, as dict/name, and the last line spoken.</summary>
        public string Anim { get; internal set; }
        public string Speech { get; internal set; }
    }

    public sealed class Vehicle : Entity
    {
        internal Vehicle(Model model, Vector3 position) : base(model, position, 1000)
        {
        }

        public float Speed { get; set; }
        public float TopSpeedModifier { get; internal set; }
        public bool RadioEnabled { get; internal set; } = true;
        public string PlateText { get; internal set; }
    }

    public sealed class Prop : Entity
    {
        internal Prop(Model model, Vector3 position) : base(model, position, 1000)
        {
        }
    }

    public sealed class Blip
    {
        readonly Vector3 position;

        internal Blip(Entity entity, Vector3 position)
        {
            Handle = ++Engine.LastHandle;
            Entity = entity;
            this.position = position;
        }

        public int Handle { get; }
        public Entity Entity { get; }
        public Vector3 Position => Entity != null ? Entity.Position : position;
        public BlipSprite Sprite { get; set; } = BlipSprite.Standard;
        public BlipColor Color { get; set; }
        public string Name { get; set; } = "";
        public float Scale { get; set; } = 1f;
        public bool IsShortRange { get; set; }
        public int Alpha { get; set; } = 255;

        public bool Exists() => World.Blips.Contains(this);

        public void Delete() => World.Blips.Remove(this);
    }

    public static class World
    {
        internal static readonly List<Entity> Entities = new List<Entity>();
        internal static readonly List<Blip> Blips = new List<Blip>();
        static readonly List<Blip> reported = new List<Blip>();

        internal static void Clear()
        {
            Entities.Clear();
            Blips.Clear();
            reported.Clear();
        }

        public static Prop[] GetAllProps() => Entities.OfType<Prop>().ToArray();
        public static Ped[] GetAllPeds() => Entities.OfType<Ped>().ToArray();
        public static Vehicle[] GetAllVehicles() => Entities.OfType<Vehicle>().ToArray();
        public static Blip[] GetAllBlips() => Blips.ToArray();

        /// <summary>
        /// The dynamic and placeOnGround arguments are ignored, so the prop stays exactly at the
        /// given position; ScriptHookVDotNet sets the prop down on the ground when placeOnGround is
        /// true.
        /// </summary>
        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround) => Add(new Prop(model, position));

        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading) => Add(new Vehicle(model, position) { Heading = heading });

        public static Blip CreateBlip(Vector3 position)
        {
            Blip blip = new Blip(null, position);
            Blips.Add(blip);
            return blip;
        }

        internal static T Add<T>(T entity) where T : Entity
        {
            Entities.Add(entity);
            Engine.Say($"+ {entity} at {entity.Position}");
            return entity;
        }

        /// <summary>Once a frame: the blips that appeared or went since the last frame.</summary>
        internal static void ReportBlips()
        {
            foreach (Blip blip in Blips.Except(reported).ToArray())
            {
                Engine.Say($"blip #{blip.Handle} sprite {(int)blip.Sprite} '{blip.Name}' colour {(int)blip.Color} at {blip.Position}");
                reported.Add(blip);
            }
            foreach (Blip blip in reported.Except(Blips).ToArray())
            {
                Engine.Say($"blip #{blip.Handle} '{blip.Name}' removed");
                reported.Remove(blip);
            }
        }
    }
}
