using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Transparent label drawn as a link: underlined text in the link colour.
    /// </summary>
    public class TransparentLinkLabel : TransparentLabel
    {
        public TransparentLinkLabel() : base()
        {
            ForeColor = Color.Blue;
            Font = new Font(Font, FontStyle.Underline);
        }
    }
}
