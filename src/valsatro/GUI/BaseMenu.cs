/*
 * A menu window that keeps an ordered list of MenuControl rows and a SelectionIndex into that
 * list. DrawMenu is meant to run every frame. It builds the rows once through Init, applies any
 * pending SetSelectedItem request, and draws the visible rows. It then draws the title and scroll
 * arrows, and finally runs Update to block game input and handle mouse clicks. NavigateUp and
 * NavigateDown move the index with wrap-around and pass over rows whose IsSkipped returns true.
 * RefreshControls rebuilds the list on demand, and Close removes the menu from its WindowManager
 * after raising OnMenuClose.
 */
using GTA;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Drawing;





namespace valsatro.GUI
{
	public class BaseMenu
	{
		/// <summary>
		/// Row order here is both draw order and the index space that SelectionIndex refers to.
		/// </summary>
		private List<MenuControl> mMenuItems = new List<MenuControl>();
		public SpriteDefinition TitleOverlay = new SpriteDefinition("CommonMenu", "header_gradient_script");
		public SpriteDefinition TitleBackground = null;
		public string TitleText = "";
		public float TitleSize = 1f;
		public GTAFont TitleFont = GTAFont.Script;
		public System.Drawing.Color TitleColor = System.Drawing.Color.Black;
		public bool BlockPlayerInputPartially = true;
		public bool BlockPlayerInputEntirely = false;
		/// <summary>
		/// Init sets it to -1 when no usable row exists, which is why Select, NavigateLeft and
		/// NavigateRight test for a value of at least 0.
		/// </summary>
		public int SelectionIndex = 0;
		public event EventHandler OnMenuPressUp;
		public event EventHandler OnMenuPressDown;
		public event EventHandler OnMenuClose;
		public event EventHandler OnMenuControlsFinish;
		public event EventHandler OnSelect;
		public event EventHandler OnCreateMenuItems;
		public event EventHandler OnMenuHighlightItem;
		public WindowManager Manager;
		public bool WindowEnabled = true;
		public int Width = 300;

		public System.Drawing.Point WindowPosition = new System.Drawing.Point(0, 0);

		/// <summary>
		/// Set only once at least one usable row exists, so Init keeps rebuilding the list every
		/// frame until one appears.
		/// </summary>
		bool mHasInit = false;
		int mOverflowAmount = 0;

		private System.Drawing.Color mThemeColor = System.Drawing.Color.Blue;

		/// <summary>
		/// Only the setter turns the override on; reading the getter before any set returns the
		/// Blue default without affecting drawing.
		/// </summary>
		public System.Drawing.Color CustomThemeColor {
			get {
				return mThemeColor;
			}
			set {
				mCustomThemeEnabled = true;
				mThemeColor = value;
			}
		}

		private bool mCustomThemeEnabled = false;
		/// <summary>
		/// Pending selection request, consumed by UpdateSetSelectedItem on the next DrawMenu.
		/// </summary>
		private MenuControl mSetSelectionControl;

		public void AddMenuItem(MenuControl item)
		{
			mMenuItems.Add(item);
		}

		/// <summary>
		/// Deferred, because the target row may not be in the list yet when this is called.
		/// </summary>
		public void SetSelectedItem(MenuControl control)
		{
			mSetSelectionControl = control;
		}


		/// <summary>
		/// The base version only empties the list, so handlers of OnCreateMenuItems that run
		/// afterwards start from nothing instead of adding duplicates.
		/// </summary>
		public virtual void InitControls()
		{
			mMenuItems.Clear();

		}


		public MenuControl GetSelectedMenuItem()
		{
			return mMenuItems[SelectionIndex];
		}

		void BlockInput()
		{
			// Disables control ids 0 to 254 except the phone navigation controls and id 202, which
			// stay usable so the menu can still be driven.
			if (BlockPlayerInputEntirely) {
				for (int i = 0; i < 255; i++) {
					switch (i) {
						case (int)GTA.Control.PhoneUp:
						case (int)GTA.Control.PhoneDown:
						case (int)GTA.Control.PhoneLeft:
						case (int)GTA.Control.PhoneRight:
						case (int)GTA.Control.PhoneSelect:
						case (int)GTA.Control.PhoneCancel:
						case 202:
							continue;
					}

					MLGNative.DisableControlAction(i);
				}
			} else if (BlockPlayerInputPartially) {
				MLGNative.DisableControlAction((int)GTA.Control.FrontendPauseAlternate);
				MLGNative.DisableControlAction(244);
				MLGNative.DisableControlAction(85);
				MLGNative.DisableControlAction(37);
				MLGNative.DisableControlAction(19);
				MLGNative.DisableControlAction(27);
				MLGNative.DisableControlAction(140);
				MLGNative.DisableControlAction(80);
				MLGNative.DisableControlAction(73);
				MLGNative.DisableControlAction(20);
				MLGNative.DisableControlAction(43);
				MLGNative.DisableControlAction(48);
			}
		}

		public void RefreshControls()
		{
			InitControls();
			if (OnCreateMenuItems != null)
				OnCreateMenuItems(this, null);
			// An index left over from the old list is reset to 0 when it falls outside the rebuilt
			// one.
			if (SelectionIndex < 0 || SelectionIndex > mMenuItems.Count - 1)
				SelectionIndex = 0;

			if (WindowEnabled) {
				if (GetUsableMenuItemCount() > 0) {
					
					// Moves forward past skipped rows, wrapping to 0, and gives up after the third
					// wrap. For rows [Devider, Button] with index 0 the loop stops at 1.
					int wrapCount = 0;
					while (true) {
						if (mMenuItems [SelectionIndex].IsSkipped()) {
							SelectionIndex++;
						} else
							break;
						if (SelectionIndex > mMenuItems.Count - 1) {
							SelectionIndex = 0;
							wrapCount++;
						}
						if (wrapCount > 2)
							break;
					}

					if (OnMenuControlsFinish != null)
						OnMenuControlsFinish (this, null);
				}
			}
		}

		public void Close()
		{
			OnClose();
			Manager.MenuList.Remove(this);
		}

		public void AddMenuInfo(string InfoText)
		{
			AddMenuItem(new GUI.Devider(){ Height = 5, BackgroundColor = System.Drawing.Color.Transparent});
			AddMenuItem(new GUI.Devider(){ Height = 2, BackgroundColor = System.Drawing.Color.Black});
			AddMenuItem(new GUI.Label(){ Text = InfoText});	
		}

		public virtual void OnClose()
		{
			if (OnMenuClose != null) {
				OnMenuClose (this, null);
			}
		}

		/// <summary>
		/// Same build as RefreshControls but runs at most until it succeeds. Because it is called
		/// from DrawMenu, it is lazy.
		/// </summary>
		private void Init()
		{
			if (!mHasInit) {
				InitControls();
				if (OnCreateMenuItems != null)
					OnCreateMenuItems (this, null);

				if (GetUsableMenuItemCount() > 0)
				{
					if (SelectionIndex < 0 || SelectionIndex > mMenuItems.Count - 1)
						SelectionIndex = 0;
					while (true) {
						if (!mMenuItems [SelectionIndex].IsSkipped()) {
							break;
						}
						SelectionIndex++;
						if (SelectionIndex > mMenuItems.Count - 1)
							SelectionIndex = 0;
					}
				
						mHasInit = true;

					if (OnMenuControlsFinish != null)
						OnMenuControlsFinish (this, null);
				}
				else
				{
					// With no usable rows mHasInit stays false, so the next frame retries.
					SelectionIndex = -1;
				}
			}
		}


		public void DrawMenu()
		{
			// Init must come first so that UpdateSetSelectedItem searches a built list.
			Init ();
			UpdateSetSelectedItem ();

			Function.Call ((Hash)0xB8A850F20A067EB6, 76, 84);
			Function.Call ((Hash)0xF5A2C681787E579D, 0.0f, 0.0f, 0.0f, 0.0f);
			// Default grey, replaced by the HUD colour of the player's character when the model
			// matches one of three; a custom theme overrides both.
			System.Drawing.Color themeColor = System.Drawing.Color.FromArgb(180, 180, 180);
			if (Game.Player.Character.Model.Hash == new GTA.Model (GTA.Native.PedHash.Michael).Hash)
				themeColor = MLGNative.GetHUDColor (HudColour.MICHAEL);
			else if (Game.Player.Character.Model.Hash == new GTA.Model (GTA.Native.PedHash.Franklin).Hash)
				themeColor = MLGNative.GetHUDColor (HudColour.FRANKLIN);
			else if (Game.Player.Character.Model.Hash == new GTA.Model (GTA.Native.PedHash.Trevor).Hash)
				themeColor = MLGNative.GetHUDColor (HudColour.TREVOR);

			if (mCustomThemeEnabled)
				themeColor = mThemeColor;

			// 71 is the header height, so rows start beneath the title when one is set.
			int yOffset = 0;
			if (TitleText != "")
				yOffset = 71;

			int processedYOffset = yOffset;

			// Scrolls by starting above the top by the heights of rows 10 up to the selection.
			// With a title, 26-px rows and SelectionIndex 13: yOffset is 71 - 78 = -7, rows 0 to 2
			// are skipped, row 3 is drawn at 71 and row 13 at 331.
			if (SelectionIndex > 10) {
				mOverflowAmount = (SelectionIndex - 10);
				for (int i = 10; i < SelectionIndex; i++) {
					yOffset -= mMenuItems [i].GetItemHeight ();
				}
			}


			for (int i = 0; i < mMenuItems.Count; i++) {
				
				// Rows starting more than 4 px above the first row line are only measured, not
				// drawn.
				if (yOffset < processedYOffset - 4) {
					yOffset += mMenuItems [i].GetItemHeight ();
				} else {
					// Drawing stops once a row would start below 500 px.
					if (yOffset > 500)
						break;
					bool selected = i == SelectionIndex;
					if (!WindowEnabled)
						selected = false;
					
					mMenuItems [i].RenderItem (this, 0, yOffset, themeColor, selected);
					yOffset += mMenuItems [i].GetItemHeight ();
				
				}
			}

			// The header is drawn after the rows, at a fixed position that does not depend on
			// scrolling.
			if (TitleText != "") {
				GTANative.DrawRectangle (new RectangleF (WindowPosition.X, WindowPosition.Y, Width, 71), themeColor);
				if (TitleBackground != null)
					GTANative.DrawSpriteCentered (TitleBackground, new Point (WindowPosition.X + (Width / 2), WindowPosition.Y + 35), new Size (Width, 71), 0f, System.Drawing.Color.FromArgb (255, 255, 255, 255));
				GTANative.DrawText (TitleText, new Point (WindowPosition.X + Width / 2, WindowPosition.Y + 16), TitleSize, TitleColor, TitleFont, GTAFontAlign.Center, GTAFontStyleOptions.None);
				if (TitleOverlay != null)
					GTANative.DrawSpriteCentered (TitleOverlay, new Point (WindowPosition.X + (Width / 2), WindowPosition.Y + 35), new Size (Width, 71), 0f, System.Drawing.Color.FromArgb(150, 255, 255, 255));
			}

			// yOffset now marks the end of the last drawn row, so the arrow strip sits directly
			// under the visible list.
			if (GetUsableMenuItemCount () > 10) {
				GTANative.DrawRectangle (new RectangleF (WindowPosition.X, WindowPosition.Y + yOffset, Width, 32), System.Drawing.Color.FromArgb (170, 0, 0, 0));
				GTANative.DrawSpriteCentered (new SpriteDefinition ("commonmenu", "shop_arrows_upanddown"), new System.Drawing.PointF (WindowPosition.X + (Width / 2f), WindowPosition.Y + yOffset + 16), new Size (32, 32), 0f, System.Drawing.Color.White);
			}

			// Runs after rendering because RenderItem has just refreshed each row's mouse flags
			// for this frame.
			Update ();
			Function.Call ((Hash)0xE3A3DB414A373DAB);
		}

		/// <summary>
		/// Matches by reference and raises OnMenuHighlightItem only when the control is found; the
		/// request is dropped either way.
		/// </summary>
		public void UpdateSetSelectedItem()
		{
			for (int i = 0; i < mMenuItems.Count; i++) {
				if (mSetSelectionControl != null) {
					if (mMenuItems [i] == mSetSelectionControl) {
						this.SelectionIndex = i;
						mSetSelectionControl = null;
						if (OnMenuHighlightItem != null)
							OnMenuHighlightItem (this, null);
						break;
					}
				}
			}
			mSetSelectionControl = null;
		}

		public virtual void Update()
		{
			BlockInput ();

			// Clicking an unselected row only selects it. Clicking the selected row calls its
			// OnSelect without raising this menu's OnSelect event, unlike Select.
			for (int i = 0; i < mMenuItems.Count; i++) {
				if (!mMenuItems [i].IsSkipped ()) {
					if (mMenuItems [i].WasMousePressed) {
						if (SelectionIndex == i) {
							PlaySelectSound ();
							mMenuItems [i].OnSelect ();
						} else {
							PlayNavigateSound ();
							SelectionIndex = i;
						}
					}
				}
			}
		}

		public virtual void ConstantUpdate()
		{

		}

		/// <summary>
		/// Rows whose IsSkipped returns false; the navigation loops rely on this being above 0 to
		/// terminate.
		/// </summary>
		int GetUsableMenuItemCount()
		{
			int count = 0;

			foreach (MenuControl control in mMenuItems) {

				if (!control.IsSkipped())
					count++;
			}

			return count;
		}

		/// <summary>
		/// Steps backwards with wrap until it reaches a usable row. For [Button, Devider, Button]
		/// at index 0 it lands on 2.
		/// </summary>
		public virtual void NavigateUp()
		{
			
			if (GetUsableMenuItemCount () > 0) {
				while (true) {
					SelectionIndex--;
					if (SelectionIndex < 0)
						SelectionIndex = mMenuItems.Count - 1;

					if (!mMenuItems [SelectionIndex].IsSkipped())
						break;
				}

				BaseMenu.PlayNavigateSound();
				if (OnMenuPressUp != null)
					OnMenuPressUp (this, null);
				if (OnMenuHighlightItem != null)
					OnMenuHighlightItem (this, null);
			}
		}

		/// <summary>
		/// Mirror of NavigateUp. From index 2 in [Button, Devider, Button] it wraps to 0.
		/// </summary>
		public virtual void NavigateDown()
		{
			if (GetUsableMenuItemCount () > 0) {
				while (true) {
					SelectionIndex++;

					if (SelectionIndex > mMenuItems.Count - 1)
						SelectionIndex = 0;

					if(!mMenuItems [SelectionIndex].IsSkipped())
						break;
				}
				BaseMenu.PlayNavigateSound();
				if (OnMenuPressDown != null)
					OnMenuPressDown (this, null);
				if (OnMenuHighlightItem != null)
					OnMenuHighlightItem (this, null);
			}
		}

		public void AddMenu(BaseMenu m)
		{
			Manager.AddMenu(m);
		}

		/// <summary>
		/// The row's handler runs before the menu-level OnSelect event.
		/// </summary>
		public virtual void Select()
		{
			if (mMenuItems.Count > 0 && SelectionIndex >= 0) {
				mMenuItems [SelectionIndex].OnSelect ();
				if (OnSelect != null) {
					OnSelect (this, null);
				}
			}
		}

		/// <summary>
		/// Left and right input is passed to the selected row, which decides what it means.
		/// </summary>
		public void NavigateRight()
		{
			if (mMenuItems.Count > 0 && SelectionIndex >= 0) {
				mMenuItems [SelectionIndex].OnRight ();
			}
		}

		public void NavigateLeft()
		{
			if (mMenuItems.Count > 0 && SelectionIndex >= 0) {
				mMenuItems [SelectionIndex].OnLeft ();
			}
		}

		public static void PlayNavigateSound()
		{
			GTA.Game.PlaySound("NAV_UP_DOWN", "HUD_FRONTEND_DEFAULT_SOUNDSET");
		}

		public static void PlaySelectSound()
		{
			GTA.Game.PlaySound ("OK", "HUD_FRONTEND_DEFAULT_SOUNDSET");
		}
	}
}
