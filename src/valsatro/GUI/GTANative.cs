/*
 * Static drawing helpers that take positions and sizes in units of a 1280 by 720 canvas and divide
 * them into screen fractions before each native call. DrawSpriteCentered requests the "hud"
 * dictionary and the sprite's own dictionary. It draws the sprite when a check call on that
 * dictionary returns true, and otherwise draws a spinner from "hud". DrawText and MeasureText set
 * up text state, push the string through MLGNative.PushBigString and then make the final call, so
 * that order must hold.
 */
using System;
using System.Linq;
using GTA;
using GTA.Native;
using System.Drawing;
using valsatro;

namespace valsatro.GUI
{
    public class GTANative
    {
        public static void DrawSpriteCentered(string Type, string IconType, PointF location, SizeF size, float rotation, Color color)
        {
            Function.Call((Hash)0xDFA2EF8E04127DD5, "hud", true);
            Function.Call((Hash)0xDFA2EF8E04127DD5, Type, true);
            // The fallback spinner is capped at 32 wide, and its rotation of GameTime/2 turns it
            // as time passes.
            if (Function.Call<bool>((Hash)0x0145F696AAAAD2E4, Type))
            {
                Function.Call((Hash)0xE7FFAE5EBF23D890, Type, IconType, (location.X / 1280f), (location.Y / 720f), (size.Width / 1280f), (size.Height / 720f), rotation, color.R, color.G, color.B, color.A);
            }
            else
                Function.Call((Hash)0xE7FFAE5EBF23D890, "hud", "gtav_savingspinner_g", (location.X / 1280f), (location.Y / 720f), (Math.Min(32f, size.Width) / 1280f), (Math.Min(32f, size.Width) / 720f), (Game.GameTime / 2f), color.R, color.G, color.B, color.A);
        }
        public static int MouseX
        {
            get
            {
                return -1000;
            }

        }
        public static int MouseY
        {
            get
            {
                return -1000;
            }
        }
        public static void DrawSpriteCentered(SpriteDefinition sprite,PointF location, SizeF size, float rotation, Color color)
        {
            DrawSpriteCentered(sprite.Package,sprite.ID,location,size,rotation,color);
        }
        public static void DrawRectangle(RectangleF rectangle, Color color)
        {
            // The native takes the rectangle's center: X=100 with Width=200 gives (100+100)/1280 =
            // 0.15625.
            Function.Call(Hash.DRAW_RECT, (rectangle.X + rectangle.Width / 2f) / 1280f, (rectangle.Y + rectangle.Height / 2f) / 720f, rectangle.Width / 1280f, rectangle.Height / 720f, color.R, color.G, color.B, color.A);
        }

        public static float MeasureText(string Text, float scale, GTAFont font)
        {
            Function.Call((Hash)0x54CE8AC98E120CAB, "jamyfafi");
            MLGNative.PushBigString(Text);

            // Multiplying by 1280 and by scale returns the width in the same canvas units the draw
            // methods take.
            return Function.Call<float>((Hash)0x85F061DA64ED2F67, (int)font) * 1280f * scale;
        }
        public static void DrawText(string Text, PointF Position, float Scale, Color color, GTAFont Font, GTAFontAlign Alignment, GTAFontStyleOptions Options)
        {
            Function.Call(Hash.SET_TEXT_FONT, (int)Font);
            Function.Call(Hash.SET_TEXT_SCALE, 1f, Scale);
            Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
                if (Options.HasFlag(GTAFontStyleOptions.DropShadow)) Function.Call(Hash.SET_TEXT_DROP_SHADOW); 
                if (Options.HasFlag(GTAFontStyleOptions.Outline)) Function.Call(Hash.SET_TEXT_OUTLINE);
                // Center wins when both the Center and Right flags are set, because the Right
                // check sits in the else branch.
                if (Alignment.HasFlag(GTAFontAlign.Center)) { Function.Call(Hash.SET_TEXT_CENTRE, true); }
                else
                if (Alignment.HasFlag(GTAFontAlign.Right)) { Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, true); }
            Function.Call((Hash)0x25FBB336DF1804CB, "jamyfafi");
            MLGNative.PushBigString(Text);
            Function.Call((Hash)0xCD015E5BB0D96A57, Position.X / 1280f, Position.Y / 720f);
        }
    }
}
