using System.Drawing;
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
    public static class TransparentHelper
    {
        /// <summary>
        /// The rectangle of the form's background image that lies under the control: its bounds
        /// offset by the location of every parent up to the form.
        /// </summary>
        public static Rectangle FillBounds(Control control, Rectangle bounds)
        {
            for (Control parent = control.Parent; parent != null && !(parent is System.Windows.Forms.Form); parent = parent.Parent)
                bounds.Offset(parent.Location);
            return bounds;
        }
    }
}
