/*
 * A row that steps through Choices with left and right, wrapping at both ends. Each step raises
 * ValueChanged, and the current choice is shown as the row's suffix text.
 */
using System;
using System.Drawing;
using GTA;
using GTA.Native;
using System.Windows.Forms;

namespace valsatro.GUI
{
    public class Multichoice : Button
    {
        public string[] Choices;
        /// <summary>
        /// This field is public so owners such as MainMenu can seed it. It must stay in
        /// 0..Choices.Length-1 and Choices must be non-empty, because GetSelectedChoice and
        /// RenderItem index Choices directly.
        /// </summary>
        public int m_SelectionIndex = 0;

        public event EventHandler ValueChanged;

        public string GetSelectedChoice()
        {
            return Choices[m_SelectionIndex];
        }

        public int GetChoiceIndex()
        {
            return m_SelectionIndex;
        }

        public override void OnSelect()
        {
            base.OnSelect();
        }
        public override void OnLeft()
        {
            m_SelectionIndex--;
            // With 21 choices, stepping left from 0 wraps to 20.
            if (m_SelectionIndex < 0) m_SelectionIndex = Choices.Length - 1;

            if (ValueChanged != null) ValueChanged(this, null);

            PlayTinkerSound();

            base.OnLeft();
        }
        public override void OnRight()
        {
            m_SelectionIndex++;
            if (m_SelectionIndex > Choices.Length - 1) m_SelectionIndex = 0;
            if (ValueChanged != null) ValueChanged(this, null);

            PlayTinkerSound();
            base.OnRight();
        }
        public override void RenderItem(BaseMenu parentMenu, int xOffset, int yOffset, Color themeColor, bool selected)
        {
            base.RenderItem(parentMenu, xOffset, yOffset, themeColor, selected);
            // Selected rows read "< Hi >", and other rows read just "Hi".
            SuffixText = string.Format("{0}{1}{2}",
                (selected ? "< " : ""), Choices[m_SelectionIndex], (selected ? " >" : ""));
        }

    }
}
