/*
 * A static text row: a Button whose IsSkipped override returns true, with its text optionally set
 * at construction.
 */
using GTA;
using GTA.Native;

namespace valsatro.GUI
{
    public class Label : Button
    {
        public Label()
        {
        }
        public Label(string text)
        {
            this.Text = text;
        }
        public override bool IsSkipped()
        {
            return true;
        }
    }
}
