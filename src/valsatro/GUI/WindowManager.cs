/*
 * Keeps a stack of menus in MenuList, with the last entry as the top one. OnTick reads phone
 * controls through NativeInputManager and routes cancel, select and navigation to the top menu,
 * with cancel popping it off. OnTick then calls Update, which runs ConstantUpdate on every menu,
 * draws only the top one, and carries out any close-all requested through CloseAllMenus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace valsatro.GUI
{
    public class WindowManager
    {
        public List<BaseMenu> MenuList = new List<BaseMenu>();
        public bool managerWindowsNeedsClosing = false;


        public WindowManager()
        {   
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
        }
        public void CloseCurrentWindow()
        {
            if (MenuList.Count > 0)
            {
                MenuList[MenuList.Count - 1].OnClose();
                // OnClose runs before removal, and the list is left unchanged when it is empty.
                MenuList.RemoveAt(MenuList.Count - 1);
                GTA.Game.PlaySound("CANCEL", "HUD_FRONTEND_DEFAULT_SOUNDSET");

            }
        }
        public void OnTick(object sender, EventArgs e)
        {
            int baseholdlength = 20;
            if (MenuList.Count > 0)
            {
                // Fires on the first tick of a press and then every 4 ticks once the control has
                // been held past 20 ticks, so holding a button repeats the action.
                if (NativeInputManager.IsControlJustPressedAndHold((int)GTA.Control.PhoneCancel, baseholdlength))
                {
                    // Keeps FrontendPauseAlternate disabled for the next 15 ticks of
                    // NativeInputManager.
                    NativeInputManager.DisableControlForTicks((int)GTA.Control.FrontendPauseAlternate, 15);//control 200                  
                    CloseCurrentWindow();
                }
                // The count is checked again because the cancel above may have removed the last
                // menu.
                if (MenuList.Count > 0 && NativeInputManager.IsControlJustPressedAndHold((int)GTA.Control.PhoneSelect, baseholdlength))
                    MenuList[MenuList.Count - 1].Select();
                if (MenuList.Count > 0 && NativeInputManager.IsControlJustPressedAndHold((int)GTA.Control.PhoneDown, baseholdlength))
                    MenuList[MenuList.Count - 1].NavigateDown();
                if (MenuList.Count > 0 && NativeInputManager.IsControlJustPressedAndHold((int)GTA.Control.PhoneUp, baseholdlength))
                    MenuList[MenuList.Count - 1].NavigateUp();
                if (MenuList.Count > 0 && NativeInputManager.IsControlJustPressedAndHold((int)GTA.Control.PhoneRight, baseholdlength))
                    MenuList[MenuList.Count - 1].NavigateRight();
                if (MenuList.Count > 0 && NativeInputManager.IsControlJustPressedAndHold((int)GTA.Control.PhoneLeft, baseholdlength))
                    MenuList[MenuList.Count - 1].NavigateLeft();
            }
            Update();
        }
        public void AddMenu(BaseMenu menu)
        {
            menu.Manager = this;
            MenuList.Add(menu);
        }
        private void Update()
        {
            //update all menus every frame (top menu only keyboard/mouse control)
            foreach (BaseMenu o in MenuList)
                {
                    o.ConstantUpdate();
                }
            if (MenuList.Count > 0) //draw on top of game (which also contains parent menus)
            {               
                MenuList[MenuList.Count - 1].DrawMenu();
            }
            // The close-all runs here, after ConstantUpdate and drawing, so MenuList is not
            // cleared while a foreach loops over it. Every menu gets OnClose before Clear.
            if(managerWindowsNeedsClosing)
            {
                foreach (BaseMenu o in MenuList)
                {
                    o.OnClose();
                }
                MenuList.Clear();
                managerWindowsNeedsClosing = false;
            }
        }
        public void CloseAllMenus()
        {
            // Only sets a flag; the menus stay open until the next Update.
            managerWindowsNeedsClosing = true;
        }
        public void RefreshAllMenus()
        {
            foreach (BaseMenu o in MenuList)
            {
                o.RefreshControls();
            }
        }
    }
}
