/*
 * A row whose IsSkipped returns true and whose height is ImageSize.Height. RenderItem draws Sprite
 * at full size with its top-left at the menu's left edge and this row's offset, passing the image
 * center to DrawSpriteCentered.
 */
using System.Drawing;
using GTA;
using GTA.Native;

namespace valsatro.GUI
{
    public class PictureBox : MenuControl
    {
        public SpriteDefinition Sprite;
        public Size ImageSize = new Size();

        public override int GetItemHeight()
        {
            return ImageSize.Height;
        }
        public override bool IsSkipped()
        {
            return true;
        }

        public override void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset, Color themeColor, bool selected)
        {
            GTANative.DrawSpriteCentered(Sprite, new Point(parentMenu.WindowPosition.X+ImageSize.Width/2,parentMenu.WindowPosition.Y+yOffset+ImageSize.Height/2), ImageSize, 0, Color.White);
        }


    }
}
