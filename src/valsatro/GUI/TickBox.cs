/*
 * A row that flips IsChecked on each select and shows the state as a suffix icon. RenderItem picks
 * one of four CommonMenu sprites by checked state and by whether the row is selected, using the B
 * variants when it is selected.
 */
using System.Drawing;
using GTA;
using GTA.Native;

namespace valsatro.GUI
{
    public class TickBox : Button
    {
        public bool IsChecked = false;

        public TickBox()
        {
        }
        public TickBox(string text)
        {
            this.Text = text;
        }


        public override void OnSelect()
        {
            // The toggle runs before base.OnSelect, so anything there sees the new state.
            IsChecked = !IsChecked;
            base.OnSelect();
        }
        public override void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset, Color themeColor, bool selected)
        {
            base.RenderItem(parentMenu, xOffset, yOffset, themeColor, selected);
            if (IsChecked)
                SuffixIcon = (selected ? new SpriteDefinition("CommonMenu", "Shop_Box_TickB") : new SpriteDefinition("CommonMenu", "Shop_Box_Tick"));
            else
                SuffixIcon = (selected ? new SpriteDefinition("CommonMenu", "Shop_Box_BlankB") : new SpriteDefinition("CommonMenu", "Shop_Box_Blank"));
        }
    }
}
