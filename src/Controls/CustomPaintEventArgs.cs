/*
 * Carries the data for a custom paint callback: the Graphics object and clip rectangle of an
 * ordinary paint event, plus an arbitrary data object and two brushes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Définit la classe d'événement CustomPaint
    /// </summary>
    public class CustomPaintEventArgs : PaintEventArgs
    {
        public Brush BackColor { get; set; }
        public Brush ForeColor { get; set; }
        public Object Data { get; set; }

        /// <summary>
        /// The arguments are stored exactly as given, with no null checks.
        /// </summary>
        public CustomPaintEventArgs(Graphics graphics, Rectangle clipRectangle, Object data, Brush backColor, Brush foreColor)
            :
            base(graphics, clipRectangle)
        {
            this.BackColor = backColor;
            this.ForeColor = foreColor;
            this.Data = data;
        }
    }
}
