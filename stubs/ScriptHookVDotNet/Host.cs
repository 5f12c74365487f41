// Stand-in for the game and ScriptHookVDotNet starting the script, not the real ones: it creates every
// GTA.Script of the script's dll and ticks them, driven by one command a line (see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

namespace ScriptHookVDotNet
{
    public class Host
    {
        internal static TextWriter Output = Console.Out;
        public List<Script> Scripts = new List<Script>();

        public Host(Assembly scripts, TextWriter output)
        {
            Output = output;
            Function.HeldControls.Clear();
            World.Peds.Clear();
            World.Peds.Add(Game.Player.Character = new Ped { Handle = 1, Model = new Model(PedHash.Michael) });
            foreach (Type type in scripts.GetTypes())
                if (type.IsSubclassOf(typeof(Script)) && !type.IsAbstract)
                    Scripts.Add((Script)Activator.CreateInstance(type, true));
            Tick();
        }

        static void Main(string[] args)
        {
            Host host = new Host(Assembly.LoadFrom(args[0]), Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
                host.Run(line);
        }

        // ped X Y Z, key NAME, press CONTROL [CONTROL ...] (held together), wait N, screen: each is followed by one tick (wait N by N).
        public void Run(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            object argument;
            try
            {
                argument = words[0] == "ped" ? new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))
                    : words[0] == "key" ? Enum.Parse(typeof(Keys), words[1])
                    : words[0] == "press" && words.Length > 1 ? words.Skip(1).Select(word => (int)Enum.Parse(typeof(GTA.Control), word)).ToList()
                    : words[0] == "wait" ? int.Parse(words[1])
                    : words[0] == "screen" ? (object)"" : throw new FormatException();
            }
            catch (Exception)
            {
                Output.WriteLine("cannot read: " + line);
                return;
            }
            switch (words[0])
            {
                case "ped":
                    Ped ped = new Ped { Handle = World.Peds.Count + 1, Position = (Vector3)argument };
                    World.Peds.Add(ped);
                    Output.WriteLine("ped " + ped.Handle);
                    break;
                case "key":
                    foreach (Script script in Scripts) script.RaiseKeyDown((Keys)argument);
                    // Key up follows key down at once, before any tick. A script therefore never
                    // sees the key held across frames, as it can in the game.
                    foreach (Script script in Scripts) script.RaiseKeyUp((Keys)argument);
                    break;
                case "press":
                    Function.HeldControls.AddRange((List<int>)argument);
                    Tick();
                    Function.HeldControls.Clear();
                    break;
                case "wait":
                    for (int i = 1; i < (int)argument; i++) Tick();
                    break;
            }
            Tick();
            if (words[0] == "screen")
                foreach (string text in Function.Screen) Output.WriteLine(text);
        }

        void Tick()
        {
            Function.Screen.Clear();
            foreach (Script script in Scripts) script.RaiseTick();
            foreach (Ped ped in World.Peds)
                if (ped.SpeechTicks > 0) ped.SpeechTicks--;
            // Game time moves a fixed 16 ms per tick here, whereas in the game it follows the real
            // length of each frame.
            Game.GameTime += 16;
        }

        static float Number(string text)
        {
            return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
