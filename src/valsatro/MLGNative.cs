/*
 * Static wrappers around native calls made by hash, passing 0 as the first argument of control
 * calls that take an index. GetGXTString falls back to the label when the lookup gives "NULL", and
 * PushBigString feeds long text to the native in pieces of at most 99 characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GTA;
using GTA.Native;
using System.Drawing;
using valsatro.GUI;

namespace valsatro
{
    static class MLGNative
    {
        public static string GetGXTString(string label, bool fallbackFixup = false)
        {
            string text = Function.Call<string>((Hash)0x7B5280EBA9840C72, label);
            if (text == "NULL")
            {
                // With fallbackFixup the label comes back as given; otherwise it is upper-cased,
                // so "menu_x" becomes "MENU_X".
                if (fallbackFixup)
                {
                    return label;
                }
                else
                    return label.ToUpper();
            }
            else
            {
                return text;
            }
        }
        public static float GetControlFloat(int control)
        {
            // Scales the raw reading around 127: 254 gives 1, 127 gives 0, and 0 gives -1.
            return (Function.Call<int>((Hash)0xD95E79E8686D0A47, 0, control) - 127.0f) / 127.0f;
        }
        public static void RequestTextureDictionary(string dict)
        {
            Function.Call((Hash)0xDFA2EF8E04127DD5, dict, true);
        }

        public static void DisableControlAction(int index)
        {
            Function.Call((Hash)0xFE99B66D079CF6BC, 0, index);
        }
        public static System.Drawing.Color GetHUDColor(HudColour color)
        {
            OutputArgument R = new OutputArgument();
            OutputArgument G = new OutputArgument();
            OutputArgument B = new OutputArgument();
            OutputArgument A = new OutputArgument();
            Function.Call((Hash)0x7C9C91AB74A0360F, (int)color, R, G, B, A);
            // FromArgb takes alpha first, so A leads here even though the outputs are passed as R,
            // G, B, A.
            return System.Drawing.Color.FromArgb(A.GetResult<int>(), R.GetResult<int>(), G.GetResult<int>(), B.GetResult<int>());
        }
        public static bool IsControlActionPressed(int index)
        {
            return Function.Call<int>((Hash)0xF3A21BCD95725A4A, 0, index) != 0;
        }
        public static bool IsControlActionJustPressed(int index)
        {
            return Function.Call<int>((Hash)0x580417101DDB492F, 0, index) != 0;
        }
        public static bool IsDisabledControlActionJustPressed(int index)
        {
            return Function.Call<int>((Hash)0x91AEF906BCA88877, 0, index) != 0;
        }
        public static int GetHashKey(string s)
        {
            return Function.Call<int>((Hash)0xD24D37CC275948CC, s);
        }
        private static string[] SplitStringEveryNth(string text, int Nth)
        {
            List<string> result = new List<string>();
            string buffer = "";
            int counter = 0;
            for (int i = 0; i < text.Length; i++)
            {
                buffer += text[i];
                counter++;
                // Cuts a piece whenever counter reaches Nth: "abcdefghij" with Nth 4 gives "abcd"
                // and "efgh", and the leftover "ij" is added after the loop.
                if (i != 0 && counter == Nth)
                {
                    result.Add(buffer);
                    buffer = "";
                    counter = 0;
                }
            }
            // The tail shorter than Nth is kept, and empty text gives an empty array.
            if (buffer != "")
                result.Add(buffer);
            return result.ToArray();
        }
        public static void PushBigString(string Text)
        {
            string[] splits = SplitStringEveryNth(Text, 99); //splitting this up counteracts odd text crash behavior
            for (int i = 0; i < splits.Length; i++)
            {
                // Each piece is taken again from Text at offset i*99 with the split's length, so
                // 250 characters go in as 99, 99 and 52.
                Function.Call((Hash)0x6C188BE134E074AA, Text.Substring((i * 99), splits[i].Length));
            }
        }
    }
}
