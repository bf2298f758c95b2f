/*
 * Adapts PictureButtonControl to IEBPButton by mapping Text and Image onto LabelText and
 * ButtonImage and adding Data, the object a click handler reads back from the sender.
 */
using System.Drawing;
using System.Windows.Forms;
using PictureButton;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Picture button carrying Data; its label, which shows Text, is there only when displayText.
    /// </summary>
    public class ImageButton : PictureButtonControl, IEBPButton
    {
        public ImageButton(bool displayText)
        {
            // Stretched so the picture fills the button whatever its size.
            SizeMode = PictureBoxSizeMode.StretchImage;
            if (!displayText)
            {
                label1.Visible = false;
                label1.Height = 0;
            }
        }

        public override string Text
        {
            get { return LabelText; }
            set { LabelText = value; }
        }

        public object Data { get; set; }

        public Image Image
        {
            get { return ButtonImage; }
            set { ButtonImage = value; }
        }
    }
}
