// Stand-in for ScriptHookVDotNet's GTA and GTA.Math namespaces (v2 API), not the real ones:
// it renders nothing and simulates no game, it only keeps the little state that the script reads back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        public int Interval { get; set; }

        internal void RaiseTick()
        {
            if (Tick != null) Tick(this, null);
        }

        internal void RaiseKeyDown(Keys key)
        {
            if (KeyDown != null) KeyDown(this, new KeyEventArgs(key));
        }

        internal void RaiseKeyUp(Keys key)
        {
            if (KeyUp != null) KeyUp(this, new KeyEventArgs(key));
        }
    }

    public static class Game
    {
        public static Player Player = new Player();
        public static int GameTime;

        public static void PlaySound(string soundFile, string soundSet)
        {
            // Plays no sound and ignores soundSet, unlike the game.
            ScriptHookVDotNet.Host.Output.WriteLine("sound " + soundFile);
        }
    }

    public class Player
    {
        public Ped Character;
    }

    public class Entity
    {
        public int Handle;
        public Model Model;
        internal Vector3 Position;

        public static bool Exists(Entity entity)
        {
            // This stub only checks for null. ScriptHookVDotNet also asks the game whether the
            // entity still exists, so here a deleted entity still counts as existing.
            return entity != null;
        }
    }

    public class Ped : Entity
    {
        internal int SpeechTicks;
    }

    public struct Model
    {
        public int Hash;

        public Model(PedHash hash)
        {
            Hash = (int)hash;
        }
    }

    public static class World
    {
        internal static List<Ped> Peds = new List<Ped>();

        public static Ped[] GetNearbyPeds(Ped ped, float radius)
        {
            return Peds.Where(other => other != ped && Distance(other, ped) <= radius).OrderBy(other => Distance(other, ped)).ToArray();
        }

        static float Distance(Entity a, Entity b)
        {
            float x = a.Position.X - b.Position.X, y = a.Position.Y - b.Position.Y, z = a.Position.Z - b.Position.Z;
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }
    }

    public enum Control
    {
        PhoneUp = 172,
        PhoneDown = 173,
        PhoneLeft = 174,
        PhoneRight = 175,
        PhoneSelect = 176,
        PhoneCancel = 177,
        FrontendPauseAlternate = 200
    }
}

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
