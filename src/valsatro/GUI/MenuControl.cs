/*
 * Base row type with inert defaults: zero height, skipped, and empty input handlers. Its
 * RenderItem hit-tests the mouse pointer against the row's rectangle, which subclasses rely on by
 * calling it first.
 */
using System.Drawing;

namespace valsatro.GUI
{
	public class MenuControl
	{
		public object UserData;
		public bool IsMouseOver = false;
		public bool WasMousePressed = false;

		public virtual void OnSelect()
		{
		}

		public virtual void OnLeft()
		{
		}

		public virtual void OnRight()
		{
		}

		public virtual int GetItemHeight()
		{
			return 0;
		}

		public virtual bool IsSkipped()
		{
			return true;
		}

		public virtual void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset,  System.Drawing.Color themeColor, bool selected)
		{
			Rectangle mouseRect = new Rectangle(parentMenu.WindowPosition.X + xOffset, parentMenu.WindowPosition.Y + yOffset, parentMenu.Width, GetItemHeight());
			IsMouseOver = mouseRect.IntersectsWith(new Rectangle(GTANative.MouseX, GTANative.MouseY, 1, 1));
			// True only in the frame when PhoneSelect is first pressed while the pointer is over
			// this row.
			WasMousePressed = IsMouseOver ? MLGNative.IsControlActionJustPressed((int)GTA.Control.PhoneSelect) : false;
		}

		
	}
}
