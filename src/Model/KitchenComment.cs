/*
 * Kitchen comment data: its items, whether several may be picked (Multiple), and its Order among
 * steps.
 */
using System.Collections.Generic;

namespace Prise_de_commande_PRIVIVAN.Model
{
    public class KitchenComment :  ModelBase
    {
        public override string Code { get; set; }

        public override string Caption { get; set; }

        public bool Multiple { get; set; }

        public int Order { get; set; }

        public List<KitchenCommentItem> Items { get; set; }
    }
}
