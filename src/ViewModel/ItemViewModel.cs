/*
 * Adds order-entry behaviour to an item. It gives boolean views of the restaurant flag bits and a
 * cached single line of text built from the selected kitchen comments. It opens dialogs to edit
 * kitchen comments and to enter a menu's quantity and contents, and it can copy its scalar fields.
 * ShowKitchenComment fills KitchenComments with a deep copy of the configured comments for this
 * item's Code, and KitchenCommentFormated reads from that copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
    public class ItemViewModel : Item, ICloneable
    {
        #region Cafe Flag data

        public bool IsMenu
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.Menu);
            }
        }

        public bool IsMenuLigne
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.MenuLigne);
            }
        }

        public bool IsPrinted
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.Printed);
            }
        }

        public bool IsASuivre
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.ASuivre);
            }
        }

        public bool IsCommentaireCuisine
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.CommentaireCuisine);
            }
        }

        public bool IsCommentaireCuisineMaitre
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.CommentaireCuisineMaitre);
            }
        }

        public bool IsArtLieMenu
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.ArtLieMenu);
            }
        }

        public bool IsDefault
        {
            get
            {
                return IsCafeFlag(Item.FlagResto.Default);
            }
        }

        /// <summary>
        /// True only when every bit of flag is set in CafeFlag. For example, with CafeFlag 0x1008,
        /// testing Menu (0x8) gives 0x8 == 0x8, which is true, and testing ASuivre (0x1) gives 0,
        /// which is false.
        /// </summary>
        private bool IsCafeFlag(Item.FlagResto flag)
        {
            return ((this.CafeFlag & flag) == flag);
        }

        #endregion Cafe Flag data

        /// <summary>
        /// Cache for KitchenCommentFormated; it stays null until at least one selected caption has
        /// been found.
        /// </summary>
        private string kitchenCommentFormated;

        public string KitchenCommentFormated
        {
            get
            {
                if (this.KitchenComments == null)
                {
                    return null;
                }

                // Once the text is built, later calls return it as is without walking the lists
                // again.
                if (this.kitchenCommentFormated == null)
                {
                    var list = new List<string>();
                    // Groups are sorted by Order, then the items within each group by Order. If
                    // group 1 has A selected and group 2 has B selected and C unselected, the
                    // result is "A - B".
                    foreach (KitchenComment comments in this.KitchenComments.OrderBy(comments => comments.Order))
                    {
                        foreach (KitchenCommentItem commentItem in comments.Items.OrderBy(commentItem => commentItem.Order))
                        {
                            if (commentItem.Selected){
                                list.Add(commentItem.Caption);
                            }
                        }
                    }
                    // If nothing is selected, the cache stays null, so the getter returns null and
                    // walks the lists again on the next call.
                    if (list.Count > 0)
                    {
                        this.kitchenCommentFormated = string.Join(" - ", list.ToArray());
                    }
                }
                return this.kitchenCommentFormated;
            }
        }

        public void ShowKitchenComment()
        {
            // Runs only when the configuration has at least one comment group for this Code.
            // Otherwise KitchenComments is left unchanged.
            if (Program.RestaurantConfiguration.Items[this.Code].KitchenComments != null && Program.RestaurantConfiguration.Items[this.Code].KitchenComments.Count > 0)
            {
                // We deep copy the list of comments
                this.KitchenComments = ObjectCopier.Clone<List<KitchenComment>>(Program.RestaurantConfiguration.Items[this.Code].KitchenComments, new Type[] { typeof(KitchenCommentViewModel), typeof(KitchenCommentItemViewModel) });
                
                // The dialog edits this item's own copy, so the shared configuration list keeps
                // its original selections.
                // Pour editer les commentaires cuisine.
                using (KitchenCommentView kitchenCommentView = new KitchenCommentView(this.KitchenComments))
                {
                    // The dialog is modal, and its result is not checked here.
                    kitchenCommentView.ShowDialog();
                }
            }
        }


        public void ShowMenu()
        {
            if (this.IsMenu)
            {
                // Set before the dialog opens so that a cancelled entry leaves a quantity of 1.
                this.Quantities = 1;
//demande de la quantité
                        using (NumberPanel numberPanel = new NumberPanel("Nombre de menus"))
                        {
                            // The quantity and components change only on OK.
                            if (numberPanel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                this.Quantities = numberPanel.Number;
                                // Replaced with a new, empty set before the menu dialog opens, so
                                // choices from an earlier run are dropped.
                                this.Components = new GenericsData<Item>();
//on affiche le menu
                                using (MenuView menuView = new MenuView(this, false))
                                {
                                    menuView.ShowDialog();
                                }
                            }
                        }
            }
		}

        #region ICloneable Members

        /// <summary>
        /// Copies only the scalar fields. Components and KitchenComments stay null in the copy, and
        /// the cached comment text is rebuilt on demand.
        /// </summary>
        public ItemViewModel Clone()
        {
            return new ItemViewModel()
            {
                CafeFlag = this.CafeFlag,
                Caption = this.Caption,
                Code = this.Code,
                Cost = this.Cost,
                Discount = this.Discount,
                Level = this.Level,
                LineType = this.LineType,
                Menu = this.Menu,
                MenuLevel = this.MenuLevel,
                PurchasePrice = this.PurchasePrice,
                Quantities = this.Quantities,
                Stock = this.Stock,
                TarifOneHT = this.TarifOneHT,
                TarifOneTTC = this.TarifOneTTC,
                VATRates = this.VATRates,
            };
        }

        #endregion ICloneable Members

        /// <summary>
        /// The interface version returns the same typed copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
