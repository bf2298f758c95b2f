/*
 * Reuses KitchenCommentItem unchanged under the view-model namespace and adds no members.
 */
using Prise_de_commande_PRIVIVAN.Model;


namespace Prise_de_commande_PRIVIVAN.ViewModel {
	public class KitchenCommentItemViewModel : KitchenCommentItem {}
}
