/*
 * Holds the current order context: the chosen waiter, table and family, each null until set. It
 * also holds three line colors with fixed defaults: blue for item lines, green for follow lines
 * and red for closing follow lines.
 */
using System.Drawing;
using Prise_de_commande_PRIVIVAN.ViewModel;

namespace Prise_de_commande_PRIVIVAN.Model
{
    public class OrderConfiguration
    {
        #region Propriétés
        public WaiterViewModel Waiter { get; set; }
        public TableViewModel Table { get; set; }
        public FamilyViewModel Family { get; set; }
        public Color ColorLineItem { get; set; }
        public Color ColorLineFollow { get; set; }
        public Color ColorLineFollowClosing { get; set; }
        #endregion


        public OrderConfiguration()
        {
            this.Waiter = null;
            this.Table = null;
            this.Family = null;
            this.ColorLineItem = Color.Blue;
            this.ColorLineFollow = Color.Green;
            this.ColorLineFollowClosing = Color.Red;
        }
    }
}
