/*
 * Shows the current table's order in a form with a kitchen tab and, when no article code is given,
 * a ticket tab. The kitchen grid lists items ordered by level, with a follow row heading each
 * level and a kitchen comment row after any item that has one. The ticket grid is built only when
 * its tab is first selected, and it totals quantities per article code. A context menu on the
 * kitchen grid deletes the row under the pointer, updating both the grid's list and
 * Program.OrderConfiguration.Table.Ticket and sending cancellations through Exchange. Clicking the
 * menu column opens a MenuView that merges every ticket item carrying that menu code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Prise_de_commande_PRIVIVAN.Model;
using System.Drawing;
using Prise_de_commande_PRIVIVAN.Helpers;
using Microsoft.WindowsCE.Forms;
using System.Data;
using Prise_de_commande_PRIVIVAN.Controls;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.View
{
	public partial class TicketView : FormBase
	{
		/// <summary>
		/// Null means the full ticket: both tabs are shown and every item is listed. A code hides
		/// the ticket tab and renames the kitchen tab. It also keeps only rows matching the code,
		/// and it blocks deleting follow rows.
		/// </summary>
		private string CodeItem = null;

		#region Constructors

        /// <summary>
        /// Constructor for display all ticket
        /// </summary>
		public TicketView()
		{
			InitializeComponent();

			// Appends the table caption and, in parentheses, its Culteries value to the "Ticket"
			// title set by the designer.
			this.Text += string.Format(" {0} ({1})", Program.OrderConfiguration.Table.Caption, Program.OrderConfiguration.Table.Ticket.Culteries);
			// Subscribed after InitializeComponent, so the designer's SelectedIndex = 0 assignment
			// does not trigger a load of the ticket grid.
			TicketViews.SelectedIndexChanged += new EventHandler(TicketViews_SelectedIndexChanged);
		}

        /// <summary>
        /// Constructor to show only specifique item on kitchen view
        /// </summary>
        /// <param name="CodeItem"></param>
		public TicketView(string CodeItem)
		{
			// Must be assigned before InitializeComponent, because the designer reads CodeItem to
			// decide whether to add the ticket tab and which kitchen tab title to use.
			this.CodeItem = CodeItem;
			InitializeComponent();

			this.Text = "Détail de l'article ";
			this.Text += CodeItem;

			TicketViews.SelectedIndexChanged += new EventHandler(TicketViews_SelectedIndexChanged);
		}

		#endregion

        /// <summary>
        /// event for context menu
        /// </summary>
        /// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The kitchen data is bound on load rather than in the constructors. CreateKitchenData
			// also attaches the MouseDown handler that shows the context menu and opens menu
			// details.
			DataGridKitchen.DataSource = CreateKitchenData();
			DataGridKitchen.ContextMenu = new ContextMenu();
			MenuItem deleteLine = new MenuItem();
			deleteLine.Click += new EventHandler(delete_row);
			deleteLine.Text = StringsRessources.TicketDeleteLine; // "Supprimer la ligne";
			DataGridKitchen.ContextMenu.MenuItems.Add(deleteLine);
		}

		#region Views
        /// <summary>
        /// Delete row when the context menu is on the kitchen view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void delete_row(object sender, EventArgs e)
		{
			// MousePosition is in screen coordinates, and it is converted to grid client
			// coordinates only on PocketPC before hit testing.
			Point pt = Control.MousePosition;

			if(SystemSettings.Platform == WinCEPlatform.PocketPC)
				pt = DataGridKitchen.PointToClient(pt);

			DataGrid.HitTestInfo p = DataGridKitchen.HitTest(pt.X, pt.Y);

			List<ItemViewModel> source = DataGridKitchen.DataSource as List<ItemViewModel>;
			// Goes on when the hit row lies inside the list, or when nothing was hit but the
			// current row is the last one.
			if (null != source && ((p.Row != -1 && source.Count > p.Row)
							|| (p.Row == -1 && DataGridKitchen.CurrentRowIndex == source.Count - 1)))
			{
				// The item removed is source[row - 1], one above the hit row. For example, a hit
				// on row 3 deletes source[2], and a hit on row 0 shows the not-permitted message.
				int row = p.Row;
				// Setting row to CurrentRowIndex + 1 makes row - 1 point at the current, last row.
				// With five rows and CurrentRowIndex 4, row becomes 5 and source[4] is deleted.
				if (p.Row == -1 && DataGridKitchen.CurrentRowIndex == source.Count - 1)
				{
					//  Suppréssion pour le cas Windows
					row = DataGridKitchen.CurrentRowIndex + 1;
				}

				if (row > 0 && source.Count > row - 1)
				{
					// Items below CurrentLevel - 1 are left unchanged without a message. With
					// CurrentLevel 3, levels 2 and 3 can be deleted but level 1 cannot.
					ItemViewModel itemToDelete = source[row - 1];
					// Niveau précedent ou celui qui est encodant
					if (itemToDelete.Level < (Program.OrderConfiguration.Table.Ticket.CurrentLevel - 1))
						return;
					// Uniquement si on est dans le niveau d'encodage sinon séparemement
					if (itemToDelete.IsASuivre && null != CodeItem)
						return;

					// Menu fusionné
					if ((itemToDelete.CafeFlag & Item.FlagResto.MenuLigne) == Item.FlagResto.MenuLigne)
					{
						
						// Flattens every level list of the ticket so the parent menu can be found
						// by its Code.
						var items = Program.OrderConfiguration.Table.Ticket.Items.Values
							.SelectMany(values => values)
							.Where(item => item.Code == itemToDelete.Menu);
						
						// on supprime la ligne du détail du menu
						if (null != items)
						{
							// Only the first parent menu whose Components held this line is
							// updated. The parent is removed from the ticket once the grid
							// deletion succeeds and its last component is gone.
							foreach (var it in items)
							{
								if (it.Components.Remove(itemToDelete))
								{
									// Suppression effective
									if (DeleteItem(itemToDelete, source) && it.Components.Count == 0)
									{
										Program.OrderConfiguration.Table.Ticket.Remove(it);
									}
									break;
								}
							}
						}
					}
					else if (itemToDelete.IsASuivre)
					{
						// Deleting a follow row clears its whole level from the grid, keeping only
						// follow rows and menu rows.
						source.RemoveAll(t => t.Level == itemToDelete.Level && !t.IsASuivre && !t.IsMenu);

						// Cancellations are sent only for the level currently being encoded, and
						// they go out for every item in that level's list, menus included.
						if (itemToDelete.Level == Program.OrderConfiguration.Table.Ticket.CurrentLevel
							&& Program.OrderConfiguration.Table.Ticket.Items.ContainsKey(itemToDelete.Level))
						{
							// envois d'annulation d'article pour un A suivre uniquement sur les A suivre en cours
							foreach (var item in Program.OrderConfiguration.Table.Ticket.Items[itemToDelete.Level])
							{
								SendCancelItem(item as ItemViewModel, Program.OrderConfiguration.Table);
							}
						}

						// ContainsKey guards against a level that has no list in Items.
						if (Program.OrderConfiguration.Table.Ticket.Items.ContainsKey(itemToDelete.Level))
						{
							// Leaves only menu items in the ticket's list for that level. Clearing
							// Quantities makes the follow row show an empty quantity.
							Program.OrderConfiguration.Table.Ticket.Items[itemToDelete.Level].RemoveAll(t => !((ItemViewModel)t).IsMenu);
						}
						itemToDelete.Quantities = null;
					}
					else if (!itemToDelete.IsCommentaireCuisine)
					{
						// Kitchen comment rows fall through to the grid refresh without any
						// change. For a normal item, the ticket removal below runs even when
						// DeleteItem finds nothing to delete.
						DeleteItem(itemToDelete, source);
						
						Program.OrderConfiguration.Table.Ticket.Remove(itemToDelete);
					}

					// Setting DataSource to null before reassigning the same list forces the grid
					// to rebind and show the changed rows.
					DataGridKitchen.DataSource = null;
					DataGridKitchen.DataSource = source;
				}
				else
				{
					MessageBox.Show(StringsRessources.DeleteLigneNotPermitted);
				}
			}

			
		}

		private void SendCancelItem(ItemViewModel itemToDelete, TableViewModel table)
		{
			Exchange.CancelItem(itemToDelete, table);
		}
        /// <summary>
        /// Delete item from final ticket
        /// </summary>
        /// <param name="itemToDelete"></param>
        /// <param name="source"></param>
        /// <returns></returns>
		private bool DeleteItem(ItemViewModel itemToDelete, List<ItemViewModel> source)
		{
			// Rows are matched by Id, so synthetic comment rows, which are built without an Id in
			// CreateKitchenData, are not matched here.
			int index = source.FindIndex(it => it.Id == itemToDelete.Id);
			if (-1 != index)
			{
				// s'il a des commentaires cuisine, il faut les supprimer aussi
				int number = (null != itemToDelete.KitchenCommentFormated) ? 2 : 1;
				if (source.Count > index + (number - 1))
				{
					source.RemoveRange(index, number);
					// Recherche des A Suivre pour correction des quantités
					ItemViewModel itemASuivre = source.Find(item => item.IsASuivre && item.Level == itemToDelete.Level);
					if (null != itemASuivre && itemASuivre.Quantities > 0)
					{
						// The deleted quantity is subtracted from the level's follow row. For
						// example, 5 - 2 leaves 3 shown for that level.
						itemASuivre.Quantities = itemASuivre.Quantities - itemToDelete.Quantities;
					}

					// A cancellation is sent only for the level just below CurrentLevel. Deletions
					// at the current level go without one.
					if (itemToDelete.Level == (Program.OrderConfiguration.Table.Ticket.CurrentLevel - 1))
						SendCancelItem(itemToDelete, Program.OrderConfiguration.Table);

					return true;
				}
				else
				{
					MessageBox.Show(StringsRessources.DeleteLigneNotPermitted);
				}
			}
			return false;
		}

        /// <summary>
        /// Event on ticket view selectedIndex change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void TicketViews_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 is the ticket tab. The data is built once, and after that a non-null
			// DataSource skips the rebuild.
			if(TicketViews.SelectedIndex == 1 && null == TicketDataGrid.DataSource)
			{
				TicketDataGrid.DataSource = CreateTicketData();
			}
		}

        /// <summary>
        /// Create data for ticket DataGrid
        /// </summary>
        /// <returns></returns>
		private object CreateTicketData()
		{
			List<ItemViewModel> data = new List<ItemViewModel>();
			DataGridTableStyle dgTableStyle = new DataGridTableStyle();
			// A generic List<T> reports its type name as "List`1", which is what the DataGrid
			// matches MappingName against.
			dgTableStyle.MappingName = "List`1"; // bind the TableStyle to its data table

			dgTableStyle.GridColumnStyles.Add(new DataGridBasicTextBoxColumn()
			{
				MappingName = "Caption", 
				HeaderText = StringsRessources.Article, //"Article",
				NullText  = ""
			});
            dgTableStyle.GridColumnStyles.Add(new DataGridBasicTextBoxColumn()
            {
                MappingName = "Quantities",
                HeaderText = StringsRessources.Quantity, //"Qté",
                NullText = ""
            });

			// set alignement on number
			foreach (DataGridBasicTextBoxColumn col in dgTableStyle.GridColumnStyles)
            {
				if (col.MappingName == "Caption")
				{
					// The Caption column takes two thirds of the grid width. For a 230-pixel grid,
					// that is 153 pixels.
					col.Width = (int)(TicketDataGrid.Width * 2.0 / 3.0);
					col.CustomPaintEvent += textbox_CustomPaintEvent;
				}
            }

			// Group by code : groupe par code (identifiant le même article) et faire la sum des quantité pour afficher le total
			var groupList = ((TicketViewModel)Program.OrderConfiguration.Table.Ticket).Items.Values
				.SelectMany(values => values.Cast<ItemViewModel>())
						.OrderBy(item => item.Level)
						.GroupBy(item => item.Code)
						.Select(g => new KeyValuePair<ItemViewModel, IGrouping<string, ItemViewModel>>
							(new ItemViewModel()
                        {
							// get caption from code
							Caption = Program.RestaurantConfiguration.Items[g.Key].Caption,
							Quantities = (uint)g.Count()
						}, g));

			// sum of Quantities
			foreach (var group in groupList)
			{
                // Replaces the row count with the summed quantities, with nulls skipped. For
                // example, quantities 2 and 3 give 5 and not 2. The query runs once in this loop,
                // so the keys changed here are the ones added to data.
                group.Key.Quantities = (uint?)group.Value.Sum(item => (long?)item.Quantities);
				data.Add(group.Key);
			}

			this.TicketDataGrid.TableStyles.Add(dgTableStyle);

			return data;
		}

        /// <summary>
        /// Color the line according to the level of item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void textbox_CustomPaintEvent(object sender, CustomPaintEventArgs e)
		{
			// Checks the flags in order: follow, then kitchen comment, then normal article. Follow
			// rows below CurrentLevel - 1 get the closing color, and rows that match no flag keep
			// the default brush.
			var item = e.Data as ItemViewModel;

			if (null != item)
			{
				try
				{
					if ((item.CafeFlag & Item.FlagResto.ASuivre) == Item.FlagResto.ASuivre)
					{
						if (item.Level < (Program.OrderConfiguration.Table.Ticket.CurrentLevel - 1))
						{
							e.ForeColor = new SolidBrush(Program.OrderConfiguration.ColorLineFollowClosing);
						}
						else
						{
							e.ForeColor = new SolidBrush(Program.OrderConfiguration.ColorLineFollow);
						}
					}
					else if ((item.CafeFlag & Item.FlagResto.CommentaireCuisine) == Item.FlagResto.CommentaireCuisine)
					{
						e.ForeColor = new SolidBrush(Color.Black);
					}
					else if ((item.CafeFlag & Item.FlagResto.ArticleNormal) == Item.FlagResto.ArticleNormal)
					{
						e.ForeColor = new SolidBrush(Program.OrderConfiguration.ColorLineItem);
					}
				}
				catch (InvalidCastException)
				{ }
			}
		}

        /// <summary>
        /// Create data for kitchen DataGrid
        /// </summary>
        /// <returns></returns>
		private object CreateKitchenData()
		{
			// Builds the kitchen list from the flattened ticket, ordered by level. Follow rows get
			// a level caption and level quantity, and other items are filtered by
			// CanAddDataKitchen.
			TicketViewModel ticket = (TicketViewModel)Program.OrderConfiguration.Table.Ticket;

			DataGridTableStyle dgTableStyle = new DataGridTableStyle();
			dgTableStyle.MappingName = "List`1"; // bind the TableStyle to its data table

			dgTableStyle.GridColumnStyles.Add(new DataGridBasicTextBoxColumn()
			{
				MappingName = "Caption",
				HeaderText = StringsRessources.Article, //"Article",
				NullText = string.Empty 
			});

            dgTableStyle.GridColumnStyles.Add(new DataGridBasicTextBoxColumn()
			{
				MappingName = "Quantities",
				HeaderText = StringsRessources.Quantity, //"Qté",
				NullText = string.Empty
			});

            // This Menu column is the third, so it is index 2, the index DataGridKitchen_MouseDown
            // tests to open the menu detail.
            dgTableStyle.GridColumnStyles.Add(new DataGridBasicTextBoxColumn()
			{
				MappingName = "Menu",
				HeaderText = StringsRessources.Menu,
				NullText = string.Empty
			});

			foreach (DataGridBasicTextBoxColumn col in dgTableStyle.GridColumnStyles)
            {
				if (col.MappingName == "Caption")
				{
					col.Width = 122;
					col.CustomPaintEvent += textbox_CustomPaintEvent;

				}
				else if (col.MappingName == "Quantities")
				{
					col.Width = 30;
				}
            }

			TicketViewModel flatTicket = ticket.FlatTicket();
			List<ItemViewModel> data = new List<ItemViewModel>();
			foreach (ItemViewModel item in flatTicket.Cast<ItemViewModel>().OrderBy(it => it.Level))
			{
				if ((item.CafeFlag & Item.FlagResto.ASuivre) == Item.FlagResto.ASuivre)
				{
					string follow = Program.RestaurantConfiguration.Follows
						.Where(x => x.Key == item.Level)
						.Select(x => x.Value)
						.FirstOrDefault();
					// Uses the Follows entry for this level, or else DefaultFollow followed by the
					// level number. It adds the CurrentLevel marker on the level being encoded, so
					// level 2 with no entry at current level 2 gives DefaultFollow + "2" +
					// CurrentLevel.
					item.Caption = (follow ?? StringsRessources.DefaultFollow + item.Level) + ((item.Level == ticket.CurrentLevel) ? StringsRessources.CurrentLevel : "");
					// calcul de la qte pour la niveau
					item.Quantities = CalculQteLevel(item.Level, flatTicket);
					if (item.Quantities == 0)
					{
						// A level total of 0 is shown as an empty cell through NullText.
						item.Quantities = null;
					}
					data.Add(item);
				}
				else if (CanAddDataKitchen(item))
				{
					data.Add(item);
					string commentaire = item.KitchenCommentFormated;
					if (commentaire != null)
					{
						// The comment row keeps the item's flags and adds CommentaireCuisine, so
						// it is painted black and skipped by the delete handler.
						data.Add(new ItemViewModel() 
						{ 
							Caption = commentaire, 
							CafeFlag = item.CafeFlag | Item.FlagResto.CommentaireCuisine,
                            Quantities = null,
							Level = item.Level
						});
					}
				}
			}
			
			this.DataGridKitchen.TableStyles.Add(dgTableStyle);
			// Attached here, and CreateKitchenData is called only from OnLoad, so the handler is
			// added once.
			DataGridKitchen.MouseDown += new MouseEventHandler(DataGridKitchen_MouseDown);

			return data;
		}

        /// <summary>
        /// Test if the item can be add in kitchen view
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
		private bool CanAddDataKitchen(Item item)
		{
			// Without a code, every item passes. With one, menu lines pass when their Menu equals
			// the code, an empty Menu fails, and other items pass when their Code equals it.
			bool result = (null == this.CodeItem);
			if (!result)
			{
				if ((item.CafeFlag & Item.FlagResto.MenuLigne) == Item.FlagResto.MenuLigne)
				{
					if (!string.IsNullOrEmpty(item.Menu))
						result = this.CodeItem == item.Menu;
				}
				else
				{
					result = this.CodeItem == item.Code;
				}
			}
			return result;
		}

        /// <summary>
        /// Calcul quantity of level
        /// </summary>
        /// <param name="level"></param>
        /// <param name="ticket"></param>
        /// <returns></returns>
		private uint CalculQteLevel(int level, TicketViewModel ticket)
		{
			uint qte = 0;
			// Sums the quantities of the items at this level that CanAddDataKitchen accepts,
			// counting a null quantity as 0.
			foreach (Item item in ticket.Items[level])
			{
				if (CanAddDataKitchen(item))
				{
					qte += item.Quantities ?? 0;
				}
			}

			return qte;
		}

        /// <summary>
        /// Menu context in kitchen view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void DataGridKitchen_MouseDown(object sender, MouseEventArgs e)
		{
			// On PocketPC a recognized gesture opens the delete context menu. Otherwise a click on
			// a cell of the Menu column opens the menu detail.
			if (SystemSettings.Platform == WinCEPlatform.PocketPC && FormBase.RecognizeGesture(GetHWnd(DataGridKitchen), e.X, e.Y))
			{
				DataGridKitchen.ContextMenu.Show(DataGridKitchen, new Point(e.X, e.Y));
			}
			else
			{
				DataGrid.HitTestInfo hittest = DataGridKitchen.HitTest(e.X, e.Y);

				// Colonne menu
				if (hittest.Type == DataGrid.HitTestType.Cell && hittest.Column == 2)
				{
					List<ItemViewModel> source = DataGridKitchen.DataSource as List<ItemViewModel>;
					if (null != source)
					{
						ItemViewModel clickedItem = source[hittest.Row];
						if (null != clickedItem && !string.IsNullOrEmpty(clickedItem.Menu))
						{
							// Collects every ticket item whose Code equals the clicked row's Menu.
							// Count is how many such menu instances exist.
							var allItems =Program.OrderConfiguration.Table.Ticket.Cast<ItemViewModel>();
							var flat =
								allItems.Where(
									item => item.Code == clickedItem.Menu)
										.GroupBy(item => item.Code, item => item)
										.Select(g => new
										{
											Items = allItems.Where(item => item.Code == g.Key),
											Count = g.Count()
										})
										.FirstOrDefault();

							if (null != flat)
							{
								// The first instance is cloned, given the instance count as
								// quantity and a fresh component list, so the ticket items are not
								// changed.
								ItemViewModel it = flat.Items.ElementAt(0).Clone();
								it.Quantities = (uint?)flat.Count;
								it.Components = new GenericsData<Item>();
								foreach (var i in flat.Items)
								{
									if (null != i.Components)
									{
										foreach (Item item in i.Components)
										{
											// The first component with a given code is cloned in.
											// Each later one adds 1 to that clone, whatever its
											// own quantity. For example, two menus each holding
											// one "C" give C with quantity 1 + 1.
											if (null == it.Components[item.Code])
                                            {
												var c = ((ItemViewModel)item).Clone();
                                                it.Components.Add(c);
											}
											else
                                            {
												Item subcomponent = it.Components[item.Code];
												subcomponent.Quantities = subcomponent.Quantities + 1;
											}
                                        }
									}
								}

								using (MenuView menuView = new MenuView(it, true))
								{
									menuView.ShowDialog();
									// Setting DialogResult to Retry after the detail closes ends
									// this form when it is shown modally, and returns Retry to the
									// caller.
									this.DialogResult = DialogResult.Retry;
								}																	
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Set all empty level to a list
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="level"></param>
		private void CreateAllLevel(TicketViewModel ticket, int level)
		{
			// Only acts when the requested level is missing. It then fills every missing level
			// from 1 up to it with empty lists. For example, with only level 1 present and level 4
			// requested, levels 2, 3 and 4 are added.
			if (false == ticket.Items.ContainsKey(level))
			{
                for (int i = 1; i < level; i++)
                {
					if (false == ticket.Items.ContainsKey(i))
					{
						ticket.Items[i] = new List<Item>();
                    }
                }
				ticket.Items[level] = new List<Item>();
			}
		}
		#endregion

		#region Get number formated
		/// <summary>
		/// Each overload returns an empty string for zero or negative numbers, so blank cells
		/// replace 0, and otherwise the number's default ToString.
		/// </summary>
		private string GetNumberFormated(float number)
		{
			if (number <= 0)
				return "";
			else
				return number.ToString();
		}

        private string GetNumberFormated(uint number)
        {
            // A uint cannot be negative, so only 0 gives the empty string here.
            if (number <= 0)
                return "";
            else
                return number.ToString();
        }

        private string GetNumberFormated(int number)
        {
            if (number <= 0)
                return "";
            else
                return number.ToString();
        }

		private string GetNumberFormated(double number)
		{
			if (number <= 0)
				return "";
			else
				return number.ToString();
		}
		#endregion
	}
}
