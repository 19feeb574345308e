// Plain stand-in for the script hook's scripts and the game's clock, player and controls.
// Host is the stand-in's own: what the script hook and the game do around the scripts, for the example and the tests.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public abstract class Script
    {
        protected Script()
        {
            Host.Scripts.Add(this);
        }

        public event EventHandler Tick;

        public event EventHandler Aborted;

        public int Interval { get; set; }

        /// <summary>Lets that much game time pass.</summary>
        public static void Wait(int ms) => Host.GameTime += ms;

        public void Abort()
        {
            Host.Scripts.Remove(this);
            Aborted?.Invoke(this, EventArgs.Empty);
        }

        internal void RunTick() => Tick?.Invoke(this, EventArgs.Empty);
    }

    public static class Game
    {
        public static Player Player => Host.Player;

        public static int GameTime => Host.GameTime;

        public static bool IsControlJustPressed(int index, Control control) => Host.Pressed.Contains(control);

        public static void FadeScreenOut(int time)
        {
        }

        public static void FadeScreenIn(int time)
        {
        }
    }

    public sealed class Player
    {
        internal Player(Ped character)
        {
            Character = character;
        }

        public Ped Character { get; }

        public int Money { get; set; }

        public bool CanControlCharacter { get; set; } = true;
    }

    /// <summary>What a frame showed.</summary>
    public sealed class Frame
    {
        public string Help;
        public readonly List<string> Notifications = new List<string>();
        public readonly List<string> Texts = new List<string>();
        public readonly List<string> Scaleforms = new List<string>();
    }

    /// <summary>The host's part: the world, the scripts, their frames and the keys pressed.</summary>
    public static class Host
    {
        /// <summary>Game time that one frame lets pass, in ms.</summary>
        public const int FrameTime = 20;

        internal static int LastHandle;
        internal static readonly HashSet<string> Ipls = new HashSet<string>();
        internal static readonly HashSet<Control> Pressed = new HashSet<Control>();
        internal static string PendingText = "";

        public static readonly List<Script> Scripts = new List<Script>();
        public static readonly List<Entity> Entities = new List<Entity>();
        public static readonly List<Blip> Blips = new List<Blip>();
        public static Player Player { get; private set; }
        public static int GameTime { get; internal set; }

        /// <summary>What the last frame showed, with what was posted since the frame before it.</summary>
        public static Frame Shown { get; private set; }

        /// <summary>The frame being shown: what is drawn or posted now.</summary>
        internal static Frame Building { get; private set; }

        static Host() => Reset();

        /// <summary>A new game: an empty world, no scripts, Franklin standing at the origin.</summary>
        public static void Reset()
        {
            Scripts.Clear();
            Entities.Clear();
            Blips.Clear();
            Ipls.Clear();
            Pressed.Clear();
            World.RenderingCamera = null;
            GameTime = 0;
            Shown = Building = new Frame();
            Player = new Player(new Ped(PedHash.Franklin, Vector3.Zero));
        }

        public static void SetPlayerModel(Model model) => Player.Character.Model = model;

        /// <summary>Presses a control for the next frame.</summary>
        public static void Press(Control control) => Pressed.Add(control);

        /// <summary>Runs one frame of every script, then lets a frame's time pass.</summary>
        public static void RunFrame()
        {
            Shown = Building;
            foreach (Script script in Scripts.ToArray())
            {
                script.RunTick();
            }
            Pressed.Clear();
            Building = new Frame();
            GameTime += FrameTime;
        }

        public static void AbortAll()
        {
            foreach (Script script in Scripts.ToArray())
            {
                script.Abort();
            }
        }

        internal static void Notify(string text) => Building.Notifications.Add(text);
    }
}
