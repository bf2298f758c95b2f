/*
 * Painting is done in layers: the whole client area is filled with StartColor, the end band is
 * painted over it in EndColor, the middle rectangle is then overwritten by GradientFill.Fill, and
 * Text is drawn last, centred in the full client area.
 */
using System.Drawing;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Helpers;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Button painted with a gradient from StartColor to EndColor. The gradient runs in
    /// FillDirection between StartOffset and the far edge less EndOffset; outside it, the
    /// nearest colour fills the rest.
    /// </summary>
    public class GradientFilledButton : Control
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public GradientFill.FillDirection FillDirection { get; set; }
        public int StartOffset { get; set; }
        public int EndOffset { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            using (SolidBrush start = new SolidBrush(StartColor))
            using (SolidBrush end = new SolidBrush(EndColor))
            {
                e.Graphics.FillRectangle(start, rc);
                // Any direction other than TopToBottom is painted across the width instead.
                if (FillDirection == GradientFill.FillDirection.TopToBottom)
                {
                    e.Graphics.FillRectangle(end, 0, rc.Bottom - EndOffset, rc.Width, EndOffset);
                    // With height 40, StartOffset 5 and EndOffset 5, the gradient covers y 5 to
                    // 35, and y 35 to 40 already holds EndColor.
                    rc = new Rectangle(0, StartOffset, rc.Width, rc.Height - StartOffset - EndOffset);
                }
                else
                {
                    e.Graphics.FillRectangle(end, rc.Right - EndOffset, 0, EndOffset, rc.Height);
                    rc = new Rectangle(StartOffset, 0, rc.Width - StartOffset - EndOffset, rc.Height);
                }
            }
            // When the offsets add up to the full size or more, the rectangle is empty or negative
            // and is skipped, so only the solid bands show.
            if (rc.Width > 0 && rc.Height > 0)
                GradientFill.Fill(e.Graphics, rc, StartColor, EndColor, FillDirection);

            using (SolidBrush text = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(Text, Font, text, ClientRectangle, format);
            }
            base.OnPaint(e);
        }
    }
}
