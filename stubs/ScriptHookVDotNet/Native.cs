// Stand-in for ScriptHookVDotNet's GTA.Native namespace (v2 API), not the real one: of the game's
// natives it handles only those that the script reads back or that the host prints; every other one does nothing.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        DRAW_RECT = 0x3A618A217E5154F0,
        SET_TEXT_FONT = 0x66E0276CC5F6B9DA,
        SET_TEXT_SCALE = 0x07C837F9A01C34C9,
        SET_TEXT_COLOUR = 0xBE6B23FFA53FB442,
        SET_TEXT_DROP_SHADOW = 0x1CA3E9EAC9D93E5E,
        SET_TEXT_OUTLINE = 0x2513DFB0FB8400FE,
        SET_TEXT_CENTRE = 0xC02F4DBFB51D988B,
        SET_TEXT_RIGHT_JUSTIFY = 0x6B3C4650BC8BEE47
    }

    public enum PedHash : uint
    {
        Michael = 0x0D7114C9,
        Franklin = 0x9B22DBAF,
        Trevor = 0x9B810FA2
    }

    public class InputArgument
    {
        internal object Value;

        public static implicit operator InputArgument(int value) { return new InputArgument { Value = value }; }
        public static implicit operator InputArgument(float value) { return new InputArgument { Value = value }; }
        public static implicit operator InputArgument(bool value) { return new InputArgument { Value = value }; }
        public static implicit operator InputArgument(string value) { return new InputArgument { Value = value }; }
        public static implicit operator InputArgument(Entity value) { return new InputArgument { Value = value.Handle }; }
    }

    public class OutputArgument : InputArgument
    {
        public OutputArgument()
        {
            Value = 0;
        }

        public T GetResult<T>()
        {
            return (T)Convert.ChangeType(Value, typeof(T));
        }
    }

    public static class Function
    {
        internal static List<int> HeldControls = new List<int>();
        internal static List<string> Screen = new List<string>();
        static Dictionary<int, int> HudColours = new Dictionary<int, int> { { 143, 0x65B4D4 }, { 144, 0xABEDAB }, { 145, 0xFFA357 } };
        static string text = "", colour = "FFFFFF";

        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            Native(hash, arguments);
        }

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            object result = Native(hash, arguments);
            return result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T));
        }

        static object Native(Hash hash, InputArgument[] arguments)
        {
            int rgb;
            switch ((ulong)hash)
            {
                case 0xD95E79E8686D0A47: // GET_CONTROL_VALUE
                    return HeldControls.Contains((int)arguments[1].Value) ? 254 : 127;
                case 0x7C9C91AB74A0360F: // GET_HUD_COLOUR
                    // Only ids 143 to 145 have colours in this stub. For any other id the outputs
                    // keep their starting 0, whereas the game defines many more HUD colours.
                    if (HudColours.TryGetValue((int)arguments[0].Value, out rgb))
                    {
                        arguments[1].Value = rgb >> 16;
                        arguments[2].Value = (rgb >> 8) & 255;
                        arguments[3].Value = rgb & 255;
                        arguments[4].Value = 255;
                    }
                    return null;
                case 0xD80958FC74E988A6: // PLAYER_PED_ID
                    return Game.Player.Character.Handle;
                case 0x8E04FEDD28D42462: // PLAY_PED_AMBIENT_SPEECH_NATIVE
                    // Every speech lasts a fixed 60 ticks here, whatever the line, while in the
                    // game its length depends on the audio played.
                    Ped(arguments[0]).SpeechTicks = 60;
                    ScriptHookVDotNet.Host.Output.WriteLine("speech " + arguments[0].Value + " " + arguments[1].Value);
                    return null;
                case 0x729072355FA39EC9: // IS_AMBIENT_SPEECH_PLAYING
                    return Ped(arguments[0]).SpeechTicks > 0 ? 1 : 0;
                case (ulong)Hash.SET_TEXT_COLOUR:
                    colour = string.Format("{0:X2}{1:X2}{2:X2}", arguments[0].Value, arguments[1].Value, arguments[2].Value);
                    return null;
                case 0x25FBB336DF1804CB: // BEGIN_TEXT_COMMAND_DISPLAY_TEXT
                case 0x54CE8AC98E120CAB: // BEGIN_TEXT_COMMAND_GET_WIDTH
                    text = "";
                    return null;
                case 0x6C188BE134E074AA: // ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME
                    text += arguments[0].Value;
                    return null;
                case 0xCD015E5BB0D96A57: // END_TEXT_COMMAND_DISPLAY_TEXT
                    Screen.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}",
                        System.Math.Round((float)arguments[0].Value * 1280), System.Math.Round((float)arguments[1].Value * 720), colour, text));
                    return null;
                case 0x85F061DA64ED2F67: // END_TEXT_COMMAND_GET_WIDTH
                    // Width is a flat 0.02 of the screen per character, ignoring font and scale,
                    // unlike the game, which measures the text as it would be drawn.
                    return text.Length * 0.02f;
            }
            return null;
        }

        static Ped Ped(InputArgument handle)
        {
            return World.Peds.Find(ped => ped.Handle == (int)handle.Value);
        }
    }
}
