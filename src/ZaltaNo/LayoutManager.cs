/*
 * Keeps a container's last known size and, on request, moves and resizes registered controls by
 * percentages of how much the container grew or shrank since the previous call.
 */
using System.Windows.Forms;
using System.Collections;

namespace ZaltaNo
{
    public class LayoutManager
    {
        private Control m_container = null;
        private int m_nWidth = 0;
        private int m_nHeight = 0;
        private ArrayList m_items = new ArrayList();

        public System.Collections.ArrayList Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// Must be called before alignItems, because it sets the container and the reference size
        /// from which the first deltas are measured.
        /// </summary>
        public void init(Control container)
        {
            m_container = container;
            m_nWidth = container.Width;
            m_nHeight = container.Height;
        }

        public void alignItems()
        {
            int nDeltaW = m_container.Width - m_nWidth;
            int nDeltaH = m_container.Height - m_nHeight;

            // Storing the new size makes the next call measure only further change, so the same
            // delta is not applied twice.
            m_nWidth = m_container.Width;
            m_nHeight = m_container.Height;

            // Every entry in Items must be a LayoutManagerItem, or the loop's cast fails.
            foreach (LayoutManagerItem lim in m_items)
            {
                align(lim, nDeltaW, nDeltaH);
            }
        }

        private void align(LayoutManagerItem lim, int nDeltaW, int nDeltaH)
        {
            int nLeft = lim.Ctrl.Left;
            int nTop = lim.Ctrl.Top;

            int nRight = nLeft + lim.Ctrl.Width;
            int nBottom = nTop + lim.Ctrl.Height;

            // Multiplying in long keeps a large delta times a percentage from overflowing, and the
            // division truncates toward zero. For example, if the width grows by 40 with left 50
            // and right 100, the left edge moves 20 and the right edge moves 40, so the width
            // grows by 20.
            nLeft += (int)((long)nDeltaW * (long)lim.AdjustLeftPct / 100);
            nTop += (int)((long)nDeltaH * (long)lim.AdjustTopPct / 100);
            nRight += (int)((long)nDeltaW * (long)lim.AdjustRightPct / 100);
            nBottom += (int)((long)nDeltaH * (long)lim.AdjustBottomPct / 100);

            lim.Ctrl.Left = nLeft;
            lim.Ctrl.Top = nTop;
            lim.Ctrl.Width = nRight - nLeft;
            lim.Ctrl.Height = nBottom - nTop;
        }

       
    }
}
