/*
 * Holds the colors used to show table states, with defaults set in the constructor.
 */
using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Model
{
    public class OptionsTables
    {

        public Color[] ColorFollow;

        public Color ColorTextFree { get; set; }
        public Color ColorBackFree { get; set; }

        public Color ColorBusy { get; set; }
        public Color ColorToCash { get; set; }

        public OptionsTables()
        {
            ColorTextFree = Color.Green;
            ColorBusy = Color.Red;
            ColorToCash = Color.Blue;
            ColorBackFree = SystemColors.Control;
            // Ten follow colors, each starting as the system control color, which is also the free
            // background color.
            ColorFollow = new Color[10];

            for (int i = 0; i < 10; i++)
            {
                ColorFollow[i] = SystemColors.Control;
            }
        }
    }

}
