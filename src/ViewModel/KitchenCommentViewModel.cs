/*
 * Adds nothing to KitchenComment; it exposes the same members under ViewModel.
 */
using Prise_de_commande_PRIVIVAN.Model;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public class KitchenCommentViewModel : KitchenComment
    {
    }
}
