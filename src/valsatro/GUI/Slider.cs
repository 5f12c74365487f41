/*
 * A row holding a float Value that left and right move by IncrementValue, clamped to MinValue and
 * MaxValue, with ValueChanged raised after each step. RenderItem draws a track and a fill bar at
 * the right of the row. If ShowValue is set, it also draws the number, between arrows while
 * selected.
 */
using System;
using GTA;
using GTA.Native;

namespace valsatro.GUI
{
    public class Slider : Button
    {
        public float Value=0f, MinValue=0,MaxValue=10f,IncrementValue=1f;
        public event System.EventHandler ValueChanged;
        public bool ShowValue = false;

        public Slider()
        {
        }
        public Slider(string text)
        {
            this.Text = text;
        }


        public override void OnSelect()
        {
            base.OnSelect();
        }
        public override void OnLeft()
        {
            Value -= IncrementValue;
            // Clamps rather than wraps: at 0 with MinValue 0, pressing left keeps the value at 0.
            if (Value < MinValue) Value = MinValue;
            if (ValueChanged != null) ValueChanged(this, null);

            PlayTinkerSound();
            base.OnLeft();
        }
        public override void OnRight()
        {
            Value += IncrementValue;
            if (Value > MaxValue) Value = MaxValue;
            if (ValueChanged != null) ValueChanged(this, null);

            PlayTinkerSound();
            base.OnLeft();
        }
        public override void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset, System.Drawing.Color themeColor, bool selected)
        {
            base.RenderItem(parentMenu, xOffset, yOffset, themeColor, selected);

            int height = 6;
            int width = 128;

            // The track is 128 by 6, its right end 16 inside the menu width, vertically centered
            // in the row, drawn in the theme colour at alpha 80.
            GTANative.DrawRectangle(new System.Drawing.RectangleF(parentMenu.WindowPosition.X + (parentMenu.Width - width - 16), parentMenu.WindowPosition.Y + yOffset + (GetItemHeight() / 2) - (height/2), width, height), System.Drawing.Color.FromArgb(80, themeColor.R, themeColor.G, themeColor.B));
            // The fill width is width times Value over the range: Value 5 with a range of 0..10
            // gives 64.
            GTANative.DrawRectangle(new System.Drawing.RectangleF(parentMenu.WindowPosition.X + (parentMenu.Width - width - 16), parentMenu.WindowPosition.Y + yOffset + (GetItemHeight() / 2) - (height/2), (int)(width * (Value / Math.Abs(MaxValue-MinValue))), height), themeColor);

            // The text is black when selected; otherwise it is white if Enabled and gray if not.
            if(ShowValue)
            GTANative.DrawText(string.Format("{0}{1}{2}",
                (selected ? "< " : ""), Value.ToString(), (selected ? " >" : "")),
                new System.Drawing.PointF(parentMenu.WindowPosition.X + parentMenu.Width - 100, parentMenu.WindowPosition.Y + yOffset + 3), 0.36f, selected ? System.Drawing.Color.Black : (Enabled ? System.Drawing.Color.White : System.Drawing.Color.Gray), GTAFont.UIDefault, GTAFontAlign.Center, GTAFontStyleOptions.None);
           
        }
    }
}
