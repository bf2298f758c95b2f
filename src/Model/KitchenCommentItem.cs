/*
 * Plain data holder for a kitchen comment: its caption, whether it is selected, and its sort
 * order.
 */
namespace Prise_de_commande_PRIVIVAN.Model {
    public class KitchenCommentItem {
        public string Caption {
            get;
            set;
        }
        public bool Selected {
            get;
            set;
        }
        public int Order {
            get;
            set;
        }
    }
}
