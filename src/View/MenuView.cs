/*
 * Lets the user choose the components of a menu item, one tab per component level, and writes the
 * result into the current ticket when confirmed. Load builds a tab for each distinct level found
 * in the restaurant configuration; each tab holds a list of proposed components above a list of
 * picks, and Mapping pairs the two lists. Clicking a proposed entry adds a clone of it to the
 * picks, up to the master's quantity, and clicking a pick removes it. When the form closes with
 * OK, the master is split into one clone per unit, the picks are shared out among those clones,
 * and the clones are added to the ticket.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.Properties;
using Prise_de_commande_PRIVIVAN.ViewModel;

#endregion

namespace Prise_de_commande_PRIVIVAN.View
{
	public class MenuView : FormBase
	{
		private System.ComponentModel.IContainer components;
		private Button EndingBtn;
		private TabControl tabControl1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			EndingBtn = new Button();
			tabControl1 = new TabControl();
			SuspendLayout();
			EndingBtn.Dock = DockStyle.Bottom;
			EndingBtn.Location = new System.Drawing.Point(0, 250);
			EndingBtn.Name = "button1";
			EndingBtn.Size = new System.Drawing.Size(238, 20);
			EndingBtn.TabIndex = 1;
			EndingBtn.Text = "Terminer";
			tabControl1.Dock = DockStyle.Fill;
			tabControl1.Location = new System.Drawing.Point(0, 0);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(238, 250);
			tabControl1.TabIndex = 2;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			AutoScroll = true;
			ClientSize = new System.Drawing.Size(238, 270);
			ContentPanel.Controls.Add(tabControl1);
			ContentPanel.Controls.Add(EndingBtn);
			Name = "MenuView";
			ResumeLayout(false);
		}

		/// <summary>
		/// Pairs each tab's proposed list (key) with its pick list (value). CreateListBox fills it;
		/// the click handlers, Load's restore step and the closing handler read it.
		/// </summary>
		private Dictionary<ListBox, ListBox> Mapping { get; set; }

		// ReSharper disable InconsistentNaming
		private DataGridTableStyle DataGridStyle { get; set; }
		private ItemViewModel ItemMaster { get; set; }
		private bool DeleteOld { get; set; }
		/// <summary>
		/// Set once Load has brought forward the first tab whose picks are not yet full, so later
		/// tabs do not override that choice.
		/// </summary>
		private bool TabPageSet { get; set; }
		public MenuView(ItemViewModel itemMaster, bool deleteOld)
		// ReSharper restore InconsistentNaming
		{
			ItemMaster = itemMaster;
			Mapping = new Dictionary<ListBox, ListBox>();
			InitializeComponent();
			DeleteOld = deleteOld;
			Load += MenuView_Load;
			Text = itemMaster.Caption + " X " + itemMaster.Quantities;
			// Abort remains the result unless the Terminer button sets OK, so closing the form any
			// other way leaves the ticket untouched.
			DialogResult = DialogResult.Abort;
			Closing += MenuView_Closing;
			EndingBtn.Click += EndingBtn_Click;
		}


		private void EndingBtn_Click(object sender, EventArgs e)
		{
			// On a form shown modally, assigning DialogResult closes it, which runs
			// MenuView_Closing.
			DialogResult = DialogResult.OK;
		}

		private void MenuView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				if (DeleteOld)
				{
					// When editing, the existing entries with the master's code are removed first,
					// so the clones below replace them rather than add to them.
					Program.OrderConfiguration.Table.Ticket.Items[ItemMaster.Level].RemoveAll(it => it.Code == ItemMaster.Code);
				}
				var itemsToAdd = new List<ItemViewModel>((int)ItemMaster.Quantities);
				for (uint i = 0; i < ItemMaster.Quantities; ++i)
				{
					var menuItem = ItemMaster.Clone();
					menuItem.Quantities = 1;
					// Edited clones keep the master's level; new ones go to the ticket's current
					// level.
					menuItem.Level = DeleteOld ? ItemMaster.Level : Program.OrderConfiguration.Table.Ticket.CurrentLevel;
					itemsToAdd.Add(menuItem);
				}
				var index = 0;
				// Picks are shared out by position: the n-th pick of every tab goes into the n-th
				// clone. For example, with a quantity of 2, picks [A, B] on one tab and [C] on
				// another, clone 0 gets A and C, and clone 1 gets only B. MenuLevel records the
				// position of the tab's pair in Mapping's enumeration.
				foreach (var listBox in Mapping.Select(x => x.Value))
				{
					var innerIndex = 0;
					foreach (var item in listBox.Items)
					{
						var itemViewModel = item as ItemViewModel;
						if (itemViewModel != null)
						{
							itemViewModel.MenuLevel = index;
						}
						// Picks beyond the quantity are not attached, although innerIndex still
						// counts every entry.
						if (itemViewModel != null && innerIndex < ItemMaster.Quantities)
						{
							if (itemsToAdd[innerIndex].Components == null)
							{
								itemsToAdd[innerIndex].Components = new GenericsData<Item>();
							}
							itemsToAdd[innerIndex].Components.Add(itemViewModel);
						}
						++innerIndex;
					}
					++index;
				}
				// Only the current level's list is created here when it is missing.
				if (!Program.OrderConfiguration.Table.Ticket.Items.ContainsKey(Program.OrderConfiguration.Table.Ticket.CurrentLevel))
				{
					Program.OrderConfiguration.Table.Ticket.Items.Add(Program.OrderConfiguration.Table.Ticket.CurrentLevel, new List<Item>());
				}
				foreach (var itemViewModel in itemsToAdd)
				{
					Program.OrderConfiguration.Table.Ticket.Items[itemViewModel.Level].Add(itemViewModel);
				}
			}
		}

		private void MenuView_Load(object sender, EventArgs e)
		{
			// Gives the distinct levels in ascending order, one tab each; the lookup expects the
			// master's code to be present in the restaurant configuration.
			var levels = Program.RestaurantConfiguration.Items[ItemMaster.Code].Components
				.OrderBy(x => x.Level)
				.Select(x => x.Level).Distinct();

			foreach (var lv in levels)
			{
				var index = lv;
				var follow = Program.RestaurantConfiguration.Follows.Where(x => x.Key == index).Select(x => x.Value).FirstOrDefault();
				// The tab title comes from the Follows entry for this level, or from "A Suivre"
				// plus the level number when there is none.
				var page = new TabPage { Text = follow ?? "A Suivre " + lv, Name = "TabPage" + lv };
				// The page joins the form before its lists are bound, so their DataSource finds
				// the form's binding context.
				tabControl1.Controls.Add(page);
				CreateControlsPage(page, lv);

			}
			// Handlers are attached only after every list is bound, so any selection change raised
			// while the lists are filled is not taken as a pick.
			foreach (var valuePair in Mapping)
			{
				valuePair.Key.SelectedIndexChanged += listBoxProposed_SelectedIndexChanged;
				valuePair.Value.SelectedIndexChanged += listBoxSelected_SelectedIndexChanged;

			}
			// When editing, previous picks are restored: each component of the master is repeated
			// once per unit of its stored quantity, each time as a clone, like a new pick.
			if (DeleteOld)
			{
				foreach (var keyValuePair in Mapping)
				{
					for (var i = 0; i < keyValuePair.Key.Items.Count; ++i)
					{
						var item = keyValuePair.Key.Items[i] as ItemViewModel;
						// Each previously chosen component is matched with Contains, and its
						// stored quantity is read through its code; a component stored with
						// quantity 2 yields two separate clones in the pick list.
						if (item != null && ItemMaster.Components.Contains(item))
						{
							for (uint j = 0; j < ItemMaster.Components[item.Code].Quantities; ++j)
							{
								keyValuePair.Value.Items.Add(item.Clone());
							}
						}
					}
					// The pick label is found by the name CreateListBox gives it, on the same page
					// as the proposed list.
					var lbl = keyValuePair.Key.Parent.Controls.Cast<Control>().Where(ctrl => ctrl.Name == "SelectedLabel").FirstOrDefault();

					if (lbl != null)
					{
						lbl.Text = string.Format("Plats sélectionnés ({0}/{1})", keyValuePair.Value.Items.Count, ItemMaster.Quantities);
						// A full tab shows its count in red. Otherwise the first tab that is not
						// yet full is brought to the front, and only once.
						if (keyValuePair.Value.Items.Count == ItemMaster.Quantities)
						{
							lbl.ForeColor = System.Drawing.Color.Red;
						}
						else if (!TabPageSet)
						{
							var tabIndex = this.tabControl1.TabPages.IndexOf(keyValuePair.Key.Parent as TabPage);
							if (tabIndex != -1)
							{
								tabControl1.SelectedIndex = tabIndex;
								TabPageSet = true;
							}
						}
						lbl.Refresh();
					}

				}
			}

		}

		private void CreateControlsPage(TabPage page, int level)
		{
			CreateListBox(page, level);
		}

		[Obsolete("Do not use this method to create view because all case were not coded")]
		private void CreateDataGrid(TabPage page, int level)
		{
			var alternatingBackColor = System.Drawing.SystemColors.ControlLight;
			//Create a DataGridTableStyle object as a place to store details
			//of how to display the data.            
			var tableStyle = new DataGridTableStyle();

			var dataGrid = new DataGrid();

			// The width comes from the grid's size at creation, before it is docked, so for a grid
			// 200 pixels wide the column is 60 pixels wide.
			var textBoxColumn = new DataGridTextBoxColumn
									{
										MappingName = "Caption",
										HeaderText = "Choix Possible",
										Width = dataGrid.Width * 30 / 100
									};

			var upDownColumn = new DataGridCustomUpDownColumn
									{
										Owner = dataGrid,
										HeaderText = "Quantité",
										MappingName = "Quantities",
										Alignment = HorizontalAlignment.Left,
										AlternatingBackColor = alternatingBackColor
									};

			tableStyle.MappingName = "List`1";

			tableStyle.GridColumnStyles.Add(textBoxColumn);
			tableStyle.GridColumnStyles.Add(upDownColumn);

			dataGrid.Dock = DockStyle.Fill;
			dataGrid.DataSource = Program.RestaurantConfiguration.Items[ItemMaster.Code].Components.Cast<ItemViewModel>().Where(x => x.Level == level).ToList();

			dataGrid.TableStyles.Add(tableStyle);


			page.Controls.Add(dataGrid);
		}

		private void CreateListBox(TabPage page, int level)
		{
			var lblProposed = new Label { Dock = DockStyle.Top, Text = "Choix Possibles" };
			var lblSelected = new Label { Dock = DockStyle.Top, Text = string.Format("Plats sélectionnés ({0}/{1})", 0, ItemMaster.Quantities), Name = "SelectedLabel" };
			var listBoxProposed = new ListBox { Parent = page, DisplayMember = "Caption" };
			var listBoxSelected = new ListBox { Parent = page, DisplayMember = "Caption" };

			listBoxProposed.Dock = DockStyle.Top;
			listBoxProposed.DataSource = Program.RestaurantConfiguration.Items[ItemMaster.Code].Components
											.Where(x => x.Level == level)
											.ToList();
			listBoxSelected.Dock = DockStyle.Top;
			page.AutoScroll = true;
			// All four controls are docked Top and added in reverse of their visual order, since
			// with Top docking the control added last sits highest. The proposed label therefore
			// ends up first and the pick list last.
			page.Controls.Add(listBoxSelected);
			page.Controls.Add(lblSelected);
			page.Controls.Add(listBoxProposed);
			page.Controls.Add(lblProposed);
			Mapping.Add(listBoxProposed, listBoxSelected);
		}


		private void listBoxSelected_SelectedIndexChanged(object sender, EventArgs e)
		{
			var lstBox = sender as ListBox;
			if (lstBox != null)
			{
				var index = lstBox.Items.Count;
				if (index > 0 && lstBox.SelectedItem != null)
				{
					// The label is looked up on the selected tab, which is the tab holding the
					// list that was clicked.
					var lbl = tabControl1.TabPages[tabControl1.SelectedIndex].Controls.Cast<Control>().Where(control => control.Name == "SelectedLabel").FirstOrDefault();
					if (lbl != null)
					{
						// The label is updated before the removal below, hence the minus one: 3
						// picks become 2.
						lbl.Text = string.Format("Plats sélectionnés ({0}/{1})", index - 1, ItemMaster.Quantities);
						lbl.ForeColor = System.Drawing.Color.Black;
						lbl.Refresh();
					}
					lstBox.Items.RemoveAt(lstBox.SelectedIndex);
				}
			}
		}

		void listBoxProposed_SelectedIndexChanged(object sender, EventArgs e)
		{
			var lstBox = sender as ListBox;
			if (lstBox != null && Mapping.ContainsKey(lstBox))
			{
				var index = Mapping[lstBox].Items.Count;
				// Picks stop at the master's quantity. With a quantity of 3 and 2 picks, a click
				// shows 3/3 in red and adds the third pick; further clicks do nothing.
				if (index < ItemMaster.Quantities)
				{
					var lbl = tabControl1.TabPages[tabControl1.SelectedIndex].Controls.Cast<Control>()
										.Where(control => control.Name == "SelectedLabel")
										.FirstOrDefault();
					if (lbl != null)
					{
						lbl.Text = string.Format("Plats sélectionnés ({0}/{1})", index + 1, ItemMaster.Quantities);
						if (index + 1 == ItemMaster.Quantities)
						{
							lbl.ForeColor = System.Drawing.Color.Red;
						}
						lbl.Refresh();
					}
					var item = lstBox.SelectedItem as ItemViewModel;
					if (item != null)
					{
						// A clone is added so that the same proposed entry can be picked several
						// times, each time as a distinct object.
						var itemClone = item.Clone();
						itemClone.ShowKitchenComment();
						Mapping[lstBox].Items.Add(itemClone);
					}
				}
			}
		}
	}
}
