/*
 * Standard button with an extra Data property that holds any object.
 */
using System.Windows.Forms;

namespace Prise_de_commande_PRIVIVAN
{
    class DataButton : Button
    {
        public object Data
        {
            get;
            set;
        }
    }
}
