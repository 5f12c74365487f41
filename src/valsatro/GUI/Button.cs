/*
 * A selectable menu row whose selection raises OnPress. Its height grows by 26 px per line of
 * text. RenderItem first lets the base class update mouse state. It then draws a dark backing, a
 * highlight for selection or hover, optional prefix and suffix icons, the main text, and optional
 * suffix text right-aligned against the icon.
 */
using System;
using System.Drawing;
using System.Linq;




namespace valsatro.GUI
{
	public class Button : MenuControl
	{
		public event EventHandler OnPress;
		public System.Drawing.Color PrefixIconColor = System.Drawing.Color.White;
		public System.Drawing.Color SuffixIconColor = System.Drawing.Color.White;
		public System.Drawing.Color PrefixIconSelectedColor = System.Drawing.Color.White;
		public System.Drawing.Color SuffixIconSelectedColor = System.Drawing.Color.White;
		public string Text = "Button Text";
		public bool Enabled = true;
		public string SuffixText = "";
		public SpriteDefinition PrefixIcon;
		public SpriteDefinition SuffixIcon;
		public SpriteDefinition PrefixIconSelected;
		public SpriteDefinition SuffixIconSelected;
		public GTAFontAlign TextAlign = GTAFontAlign.Left;
		
		public int SuffixIconSize = 32;
		public int PrefixIconSize = 32;

		public Button(string text)
		{
			this.Text = text;
		}

		public Button()
		{
		}

		public void PlayTinkerSound()
		{
			GTA.Game.PlaySound("NAV_LEFT_RIGHT", "HUD_FRONTEND_DEFAULT_SOUNDSET");
		}

		public override bool IsSkipped()
		{
			return false;
		}

		/// <summary>
		/// Installs the garage icons as the suffix, with the second sprite shown while selected.
		/// </summary>
		public void AddModIcons()
		{
			SuffixIcon = new SpriteDefinition("commonmenu", "shop_garage_icon_a");
			SuffixIconSelected = new SpriteDefinition("commonmenu", "shop_garage_icon_b");
		}

		public override void OnSelect()
		{
			if (OnPress != null) {
				OnPress (this, null);
			}
		}

		public override int GetItemHeight()
		{
			// One 26-px line plus 26 per newline, so "A\nB" gives 52.
			return 26 + Text.Count(f => f == '\n')*26;
		}

		public override void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset, System.Drawing.Color themeColor, bool selected)
		{
			// Must run first so IsMouseOver is current for the hover highlight below.
			base.RenderItem(parentMenu, xOffset, yOffset, themeColor, selected);

			GTANative.DrawRectangle(new RectangleF(parentMenu.WindowPosition.X, parentMenu.WindowPosition.Y + yOffset, parentMenu.Width, GetItemHeight()), System.Drawing.Color.FromArgb(150, 0, 0, 0));

			// Selection gets the opaque gradient; hovering over an unselected row gets the same
			// gradient at alpha 60.
			if (selected)
			{
				GTANative.DrawSpriteCentered(new SpriteDefinition("commonmenu", "gradient_nav"), new PointF(parentMenu.WindowPosition.X + parentMenu.Width / 2, parentMenu.WindowPosition.Y + yOffset + GetItemHeight() / 2), new Size(parentMenu.Width, GetItemHeight()), 0f, System.Drawing.Color.White);
			}
			else if (IsMouseOver && !IsSkipped())
			{
				GTANative.DrawSpriteCentered(new SpriteDefinition("commonmenu", "gradient_nav"), new PointF(parentMenu.WindowPosition.X + parentMenu.Width / 2, parentMenu.WindowPosition.Y + yOffset + GetItemHeight() / 2), new Size(parentMenu.Width, GetItemHeight()), 0f, System.Drawing.Color.FromArgb(60, 255, 255, 255));
			}

			int padleft = 0;
			if (PrefixIcon != null)
			{
				Point prefixPoint = new Point(parentMenu.WindowPosition.X + 16, parentMenu.WindowPosition.Y + yOffset + GetItemHeight() / 2);
				// Left-aligned text is shifted past the icon; centred text is not.
				if (TextAlign != GTAFontAlign.Center)
					padleft += 24;
				// The selected variant is used only when it has been set; otherwise the normal
				// icon stays.
				GTANative.DrawSpriteCentered((selected && PrefixIconSelected != null) ? PrefixIconSelected : PrefixIcon, prefixPoint, new System.Drawing.Size(PrefixIconSize, PrefixIconSize), 0f, selected ? PrefixIconSelectedColor : PrefixIconColor);
			}

			// Measured with the same scale and font used to draw it, then widened by 22 when a
			// suffix icon occupies the right edge. For example, width 40 becomes 62, so the text
			// starts at Width - 66.
			float suffixTextWidth = GTANative.MeasureText(SuffixText, 0.36f, GTAFont.UIDefault);
			if (SuffixIcon != null)
			{
				Point SuffixIconPoint = new Point(parentMenu.WindowPosition.X + parentMenu.Width - 16, parentMenu.WindowPosition.Y + yOffset + GetItemHeight() / 2);
				GTANative.DrawSpriteCentered((selected && SuffixIconSelected != null) ? SuffixIconSelected : SuffixIcon, SuffixIconPoint, new System.Drawing.Size(SuffixIconSize, SuffixIconSize), 0f, selected ? SuffixIconSelectedColor : SuffixIconColor);
				suffixTextWidth += 22;
			}
		
			// Enabled only changes the text colour to grey; OnSelect still raises OnPress.
			GTANative.DrawText(Text, new Point(parentMenu.WindowPosition.X + padleft + 4 + (TextAlign == GTAFontAlign.Center ? parentMenu.Width / 2 : 0), parentMenu.WindowPosition.Y + yOffset + 3), 0.36f, 
			                   selected ? System.Drawing.Color.Black : Enabled ? System.Drawing.Color.White : System.Drawing.Color.Gray, GTAFont.UIDefault, TextAlign, GTAFontStyleOptions.None);

			if (SuffixText != ""){
				GTANative.DrawText(SuffixText, new Point(parentMenu.WindowPosition.X + parentMenu.Width - (int)suffixTextWidth - 4 + (TextAlign == GTAFontAlign.Center ? parentMenu.Width / 2 : 0), parentMenu.WindowPosition.Y + yOffset + 3), 0.36f, 
			                   selected ? System.Drawing.Color.Black : Enabled ? System.Drawing.Color.White : System.Drawing.Color.Gray, GTAFont.UIDefault, TextAlign, GTAFontStyleOptions.None);
			}

		}

	}
}
