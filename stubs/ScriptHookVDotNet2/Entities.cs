// Plain stand-in for the game's entities, blips and cameras: a small world kept in memory.
using System;
using System.Collections.Generic;
using System.Drawing;
using GTA.Math;

namespace GTA
{
    public abstract class Entity
    {
        Vector3 position;
        bool exists = true;

        protected Entity(Model model, Vector3 position, float heading)
        {
            Model = model;
            this.position = position;
            Heading = heading;
            Handle = ++Host.LastHandle;
            Host.Entities.Add(this);
        }

        public int Handle { get; }

        public Model Model { get; internal set; }

        public virtual Vector3 Position
        {
            get => position;
            set => position = value;
        }

        public float Heading { get; set; }

        public bool IsVisible { get; set; } = true;

        public bool FreezePosition { get; set; }

        public bool HasCollision { get; set; } = true;

        public int Alpha { get; set; } = 255;

        /// <summary>False once the script has released the entity to the game.</summary>
        public bool IsPersistent { get; private set; } = true;

        public Blip CurrentBlip { get; private set; }

        public bool Exists() => exists;

        public void Delete()
        {
            exists = false;
            CurrentBlip?.Remove();
            Host.Entities.Remove(this);
        }

        public void MarkAsNoLongerNeeded() => IsPersistent = false;

        /// <summary>The point that lies the offset's X to the right, Y ahead and Z above the entity, for its heading.</summary>
        public Vector3 GetOffsetInWorldCoords(Vector3 offset)
        {
            double h = Heading * System.Math.PI / 180;
            float sin = (float)System.Math.Sin(h), cos = (float)System.Math.Cos(h);
            Vector3 p = Position;
            return new Vector3(p.X + offset.X * cos - offset.Y * sin, p.Y + offset.X * sin + offset.Y * cos, p.Z + offset.Z);
        }

        public Blip AddBlip() => CurrentBlip = new Blip(() => Position);
    }

    public sealed class Ped : Entity
    {
        Vehicle vehicle;

        internal Ped(Model model, Vector3 position) : base(model, position, 0)
        {
            Task = new Tasks(this);
        }

        /// <summary>A ped in a vehicle is where the vehicle is; placing it elsewhere takes it out.</summary>
        public override Vector3 Position
        {
            get => CurrentVehicle?.Position ?? base.Position;
            set
            {
                vehicle = null;
                base.Position = value;
            }
        }

        public Vehicle CurrentVehicle => vehicle != null && vehicle.Exists() ? vehicle : null;

        public Tasks Task { get; }

        /// <summary>
        /// The seat is ignored in this stub; the game puts the ped in the seat it is given.
        /// </summary>
        public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            base.Position = vehicle.Position;
            this.vehicle = vehicle;
        }

        internal void GetOut()
        {
            Vehicle v = CurrentVehicle;
            if (v != null)
            {
                Position = v.GetOffsetInWorldCoords(new Vector3(-2, 0, 0));
            }
        }
    }

    public sealed class Tasks
    {
        readonly Ped ped;

        internal Tasks(Ped ped)
        {
            this.ped = ped;
        }

        /// <summary>
        /// In this stub the ped leaves at once and stands 2 m to the vehicle's left, where the
        /// game's task plays the exit over time.
        /// </summary>
        public void LeaveVehicle() => ped.GetOut();

        public void LeaveVehicle(Vehicle vehicle, LeaveVehicleFlags flags)
        {
            if (ped.CurrentVehicle == vehicle)
            {
                ped.GetOut();
            }
        }

        /// <summary>
        /// Does nothing in this stub; the game plays the animation on the ped.
        /// </summary>
        public void PlayAnimation(string dictionary, string name, float speed, int duration, AnimationFlags flags)
        {
        }
    }

    public sealed class Vehicle : Entity
    {
        readonly Dictionary<VehicleMod, int> mods = new Dictionary<VehicleMod, int>();
        readonly HashSet<VehicleToggleMod> toggles = new HashSet<VehicleToggleMod>();
        readonly HashSet<VehicleNeonLight> neons = new HashSet<VehicleNeonLight>();

        internal Vehicle(Model model, Vector3 position, float heading) : base(model, position, heading)
        {
            FriendlyName = Catalogue.ShownName(model);
            DisplayName = model.ToString().ToUpperInvariant();
        }

        public bool IsDriveable { get; set; } = true;

        public string FriendlyName { get; }

        public string DisplayName { get; }

        // The look, as plain values.
        public int GetMod(VehicleMod mod) => mods.TryGetValue(mod, out int index) ? index : -1;

        /// <summary>
        /// The variations argument is ignored here, unlike SHVDN, which passes it on to the game's
        /// mod native.
        /// </summary>
        public void SetMod(VehicleMod mod, int index, bool variations) => mods[mod] = index;

        public bool IsToggleModOn(VehicleToggleMod mod) => toggles.Contains(mod);

        public void ToggleMod(VehicleToggleMod mod, bool on)
        {
            if (on) toggles.Add(mod); else toggles.Remove(mod);
        }

        public bool IsNeonLightsOn(VehicleNeonLight light) => neons.Contains(light);

        public void SetNeonLightsOn(VehicleNeonLight light, bool on)
        {
            if (on) neons.Add(light); else neons.Remove(light);
        }

        public VehicleColor PrimaryColor { get; set; }
        public VehicleColor SecondaryColor { get; set; }
        public VehicleColor PearlescentColor { get; set; }
        public VehicleColor RimColor { get; set; }
        public VehicleColor DashboardColor { get; set; }
        public VehicleColor TrimColor { get; set; }
        public bool IsPrimaryColorCustom { get; set; }
        public bool IsSecondaryColorCustom { get; set; }
        public VehicleWindowTint WindowTint { get; set; }
        public Color NeonLightsColor { get; set; }
        public Color TireSmokeColor { get; set; }
        public string NumberPlate { get; set; } = "";
        public int WheelType { get; set; } = -1;
        public bool CanTiresBurst { get; set; } = true;
        public bool CustomTires { get; set; }
        public int Livery { get; set; } = -1;
        public int RoofState { get; set; } = -1;
        public int XenonLightsColor { get; set; } = -1;
        public int Blades { get; set; } = -1;
    }

    public sealed class Blip
    {
        readonly Func<Vector3> where;

        internal Blip(Func<Vector3> where)
        {
            this.where = where;
            Handle = ++Host.LastHandle;
            Host.Blips.Add(this);
        }

        public int Handle { get; }

        public Vector3 Position => where();

        public BlipSprite Sprite { get; set; }

        public string Name { get; set; }

        public float Scale { get; set; }

        public int Alpha { get; set; } = 255;

        /// <summary>The colour that SET_BLIP_COLOUR gave it, as RGBA.</summary>
        public int Colour { get; internal set; }

        public void Remove() => Host.Blips.Remove(this);
    }

    public sealed class Camera
    {
        /// <summary>
        /// Position, rotation and field of view are all dropped in this stub, while the game
        /// creates the camera with them.
        /// </summary>
        internal Camera(Vector3 position, Vector3 rotation, float fieldOfView)
        {
        }

        public bool IsActive { get; set; }

        public float FarClip { get; set; }

        public bool IsDestroyed { get; private set; }

        /// <summary>
        /// Does nothing in this stub; the game turns the camera towards the target.
        /// </summary>
        public void PointAt(Vector3 target)
        {
        }

        public void Destroy() => IsDestroyed = true;
    }

    public static class GameplayCamera
    {
        /// <summary>
        /// Always 50 in this stub; the game reports the gameplay camera's current field of view.
        /// </summary>
        public static float FieldOfView => 50f;
    }

    public static class World
    {
        static Camera rendering;

        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading) =>
            Catalogue.IsVehicle(model) ? new Vehicle(model, position, heading) : null;

        public static Blip CreateBlip(Vector3 position) => new Blip(() => position);

        public static float GetDistance(Vector3 a, Vector3 b)
        {
            float x = a.X - b.X, y = a.Y - b.Y, z = a.Z - b.Z;
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// Draws nothing in this stub, unlike the game, which renders the marker for that frame.
        /// </summary>
        public static void DrawMarker(MarkerType type, Vector3 position, Vector3 direction, Vector3 rotation, Vector3 scale, Color color)
        {
        }

        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fieldOfView) => new Camera(position, rotation, fieldOfView);

        /// <summary>The script camera the game renders through; null while the gameplay camera renders.</summary>
        public static Camera RenderingCamera
        {
            get => rendering != null && rendering.IsActive && !rendering.IsDestroyed ? rendering : null;
            set => rendering = value;
        }
    }
}
