/*
 * Exposes a read-only background image that implementing controls provide to callers.
 */
using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    public interface IControlBackground
    {
        Image BackgroundImage { get; }
    }
}
