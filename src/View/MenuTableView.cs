/*
 * Shows the per-table action menu once a table is chosen, letting the waiter view the ticket, send
 * the next course, start an order, cancel the ticket or ask for the bill. Every part reads or
 * changes the shared Program.OrderConfiguration.Table, which the constructor, OnActivated and the
 * handlers expect to be set. A successful send, bill or cancel sets that Table to null and then
 * closes the form. OnActivated works out again which buttons are enabled, from the ticket's level
 * and items and the waiter's rights, each time the form becomes active. The send and bill paths
 * save the ticket level first and put it back, along with IsPrinting, when Exchange fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.Exceptions;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Controls;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.View
{
    /// <summary>
    /// Derives from FormBase, which supplies NavigationPanel, ContentPanel, background, Links and
    /// ShowPreviousFormOnClose used below.
    /// </summary>
    public class MenuTableView : FormBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private TransparentPanel TopPanel;
        private PRIVIVANButton TakeCommandBtn;
        private PRIVIVANButton FollowBtn;
        private PRIVIVANButton TicketBtn;
        private TransparentPanel BottomPanel;
        private TransparentLabel label2;
        private TransparentLabel LabelCurrentUser;
        private PRIVIVANButton BillBtn;
        private ImageList imageList1;
        private ToolBarButton toolBarButton1;
        private PRIVIVANButton CancelBtn;

        #endregion

        #region Constructors

        public MenuTableView()
        {
            InitializeComponent();

            // Appends the table caption and its Culteries count to the title, so caption "12" with
            // Culteries 4 adds "12 (4)".
            this.Text += string.Format("{0} ({1})", Program.OrderConfiguration.Table.Caption, Program.OrderConfiguration.Table.Ticket.Culteries);
            LabelCurrentUser.Text = Program.OrderConfiguration.Waiter.FullName;
            
            
            // Links holds one entry, pairing the label "Tables" with TableSelectView.
            Links = new KeyValuePair<string, Type>[] 
            {
                new KeyValuePair<string, Type>("Tables", typeof(TableSelectView))
            };

            // The gradient is painted only for tables with a Code; a table without one keeps the
            // background as FormBase left it.
            if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code))
            {
                using (var g = Graphics.FromImage(background))
                {
                    // The `as` cast gives null when the entry is not a TableViewModel, and
                    // colorIndex then becomes -1.
                    TableViewModel master = Program.RestaurantConfiguration.Tables[Program.OrderConfiguration.Table.Code] as TableViewModel;

                    // Turns the ticket level into a colour slot: level 1 gives index 0, and level
                    // 3 gives index 2.
                    int colorIndex = master != null ? master.Ticket.CurrentLevel - 1 : -1;

                    var startColor = SystemColors.Control;

                    // Only indexes 0 to 9 read ColorFollow; level 11 gives index 10 and keeps
                    // SystemColors.Control.
                    if (colorIndex >= 0 && colorIndex < 10)
                    {
                        startColor = Program.OptionsTables.ColorFollow[colorIndex];
                    }

                    // No slot, or a slot still set to SystemColors.Control, falls back to the
                    // desktop's first background colour.
                    if (startColor == SystemColors.Control)
                    {
                        startColor = Program.DesktopPreferences.ColorBack1;
                    }

                    // Draws from startColor at the top to ColorBack2 at the bottom across the
                    // whole client area, into the background image.
                    GradientFill.Fill(g, ClientRectangle, startColor, Program.DesktopPreferences.ColorBack2, GradientFill.FillDirection.TopToBottom);
                }
            }

            // Cancel's Click is wired here, while the other buttons are wired in
            // InitializeComponent.
            CancelBtn.Click += new EventHandler(CancelBtn_Click);
        }


        #endregion

        #region Designer

        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets FormBase release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places Ticket, Follow and Commande across the top row of TopPanel, with Cancel below
        /// Ticket, and puts the bill button and waiter labels in BottomPanel. Layout is suspended
        /// on every panel while they are built.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuTableView));
            this.TopPanel = new TransparentPanel();
            this.TakeCommandBtn = new PRIVIVANButton();
            this.FollowBtn = new PRIVIVANButton();
            this.TicketBtn = new PRIVIVANButton();
            this.BottomPanel = new TransparentPanel();
            this.BillBtn = new PRIVIVANButton();
            this.LabelCurrentUser = new TransparentLabel();
            this.label2 = new TransparentLabel();
            this.imageList1 = new ImageList();
            this.toolBarButton1 = new ToolBarButton();
            this.CancelBtn = new PRIVIVANButton();
            this.ContentPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NavigationPanel
            // 
            this.NavigationPanel.Location = new Point(0, 24);
            this.NavigationPanel.Size = new Size(638, 27);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.BottomPanel);
            this.ContentPanel.Controls.Add(this.TopPanel);
            this.ContentPanel.Location = new Point(0, 0);
            this.ContentPanel.Size = new Size(238, 270);
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.CancelBtn);
            this.TopPanel.Controls.Add(this.TakeCommandBtn);
            this.TopPanel.Controls.Add(this.FollowBtn);
            this.TopPanel.Controls.Add(this.TicketBtn);
            this.TopPanel.Dock = DockStyle.Top;
            this.TopPanel.Location = new Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new Size(238, 145);
            // 
            // TakeCommandBtn
            // 
            this.TakeCommandBtn.Location = new Point(160, 4);
            this.TakeCommandBtn.Name = "TakeCommandBtn";
            this.TakeCommandBtn.Size = new Size(75, 65);
            this.TakeCommandBtn.TabIndex = 2;
            this.TakeCommandBtn.Text = "Commande";
            this.TakeCommandBtn.Click += new EventHandler(this.TakeCommandBtn_Click);
            // 
            // FollowBtn
            // 
            this.FollowBtn.Location = new Point(82, 4);
            this.FollowBtn.Name = "FollowBtn";
            this.FollowBtn.Size = new Size(75, 65);
            this.FollowBtn.TabIndex = 1;
            this.FollowBtn.Text = "Envoyez la suite";
            this.FollowBtn.Click += new EventHandler(this.FollowBtn_Click);
            // 
            // TicketBtn
            // 
            this.TicketBtn.Location = new Point(3, 4);
            this.TicketBtn.Name = "TicketBtn";
            this.TicketBtn.Size = new Size(75, 65);
            this.TicketBtn.TabIndex = 0;
            this.TicketBtn.Text = "Ticket";
            this.TicketBtn.Click += new EventHandler(this.TicketBtn_Click);
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.BillBtn);
            this.BottomPanel.Controls.Add(this.LabelCurrentUser);
            this.BottomPanel.Controls.Add(this.label2);
            this.BottomPanel.Dock = DockStyle.Bottom;
            this.BottomPanel.Location = new Point(0, 200);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new Size(238, 70);
            // 
            // BillBtn
            // 
            this.BillBtn.Location = new Point(160, 3);
            this.BillBtn.Name = "CloseTableBtn";
            this.BillBtn.Size = new Size(75, 65);
            this.BillBtn.TabIndex = 2;
            this.BillBtn.Text = "Addition";
            this.BillBtn.Click += new EventHandler(this.CloseTable_Click);
            // 
            // LabelCurrentUser
            // 
            this.LabelCurrentUser.Location = new Point(3, 25);
            this.LabelCurrentUser.Name = "LabelCurrentUser";
            this.LabelCurrentUser.Size = new Size(140, 30);
            this.LabelCurrentUser.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new Point(3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(140, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Utilisateur en service:";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new Size(30, 30);
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add((Image)resources.GetObject("resource"));
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 0;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new Point(3, 75);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(75, 65);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Annuler Ticket";
            // 
            // MenuTableView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(238, 270);
            this.Name = "MenuTableView";
            this.ContentPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing when the table has no ticket, and the form then stays open. CancelOrder is
        /// sent only for tables with a Code. If CancelOrder throws, nothing has been cleared. If a
        /// child's UnlockTable throws, the children handled before it are already detached.
        /// </summary>
        void CancelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.OrderConfiguration.Table.Ticket != null)
                {
                    if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code))
                    {
                        Exchange.CancelOrder(Program.OrderConfiguration.Table);
                    }

                    foreach (TableViewModel child in Program.OrderConfiguration.Table.Childs)
                    {
                        Exchange.UnlockTable(child, false);
                        child.TableMaster = null;
                        child.Ticket = null;
                    }

                    Program.OrderConfiguration.Table.Ticket = null;
                    // Table is set to null before Close, so OnClosing skips its connection check.
                    Program.OrderConfiguration.Table = null;

                    Close();
                }
            }
            catch (PRIVIVANNetworkErrorException)
            {
                MessageBox.Show("Impossible d'annuler le ticket, veuillez vous rapprochez d'un point de connection");
            }
            catch (PRIVIVANSaleNotOpenException)
            {
                MessageBox.Show("Il n’est pas possible d'annuler le ticket tant que l’écran de vente n’est pas ouvert sur la caisse principale.");
            }
        }

        /// <summary>
        /// Follow starts enabled only for tables with a Code; OnActivated later works out its state
        /// again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            FollowBtn.Enabled = !string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code);
            base.OnLoad(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Returning to the previous form is refused while the connection check fails, which
            // keeps the waiter on this table; an order already sent or cancelled is not kept.
            if (ShowPreviousFormOnClose && Program.OrderConfiguration.Table != null && !Exchange.ConnectionStatus(true))
            {
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Reset on each activation, so that closing from this menu returns to the previous
            // form unless a handler turns it off.
            ShowPreviousFormOnClose = true;

            if (Program.OrderConfiguration.Table != null)
            {
                // Follow needs a level still to send, a ticket not in closing state, and the
                // right to send the next course, checked in that order.
                FollowBtn.Enabled = ((TicketViewModel)Program.OrderConfiguration.Table.Ticket).MaxLevel >= Program.OrderConfiguration.Table.Ticket.CurrentLevel;

                if (FollowBtn.Enabled)
                {
                    FollowBtn.Enabled = !(Program.OrderConfiguration.Table.Ticket.CurrentLevel == Ticket.ADDITION);
                }
                if (FollowBtn.Enabled)
                {
                    FollowBtn.Enabled = Program.OrderConfiguration.Waiter.HasRight(eRights.RID_RESTO_LA_SUITE);
                }

                // A null ticket disables Cancel; otherwise level 0 or 1 enables it and level 2 or
                // more disables it.
                CancelBtn.Enabled = Program.OrderConfiguration.Table.Ticket != null ? Program.OrderConfiguration.Table.Ticket.CurrentLevel < 2 : false;

                if (CancelBtn.Enabled)
                {
                    CancelBtn.Enabled = !(Program.OrderConfiguration.Table.Ticket.CurrentLevel == Ticket.ADDITION);
                }

                // The bill needs at least one item on the ticket and the right to ask for it.
                BillBtn.Enabled = Program.OrderConfiguration.Table.Ticket.Items.Count > 0;

                if (BillBtn.Enabled)
                {
                    BillBtn.Enabled = Program.OrderConfiguration.Waiter.HasRight(eRights.RID_RESTO_ADDITION);
                }
            }

            base.OnActivated(e);
        }


        /// <summary>
        /// Asks for confirmation only when DisplayMessKitchen is on, with No as the default button.
        /// </summary>
        void FollowBtn_Click(object sender, EventArgs e)
        {
            if (!Program.Options.DisplayMessKitchen || MessageBox.Show(StringsRessources.FollowOrder, StringsRessources.FollowOrderTitle, MessageBoxButtons.YesNo,
                            MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The ticket sent comes from the restaurant's entry for this Code, while the level
                // changes below are made on OrderConfiguration.Table's ticket.
                var table = Program.RestaurantConfiguration.Tables[Program.OrderConfiguration.Table.Code] as TableViewModel;

                table.IsPrinting = true;

                var ticket = ((TicketViewModel)table.Ticket).FlatTicket();

                // Saved so every failure path below can put the ticket back on the level it had
                // before the send, and take the printing mark off again.
                int currentLevel = Program.OrderConfiguration.Table.Ticket.CurrentLevel;

                // Takes the first key in the flat ticket, at or above the current level, that has
                // items; with current level 2 and items under keys 1 and 3, it picks 3. When no
                // key qualifies, FirstOrDefault gives 0 and the level is left unchanged.
                int level = ticket.Items.Where(values => values.Value.Count > 0 && values.Key >= table.Ticket.CurrentLevel).Select(values => values.Key).FirstOrDefault();

                if (level != 0)
                {
                    Program.OrderConfiguration.Table.Ticket.CurrentLevel = level;
                }

                try
                {
                    // On success, each item up to the sent level that is not yet flagged Printed
                    // gets the flag, and the level then moves up one. Sending level 3 marks the
                    // items of levels 1 to 3 and leaves the level at 4.
                    if (Exchange.SendOrder(table, true))
                    {
                        foreach (var item in from items in table.Ticket.Items.Values.SelectMany(values => values.Cast<ItemViewModel>(), (values, items) => new { values, items })
                                             where items.items.Level <= Program.OrderConfiguration.Table.Ticket.CurrentLevel 
                                             && !((items.items.CafeFlag & Item.FlagResto.Printed) == Item.FlagResto.Printed)
                                             select items.items)
                        {
                            item.CafeFlag |= Item.FlagResto.Printed;
                        }

                        Program.OrderConfiguration.Table.Ticket.CurrentLevel += 1;

                        try
                        {
                            // A PRIVIVANBaseException from unlocking is only logged and the send
                            // still counts. An access error puts the level back and returns
                            // without closing the form.
                            Exchange.UnlockTable(Program.OrderConfiguration.Table);
                        }
                        catch (PRIVIVANBaseException bex)
                        {
                            Logger.Log(bex);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            MessageBox.Show(StringsRessources.AccessError);
                            Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                            return;
                        }

                        // For an order with no table Code, shows the piece number that Exchange
                        // assigned.
                        if (string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code) && !string.IsNullOrEmpty(Program.OrderConfiguration.Table.PieceNumber))
                        {
                            MessageBox.Show("Le numéro de cette commande est le: " + Program.OrderConfiguration.Table.PieceNumber, "Numéro de commande");
                        }

                        // Table is set to null before Close, so OnClosing skips its connection
                        // check.
                        Program.OrderConfiguration.Table = null;
                        Close();
                    }
                    else
                    {
                        // A false result from SendOrder is treated as an access refusal:
                        // IsPrinting and the level are restored, as in the catches below.
                        table.IsPrinting = false;
                        Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                        MessageBox.Show(StringsRessources.AccessError);
                    }
                }
                catch (PRIVIVANSaleNotOpenException)
                {
                    MessageBox.Show(StringsRessources.FrontNotOpen);
                    table.IsPrinting = false;
                    Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                }
                catch (PRIVIVANNetworkErrorException)
                {
                    MessageBox.Show(StringsRessources.ConnectionLost);
                    table.IsPrinting = false;
                    Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show(StringsRessources.AccessError);
                    table.IsPrinting = false;
                    Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                }
            }
        }


        void TicketBtn_Click(object sender, EventArgs e)
        {
            // Shows the ticket and leaves this form open.
            TicketViewModel.ShowTicket();
        }


        void TakeCommandBtn_Click(object sender, EventArgs e)
        {
            // Opens FamilyView first. Setting ShowPreviousFormOnClose to false then keeps Close
            // from returning to the previous form and from running OnClosing's connection check.
            new FamilyView().Show();
            ShowPreviousFormOnClose = false;
            Close();
        }

        /// <summary>
        /// On success the form closes. A PRIVIVANBaseException calls OnActivated, so the buttons
        /// match the level that CloseTable restored. An access error is swallowed here because
        /// CloseTable has already shown its message.
        /// </summary>
        void CloseTable_Click(object sender, EventArgs e)
        {
            try
            {
                CloseTable();
                Close();
            }
            catch (PRIVIVANBaseException)
            {
                OnActivated(e);
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Sends the ticket as a bill with CurrentLevel set to ADDITION, then unlocks the table and
        /// clears the order. On any failure it restores IsPrinting and the level and rethrows, so
        /// the caller keeps the table open.
        /// </summary>
        public static void CloseTable()
        {
            // Saved before the level is switched to ADDITION, so each catch can put it back.
            int currentLevel = Program.OrderConfiguration.Table.Ticket.CurrentLevel;

            try
            {
                Program.OrderConfiguration.Table.IsPrinting = true;
                // ADDITION is the level that marks the ticket as being closed; OnActivated uses
                // the same value to disable Follow and Cancel.
                Program.OrderConfiguration.Table.Ticket.CurrentLevel = Ticket.ADDITION;

                // The ticket is sent from the restaurant's table entry looked up by the current
                // Code.
                if (Exchange.SendOrder(Program.RestaurantConfiguration.Tables[Program.OrderConfiguration.Table.Code], true))
                {
                    if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code))
                    {
                        try
                        {
                            // A base exception from unlocking is only logged. An access error
                            // restores state and rethrows, and the outer catch then shows the
                            // access message and restores state again before rethrowing.
                            Exchange.UnlockTable(Program.OrderConfiguration.Table);
                        }
                        catch (PRIVIVANBaseException bex)
                        {
                            Logger.Log(bex);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            Program.OrderConfiguration.Table.IsPrinting = false;
                            Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                            throw;
                        }
                    }

                    // The ticket and the current order are dropped only when the send succeeds;
                    // a refused send goes through the access error below.
                    Program.OrderConfiguration.Table.Ticket = null;
                }
                else
                    throw new UnauthorizedAccessException();

                // Reached only after a successful send, since a failed one leaves through a catch
                // first.
                Program.OrderConfiguration.Table = null;
            }
            catch (PRIVIVANNetworkErrorException)
            {
                Program.OrderConfiguration.Table.IsPrinting = false;
                Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                throw;
            }
            catch (PRIVIVANSaleNotOpenException)
            {
                MessageBox.Show(StringsRessources.FrontNotOpen);
                Program.OrderConfiguration.Table.IsPrinting = false;
                Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                throw;
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(StringsRessources.AccessError);
                Program.OrderConfiguration.Table.IsPrinting = false;
                Program.OrderConfiguration.Table.Ticket.CurrentLevel = currentLevel;
                throw;
            }
        }

        #endregion
    }
}
