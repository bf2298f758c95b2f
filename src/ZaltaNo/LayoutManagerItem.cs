/*
 * Pairs a control with four fixed percentages that tell LayoutManager how far each edge follows
 * the container's change in size.
 */
using System.Windows.Forms;

namespace ZaltaNo
{
    public class LayoutManagerItem
    {
        private Control m_ctrl = null;
        private uint m_leftAdjustPct = 0;
        private uint m_rightAdjustPct = 0;
        private uint m_topAdjustPct = 0;
        private uint m_bottomAdjustPct = 0;

        /// <summary>
        /// The percentages are unsigned, so an edge can only move in the same direction as the
        /// container change. A value of 0 pins the edge, 100 moves it by the full change, and
        /// values above 100 move it further.
        /// </summary>
        public LayoutManagerItem(Control ctrl, uint leftAdjustPct,
                                                    uint topAdjustPct, uint rightAdjustPct,
                                                    uint bottomAdjustPct)
        {
            m_ctrl = ctrl;
            m_leftAdjustPct = leftAdjustPct;
            m_topAdjustPct = topAdjustPct;
            m_rightAdjustPct = rightAdjustPct;
            m_bottomAdjustPct = bottomAdjustPct;
        }

        public Control Ctrl
        {
            get { return m_ctrl; }
        }

        public uint AdjustLeftPct
        {
            get { return m_leftAdjustPct; }
        }

        public uint AdjustTopPct
        {
            get { return m_topAdjustPct; }
        }

        public uint AdjustRightPct
        {
            get { return m_rightAdjustPct; }
        }

        public uint AdjustBottomPct
        {
            get { return m_bottomAdjustPct; }
        }
    }

   
}
