/*
 * Draws a label's text over the background painted by TransparentControlBase. The horizontal
 * placement comes from TextAlign, which is mapped onto a StringFormat. If no background-providing
 * parent has been seen, it also fills a lazily created off-screen bitmap with the parent's back
 * color. The text itself always goes straight to the paint surface.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Transparented label class
    /// </summary>
    public class TransparentLabel : TransparentControlBase
    {
        #region Class attributes
        /// <summary>
        /// Every paint shares this format, and TextAlign edits it in place. Until TextAlign is set,
        /// it keeps the StringFormat defaults, which match the TopLeft value of alignment.
        /// </summary>
        private StringFormat format;
        private ContentAlignment alignment = ContentAlignment.TopLeft;
        /// <summary>
        /// The bitmap is created at the first qualifying paint, using the client size at that
        /// moment, and is reused afterwards; a later resize does not recreate it.
        /// </summary>
        private Bitmap off_screen;
        #endregion

        #region Class constructor
        public TransparentLabel() : base()
        {
            format = new StringFormat();
        }
        #endregion

        #region Public properties
        public ContentAlignment TextAlign
        {
            get { return alignment; }
            set 
            {
                alignment = value;
                // Only the three Top values update the format; any other alignment is stored but
                // keeps the previous format settings. All three put the text at the top.
                switch (alignment)
                {
                    case ContentAlignment.TopRight:
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopLeft:
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Near;
                        break;
                }
            }
        }
        #endregion


        protected override void OnPaint(PaintEventArgs e)
        {
            // Without an IControlBackground parent the off-screen bitmap is filled first; the
            // text is drawn in both cases.
            if (!this.HasBackground)
            {
                if (off_screen == null)
                    off_screen = new Bitmap(ClientSize.Width, ClientSize.Height);
                using (Graphics gOff = Graphics.FromImage(off_screen))
                using (SolidBrush bTrans = new SolidBrush(Parent.BackColor))
                {
                    // The bitmap is first cleared to the label's own back color, then covered by a
                    // rectangle of the parent's back color over the whole client area.
                    gOff.Clear(BackColor);
                    gOff.FillRectangle(bTrans, ClientRectangle);
                }
            }
            using (SolidBrush b = new SolidBrush(ForeColor))
            {
                // The layout rectangle spans the full control from 0,0, so the format alone
                // decides where the text sits within it.
                e.Graphics.DrawString(Text,
                    Font,
                    b,
                    new RectangleF(0, 0, Width, Height),
                    format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The bitmap exists only after a paint without a background parent, hence the null
            // check.
            if (disposing && off_screen != null)
                off_screen.Dispose();
            base.Dispose(disposing);
        }
    }
}
