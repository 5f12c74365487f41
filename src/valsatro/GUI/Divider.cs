/*
 * A non-selectable spacer or section heading row. Its height is set directly, its background is
 * painted only when not fully transparent, and any text is drawn uppercased in the menu's theme
 * colour. It does not call the base RenderItem, so its mouse flags stay false.
 */
using System;
using System.Drawing;




namespace valsatro.GUI
{
	public class Devider : MenuControl
	{
		public string Text = "";
		public System.Drawing.Color BackgroundColor = System.Drawing.Color.Black;
		public int Height = 25;
		public GTAFontAlign TextAlign = GTAFontAlign.Left;

		public Devider()
		{
		}

		public Devider(string text)
		{
			Text = text;
		}

		public override int GetItemHeight()
		{
			return Height;
		}

		public override bool IsSkipped()
		{
			// Always skipped, so navigation and mouse selection pass over it.
			return true;
		}

		public override void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset, System.Drawing.Color themeColor, bool selected)
		{
			// Alpha 0, as used by AddMenuInfo's transparent spacer, draws nothing.
			if (BackgroundColor.A > 0)
				GTANative.DrawRectangle (new Rectangle (parentMenu.WindowPosition.X, parentMenu.WindowPosition.Y + yOffset, parentMenu.Width, GetItemHeight ()), BackgroundColor);
			if (Text != "")
				GTANative.DrawText (Text.ToUpper(), new System.Drawing.PointF (parentMenu.WindowPosition.X + 4 + (TextAlign == GTAFontAlign.Center ? parentMenu.Width / 2  : 0), parentMenu.WindowPosition.Y + yOffset + 3), 0.36f, themeColor, GTAFont.UIDefault, TextAlign, GTAFontStyleOptions.None);
		}
	}
}
