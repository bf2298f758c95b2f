/*
 * Shows the restaurant's tables as buttons, one tab page per service area, and lets a waiter open
 * a table, start a counter sale from the bar button, or join several tables under a first one.
 * Opening a table goes through button_Click and OpenTable: the table is locked, its ticket is
 * loaded or created after a covers prompt, and the menu view is shown while this form hides.
 * Program.OrderConfiguration.Table carries the open table between this form and the menu view.
 * When this form becomes active again, OnActivated sends any pending order, unlocks the table and
 * reloads every ticket. The RefreshTable flag and the association state (AssociateMod and the
 * static FirstTableClicked) decide whether that reload and the one-minute timer reload run.
 */
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Controls.Form;
using Prise_de_commande_PRIVIVAN.Controls.Transparent;
using Prise_de_commande_PRIVIVAN.Exceptions;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.View
{
    /// <summary>
    /// The constructor fills ItemCount, DisplayGrid and Container from SelectFormBase, and
    /// CreateControls adds the table buttons into Container.
    /// </summary>
    public class TableSelectView : SelectFormBase
    {
        /// <summary>
        /// When false, OnActivated skips both the unlock of the returned table and the ticket
        /// reload. OpenTable clears it at its start, and OnActivated sets it back to true after
        /// each activation.
        /// </summary>
        private bool RefreshTable;
        private TabControl TabControl;
        /// <summary>
        /// Enabled in OnActivated and disabled in OnDeactivate, so it only ticks while this form is
        /// the active one.
        /// </summary>
        private Timer timer;
        private IContainer components;
        private TransparentPanel BarPanel;
        private TransparentPanel TablePanel;
        private PRIVIVANButton BarBouton;
        private PRIVIVANCheckBox TableAssociationBouton;        

        /// <summary>
        /// The table that others are joined to in association mode. It is null until the first
        /// table is clicked after the association box is ticked. Being static, it is shared by
        /// every instance of this form.
        /// </summary>
        private static TableViewModel FirstTableClicked { get; set; }

        /// <summary>
        /// True while the association box is ticked. It makes OpenTable record or join tables
        /// instead of opening them, and it pauses the timer reload.
        /// </summary>
        private bool AssociateMod { get; set; }

        public TableSelectView()
        {
            InitializeComponent();

            // Splits the bar panel width evenly among its buttons. With the designer width of 238
            // and two buttons, each is 119 wide, placed at x 0 and x 119.
            for (int i = 0, count = this.BarPanel.Controls.Count; i < count; i++)
            {
                this.BarPanel.Controls[i].Size = new System.Drawing.Size(this.BarPanel.Width / count, this.BarPanel.Height);
                this.BarPanel.Controls[i].Location = new System.Drawing.Point(i * this.BarPanel.Controls[i].Size.Width, 0);
            }

            this.ItemCount = Program.RestaurantConfiguration.Tables.Count;

            this.DisplayGrid = !Program.Options.DisplayTableInGrid;
            // Container starts as the table panel's controls. CreateControls points it at each tab
            // page while filling that page, and RefreshTableStatus falls back to it when there are
            // no tab pages.
            this.Container = TablePanel.Controls;

            // Created here but added to Container only by CreateControls when service areas exist.
            // Without areas it keeps zero pages, and the tab loops in the association code then do
            // nothing.
            this.TabControl = new TransparentTabControl()
            {
                Dock = DockStyle.Fill,
                Location = new System.Drawing.Point(0, 0),
            };

            // The bar button carries a table entry as its Data, so its click goes through
            // button_Click and OpenTable just like a table button.
            this.BarBouton.Data = Program.RestaurantConfiguration.Tables[""];
            this.BarBouton.Click += new EventHandler(this.BarBouton_Click);
            this.TableAssociationBouton.Click += new EventHandler(this.TableAssociationBouton_Click);

            //Rafraichir l'état des tables automatiquement (toutes les minutes)
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 60000 ms is one minute. The timer is not started here; OnActivated enables it.
            this.timer.Interval = 60000;

            // Starts true so the first activation loads every ticket.
            this.RefreshTable = true;
        }

        /// <summary>
        /// The refresh waits while a group of tables is being built, so its links and ticks stay.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // UpdateTables(true) also repaints every button after reloading.
            if (!AssociateMod)
                UpdateTables(true);
        }

        /// <summary>
        /// Plays two roles. In association mode with a first table chosen, it ends the association
        /// and opens that first table with its joined tables. Otherwise it opens the counter sale.
        /// </summary>
        private void BarBouton_Click(object sender, EventArgs e)
        {
            if (AssociateMod && FirstTableClicked != null)
            {
                // ClearAssociateMod(false) keeps the joins only if the first table is free and no
                // joined table has a ticket. When it returns false it has already unlocked the
                // first table and dropped the joins, so only the message remains.
                if (ClearAssociateMod())
                {
                    try
                    {
                        // AssociateMod is already false here, so OpenTable takes its normal
                        // opening path for the first table.
                        OpenTable(FirstTableClicked);
                    }
                    catch (PRIVIVANBaseException)
                    {
                        // FirstTableClicked is still set after the clear above, so the reset can
                        // unlock it and drop its joins.
                        ClearAssociateMod(true);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        ClearAssociateMod(true);
                        MessageBox.Show(StringsRessources.AccessError);
                    }
                }
                else
                {
                    MessageBox.Show(StringsRessources.TableOpenErrorAssociate);
                    return;
                }

            }
            else
            {
                if (Exchange.WriteStatus() == Exchange.eFrontStatus.Access)
                {
                    MessageBox.Show(StringsRessources.AccessError);
                    // Without write access to the share the counter sale could not be sent, so it
                    // does not open.
                    return;
                }

                // Passes the bar button as sender so button_Click reads its Data. Because it is
                // not a check box, OpenTable receives a null state.
                button_Click(sender, e);
            }
        }

        /// <summary>
        /// Ticking forgets any earlier first table and disables every tab page except the current
        /// one, so all joined tables come from one area. Unticking cancels the association with a
        /// reset.
        /// </summary>
        private void TableAssociationBouton_Click(object sender, EventArgs e)
        {
            if (((PRIVIVANCheckBox)sender).Checked)
            {
                FirstTableClicked = null;
                AssociateMod = true;

                for (int i = 0; i < TabControl.TabPages.Count; i++)
                {
                    if (TabControl.SelectedIndex != i)
                        TabControl.TabPages[i].Enabled = false;
                }
            }
            else
            {
                ClearAssociateMod(true);
            }
        }

        /// <summary>
        /// Leaves association mode, re-enables all tab pages and unticks the association box. With
        /// reset, it unlocks the first table and clears TableMaster on every table pointing at it.
        /// Without reset, the joins are kept only when the first table is not busy and no joined
        /// table holds a ticket; otherwise they are undone the same way. Returns true when the
        /// joins are kept or no first table was chosen. FirstTableClicked itself is not cleared.
        /// </summary>
        private bool ClearAssociateMod(bool reset = false)
        {
            bool result = true;
            try
            {
                AssociateMod = false;

                for (int i = 0; i < TabControl.TabPages.Count; i++)
                {
                    TabControl.TabPages[i].Enabled = true;
                }

                if (FirstTableClicked != null)
                {
                    if (reset)
                    {
                        Exchange.UnlockTable(FirstTableClicked);
                        // The joins are dropped only in memory, by clearing TableMaster on every
                        // table whose master is the first table's code.
                        foreach (var table in Program.RestaurantConfiguration.Tables.Where(table => table.TableMaster == FirstTableClicked.Code))
                        {
                            table.TableMaster = null;
                        }
                    }
                    else
                    {
                        // A busy first table refuses the association.
                        result = !FirstTableClicked.IsBusy;

                        if (result)
                        {
                            // Stops at the first joined table that holds a ticket. For example,
                            // with joined tables A (no ticket) and B (ticket), result becomes
                            // false at B.
                            foreach (var table in Program.RestaurantConfiguration.Tables.Cast<TableViewModel>().Where(table => table.TableMaster == FirstTableClicked.Code))
                            {
                                result = table.Ticket == null;
                                if (!result)
                                    break;
                            }
                        }

                        if (!result)
                        {
                            Exchange.UnlockTable(FirstTableClicked);
                            foreach (var table in Program.RestaurantConfiguration.Tables.Where(table => table.TableMaster == FirstTableClicked.Code))
                            {
                                table.TableMaster = null;
                            }
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(StringsRessources.AccessError);
            }

            // Runs on every path, including after an access error, so the box always ends
            // unticked.
            TableAssociationBouton.Checked = false;

            return result;
        }

        /// <summary>
        /// The StarterForm dialog must return OK before the base load runs; any other result closes
        /// this form instead.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            using (var form = new StarterForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                    base.OnLoad(e);
                else
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs on each return from the menu view. If a table is still open with a ticket, its
        /// order is sent first. Only when that send succeeds, or there was no ticket, and
        /// RefreshTable is set, is the table unlocked and cleared. After that come the ticket
        /// reload, the repaint and the timer restart.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (Program.OrderConfiguration.Table != null)
            {
                bool bResult = true;

                if (Program.OrderConfiguration.Table.Ticket != null)
                {
                    // Sends the configuration's entry for the table's code rather than the object
                    // held in OrderConfiguration.
                    bResult = Exchange.SendOrder(Program.RestaurantConfiguration.Tables[Program.OrderConfiguration.Table.Code], true);
                }

                // When the send fails, OrderConfiguration.Table stays set, so the next activation
                // tries to send again.
                if (bResult)
                {
                    if (Program.OrderConfiguration.Table != null && RefreshTable)
                    {
                        // A table still marked Locked, or one with no code, is not unlocked here.
                        if (!Program.OrderConfiguration.Table.Locked && !string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code))
                        {
                            // An access error on unlock is ignored so the return to this screen
                            // still completes.
                            try
                            { Exchange.UnlockTable(Program.OrderConfiguration.Table); }
                            catch (UnauthorizedAccessException)
                            { }
                        }

                        //Gestion de la Piece, le ticket a été fait sur une autre caisse que celle acctuellemnet en cours
                        //On stocke la clé à validé par l'utilisateur pour éviter une erreur dans la sérialisation des clés du dictionnaire
                        string numPiece = null;
                        // The piece number is kept only for a table without a code, and it is
                        // shown after the open table has been cleared.
                        if (string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code) && !String.IsNullOrEmpty(Program.OrderConfiguration.Table.PieceNumber))
                        {
                            numPiece = Program.OrderConfiguration.Table.PieceNumber;
                        }

                        Program.OrderConfiguration.Table = null;
                        
                        if (!String.IsNullOrEmpty(numPiece))
                        {
                            MessageBox.Show("Le num\u00e9ro de cette commande est le: " + numPiece, "Num\u00e9ro de commande");
                        }
                    }
                }
            }

            // Skipping the reload lasts for this activation only, because RefreshTable is set back
            // to true just below.
            if (RefreshTable)
            {
                UpdateTables(false);
            }

            // The repaint runs even without a reload, so check boxes are unticked and colours
            // updated.
            RefreshTableStatus();

            RefreshTable = true;

            this.timer.Enabled = true;

            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            this.timer.Enabled = false;
            base.OnDeactivate(e);
        }

        /// <summary>
        /// The shared click handler for every table button and for the bar button. A check box
        /// passes its Checked state to OpenTable; a plain button passes null. Each known failure
        /// clears the open table, shows a message, unticks the box and cancels any association with
        /// a reset.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            var buttonSender = sender as IEBPButton;
            if (buttonSender != null)
            {
                PRIVIVANCheckBox ck = buttonSender as PRIVIVANCheckBox;
                try
                {
                    // OpenTable returns false only in association mode, when the clicked table
                    // already has a master; the box is then unticked again.
                    if (!OpenTable(buttonSender.Data as TableViewModel, ck != null ? ck.Checked : (bool?)null) && ck != null && ck.Checked)
                        ck.Checked = false;
                }
                catch (PRIVIVANNetworkErrorException)
                {
                    Program.OrderConfiguration.Table = null;
                    MessageBox.Show(StringsRessources.NetworkError);
                    if (ck != null)
                        ck.Checked = false;
                    if (AssociateMod)
                    {
                        ClearAssociateMod(true);
                    }
                }
                catch (PRIVIVANSaleNotOpenException)
                {
                    Program.OrderConfiguration.Table = null;
                    MessageBox.Show(StringsRessources.FrontNotOpen);
                    if (ck != null)
                        ck.Checked = false;
                    if (AssociateMod)
                    {
                        ClearAssociateMod(true);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    Program.OrderConfiguration.Table = null;
                    MessageBox.Show(StringsRessources.AccessError);
                    if (ck != null)
                        ck.Checked = false;
                    if (AssociateMod)
                    {
                        ClearAssociateMod(true);
                    }
                }
            }
        }

        /// <summary>
        /// A table whose code is in the locked list takes the error branch at the bottom. A free
        /// table with a code is either recorded or joined in association mode, or is locked and
        /// loaded, switched to its master when it is joined, and checked against the waiter's
        /// rights. A table with no code is opened only if the connection check passes, and it
        /// starts without a ticket. A table that is not busy then gets a new ticket after the
        /// covers step, and any table with a ticket opens the menu. The method returns false only
        /// when an association is refused, and true on every other path, failures included.
        /// </summary>
        private bool OpenTable(TableViewModel tableToOpen, bool? state = null)
        {
            RefreshTable = false;

            Program.OrderConfiguration.Table = tableToOpen;

            if (Program.OrderConfiguration.Table != null)
            {
                // GetLockedTables yields table codes, and a match means this table cannot be
                // opened here.
                var lockTable = TableViewModel.GetLockedTables().Where(tables => tables == Program.OrderConfiguration.Table.Code).FirstOrDefault();
                TableViewModel tableLockedMaster;

                if (lockTable == null)
                {
                    if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code))
                    {
                        if (AssociateMod)
                        {
                            //1ere table cliqué
                            if (FirstTableClicked == null)
                            {
                                //Si elle n'est pas associé à une autre table
                                if (string.IsNullOrEmpty(Program.OrderConfiguration.Table.TableMaster))
                                {
                                    // The first table is locked at once and becomes the table the
                                    // others are joined to.
                                    Exchange.LockTable(Program.OrderConfiguration.Table, false);

                                    FirstTableClicked = Program.OrderConfiguration.Table;
                                }
                                else
                                    return false;
                            }
                            else
                            {
                                //Sinon associer tables
                                if (string.IsNullOrEmpty(Program.OrderConfiguration.Table.TableMaster))
                                {
                                    // Only a ticked check box joins the table to the first table
                                    // and locks it. A null or false state leaves the link empty
                                    // and unlocks the table.
                                    Program.OrderConfiguration.Table.TableMaster = state.HasValue && state.Value ? FirstTableClicked.Code : null;

                                    if (string.IsNullOrEmpty(Program.OrderConfiguration.Table.TableMaster))
                                        Exchange.UnlockTable(Program.OrderConfiguration.Table, false);
                                    else
                                        Exchange.LockTable(Program.OrderConfiguration.Table, false);
                                }
                                else
                                    return false;
                            }

                            // Association clicks end here without opening anything, after
                            // restoring RefreshTable.
                            RefreshTable = true;

                            return true;
                        }

                        // The lock check above found the table free, so a stale Locked flag is
                        // cleared on it, or on its master, and on that table's Childs.
                        if (Program.OrderConfiguration.Table.Locked)
                        {
                            UpdateStatusLocked(Program.OrderConfiguration.Table, false);
                        }

                        // The second argument is true only when the click came from a check box.
                        Exchange.UpdateTicket(Program.OrderConfiguration.Table, state.HasValue);

                        Exchange.LockTable(Program.OrderConfiguration.Table);

                        //Si la table est associé à une autre table, on prend la table principale
                        if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.TableMaster))
                        {
                            // A joined table opens its master's ticket. If no table has the
                            // master's code, the clicked table is kept.
                            tableLockedMaster = Program.RestaurantConfiguration.Tables.Cast<TableViewModel>().Where(table => table.Code == Program.OrderConfiguration.Table.TableMaster).FirstOrDefault();

                            if (tableLockedMaster != null)
                            {
                                Program.OrderConfiguration.Table = tableLockedMaster;
                            }
                        }

                        // For a busy table whose last send succeeded, outside demo mode, the held
                        // ticket is dropped before UpdateOrder runs.
                        if (Program.OrderConfiguration.Table.IsBusy && !Program.DemoMode && Program.OrderConfiguration.Table.LastSendResult)
                            Program.OrderConfiguration.Table.Ticket = null;

                        //La table est Libre ?
                        try
                        {
                            if (Program.OrderConfiguration.Table.LastSendResult)
                                Exchange.UpdateOrder(Program.OrderConfiguration.Table);

                            // Waiters without the right to open another waiter's table may not
                            // open a table whose current waiter is someone else; the lock is
                            // released and the form is told the open is finished.
                            if (!Program.OrderConfiguration.Waiter.HasRight(eRights.RID_RESTO_ALLOW_SERVEUR_OTHER_TABLE) && tableToOpen.CurrentWaiter != null && Program.OrderConfiguration.Waiter.Code != tableToOpen.CurrentWaiter.Code)
                            {
                                Exchange.UnlockTable(Program.OrderConfiguration.Table);
                                MessageBox.Show(string.Format(StringsRessources.TableOpenErrorWaiter, Program.OrderConfiguration.Table.Code, tableToOpen.CurrentWaiter.Code));
                                Program.OrderConfiguration.Table = null;
                                return true;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception in this block, including one from UpdateOrder, unlocks
                            // the table and reports a configuration error. Returning true leaves
                            // the caller's check box as it is.
                            Exchange.UnlockTable(Program.OrderConfiguration.Table);
                            MessageBox.Show(string.Format(StringsRessources.TableConfigError, Program.OrderConfiguration.Table.Code));
                            Program.OrderConfiguration.Table = null;
                            return true;
                        }
                    }
                    else
                    {
                        // Without a connection the counter sale stops, and any association is
                        // cancelled with a reset.
                        if (!Exchange.ConnectionStatus(true))
                        {
                            if (AssociateMod)
                            {
                                ClearAssociateMod(true);
                            }

                            return true;
                        }

                        // A counter sale always starts with no ticket, so the step below creates a
                        // fresh one.
                        Program.OrderConfiguration.Table.Ticket = null;
                    }

                    //Demander le nombre de couverts
                    if (!Program.OrderConfiguration.Table.IsBusy)
                    {
                        // A table that is not busy needs a new ticket. The cover count comes from
                        // the dialog when it is enabled, or otherwise from the table's
                        // NumberPlaces.
                        using (var panelRequestNumberCover = new NumberPanel())
                        {
                            RefreshTable = false;

                            bool bOK = false;
                            uint culteries = 0;

                            //Afficher la pelette
                            if (Program.DesktopPreferences.ShowCulteriesDialog)
                            {
                                if (panelRequestNumberCover.ShowDialog() == DialogResult.OK)
                                {
                                    bOK = true;

                                    culteries = panelRequestNumberCover.Number;
                                }
                                else
                                {
                                    //On dévérouille la table
                                    if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.Code))
                                    {
                                        // Cancelling the dialog unlocks the table, unlinks its
                                        // Childs and creates no ticket, so the menu is not shown
                                        // below.
                                        Exchange.UnlockTable(Program.OrderConfiguration.Table);

                                        foreach (var table in Program.OrderConfiguration.Table.Childs)
                                        {
                                            table.TableMaster = null;
                                        }
                                    }

                                    RefreshTableStatus();
                                }
                            }
                            else
                            {
                                bOK = true;

                                culteries = Program.OrderConfiguration.Table.NumberPlaces;
                            }

                            if (bOK)
                            {
                                // The waiter who creates the ticket becomes the table's current
                                // waiter.
                                Program.OrderConfiguration.Table.CurrentWaiter = Program.OrderConfiguration.Waiter;

                                Program.OrderConfiguration.Table.Ticket = new TicketViewModel()
                                {
                                    Culteries = culteries
                                };
                            }
                        }
                    }

                    //Afficher le menu de la table
                    if (Program.OrderConfiguration.Table != null && Program.OrderConfiguration.Table.Ticket != null)
                        ShowMenuTable();
                }
                else
                {
                    //Erreur douverture de ticket
                    var lockMaster = UpdateStatusLocked(Program.OrderConfiguration.Table, true);

                    // The table is cleared before the message so OnActivated finds nothing to send
                    // or unlock.
                    Program.OrderConfiguration.Table = null;
                    MessageBox.Show(string.Format(StringsRessources.TableTicketOpenError, lockMaster));

                    //Tout dévérouiller si en mode assoc
                    if (AssociateMod)
                    {
                        ClearAssociateMod(true);
                        // After cancelling the association, every table is reloaded and repainted
                        // so the dropped joins show.
                        UpdateTables(true);
                    }
                }
            }

            RefreshTable = true;

            return true;
        }

        private void ShowMenuTable()
        {
            // The menu view is shown without a modal dialog; control comes back through
            // OnActivated when this form is active again.
            new MenuTableView().Show();
            this.Hide();
            // A hidden form is no longer the active one. Under Mono it can stay marked active
            // (after a modal dialog, or when the new window takes the focus first), and would
            // then not raise Activated when it is shown again.
            Message deactivate = Message.Create(this.Handle, 0x0006 /* WM_ACTIVATE */, IntPtr.Zero /* WA_INACTIVE */, IntPtr.Zero);
            this.WndProc(ref deactivate);
        }

        /// <summary>
        /// With service areas, it builds one tab page per active area, ordered by ScreenRank and
        /// then Code, plus a "Sans Zone" page for tables with no area. Container is pointed at each
        /// page before its buttons are added. Without areas, all coded tables go straight into the
        /// table panel.
        /// </summary>
        protected override void CreateControls()
        {
            if (Program.RestaurantConfiguration.Areas.Count > 0)
            {
                this.Container.Add(TabControl);

                // Deactivated areas get no page, so their tables get no button unless they also
                // have no zone.
                foreach (ServiceArea area in Program.RestaurantConfiguration.Areas.OrderBy(area => area.ScreenRank).ThenBy(area => area.Code).Where(area => !area.Deactivated))
                {
                    TransparentTabPage page = new TransparentTabPage();

                    page.Text = area.Caption;

                    page.Name = area.Code;

                    page.AutoScroll = true;

                    Container = page.Controls;

                    OnBeginCreationControls();
                    // Tables with an empty code get no button here.
                    AddTables(Program.RestaurantConfiguration.Tables.Where(table => !string.IsNullOrEmpty(table.Code) && table.ServiceZone == area.Code).OrderBy(table => table.Code));
                    TabControl.TabPages.Add(page);
                    // The page named in Options.ServiceArea is selected as it is added. If no page
                    // matches, the tab control keeps its default selection.
                    if (!string.IsNullOrEmpty(Program.Options.ServiceArea) && page.Name == Program.Options.ServiceArea)
                    {
                        TabControl.SelectedIndex = TabControl.TabPages.Count - 1;
                    }
                }

                //Table sans zone
                var tablesWithoutZone = Program.RestaurantConfiguration.Tables.Where(table => !string.IsNullOrEmpty(table.Code) && string.IsNullOrEmpty(table.ServiceZone));
                // The extra page is added only when at least one coded table has no zone.
                if (tablesWithoutZone.Count() > 0)
                {
                    TransparentTabPage page = new TransparentTabPage();

                    page.Text = "Sans Zone";

                    page.Name = "";

                    page.AutoScroll = true;

                    Container = page.Controls;

                    OnBeginCreationControls();
                    AddTables(tablesWithoutZone);

                    TabControl.TabPages.Add(page);
                }

                // OnBeginCreationControls runs once per page, but this runs once after all pages.
                OnEndCreationControls();
            }
            else
                AddTables(Program.RestaurantConfiguration.Tables.Where(table => !string.IsNullOrEmpty(table.Code)).OrderBy(table => table.Code));
        }

        /// <summary>
        /// Creates one button per table, with the table's text and colours and button_Click as its
        /// handler, and stores the view model as Data when the control is an IEBPButton. Every
        /// element must be a TableViewModel, since the foreach casts it.
        /// </summary>
        private void AddTables(IEnumerable<Table> tables)
        {
            foreach (TableViewModel status in tables)
            {
                var control = CreateButton(status.Text, true, false);

                control.ForeColor = status.TextColor;
                control.BackColor = status.BackColor;

                control.Click += new EventHandler(button_Click);

                var privivanControl = control as IEBPButton;

                if (privivanControl != null)
                {
                    privivanControl.Data = status;
                }

                Container.Add(control);
            }
        }

        /// <summary>
        /// Marks each table Locked when its code is in the locked list and it had no ticket. It
        /// then drops every ticket and join, and calls UpdateTicket for each unlocked table in the
        /// order given by GetTablesInOrder. With refreshStatus it also repaints the buttons.
        /// </summary>
        private void UpdateTables(bool refreshStatus)
        {
            //Setup des couleurs
            var lockedTables = TableViewModel.GetLockedTables();

            //Nettoyage
            foreach (var table in Program.RestaurantConfiguration.Tables)
            {
                // The ticket is tested before it is cleared below, so a locked table that still
                // held a ticket before this reload is marked not Locked.
                if (lockedTables != null && lockedTables.Contains(table.Code) && table.Ticket == null)
                {
                    table.Locked = true;
                }
                else
                {
                    table.Locked = false;
                }

                // Every ticket and association is dropped before reloading, so joins that were
                // never sent are lost on each refresh; the one-minute tick waits for them.
                table.Ticket = null;

                //Libérer des tables associés

                table.TableMaster = null;
            }

            // Keeps the order of GetTablesInOrder, skips locked codes and maps each code to the
            // configuration tables with that code. For example, with the order T2, T1, T3 and T3
            // locked, UpdateTicket runs for T2 and then T1.
            var tablesToUpdate = TableViewModel.GetTablesInOrder().Where(code => !lockedTables.Contains(code)).SelectMany(code => Program.RestaurantConfiguration.Tables, (code, table) => new { code, table }).Where(e => e.code == e.table.Code).Select(e => e.table);

            //si la table ne possède pas de ticket  : appeller update tickets pour chaque table
            foreach (var table in tablesToUpdate)
            {
                Exchange.UpdateTicket(table, false);
            }

            if (refreshStatus)
            {
                RefreshTableStatus();
            }
        }

        /// <summary>
        /// Repaint only: unticks every check box and copies each view model's colours and text to
        /// its button. It reads the buttons from the tab pages when there are any, and from
        /// Container otherwise.
        /// </summary>
        private void RefreshTableStatus()
        {
            IEnumerable<Control> controls = null;

            if (TabControl.TabPages.Count > 0)
            {
                controls = this.TabControl.TabPages.Cast<TabPage>().SelectMany(page => page.Controls.Cast<Control>(), (page, control) => control);

            }
            else
            {
                controls = this.Container.Cast<Control>();
            }

            //Mettre à jour
            foreach (var table in controls.Where(table => table is IEBPButton).Select(table => new { Control = table, Table = table as IEBPButton }))
            {
                if (table.Table != null)
                {
                    var checkTable = table.Table as PRIVIVANCheckBox;
                    if (checkTable != null)
                    {
                        // Unticking every check box clears any association choices left on screen.
                        checkTable.Checked = false;
                    }

                    var viewModel = table.Table.Data as TableViewModel;

                    if (viewModel != null)
                    {
                        table.Control.ForeColor = viewModel.TextColor;
                        table.Control.BackColor = viewModel.BackColor;
                        table.Control.Text = viewModel.Text;
                    }
                }
            }
        }

        /// <summary>
        /// If the open table has a master, the master replaces the argument. Sets Locked on that
        /// table and on each of its Childs, and returns its code for the error message. It reads
        /// the master link from OrderConfiguration.Table, which is what both callers pass.
        /// </summary>
        private string UpdateStatusLocked(TableViewModel tableLockedMaster, bool bLocked)
        {
            if (!string.IsNullOrEmpty(Program.OrderConfiguration.Table.TableMaster))
                tableLockedMaster = Program.RestaurantConfiguration.Tables.Cast<TableViewModel>().Where(t => t.Code == Program.OrderConfiguration.Table.TableMaster).FirstOrDefault();

            //Table maître
            tableLockedMaster.Locked = bLocked;

            var lockMaster = tableLockedMaster.Code;

            //Table associé
            foreach (TableViewModel table in tableLockedMaster.Childs)
            {
                table.Locked = bLocked;
            }

            return lockMaster;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a bar panel docked at the top holding the counter-sale and association buttons,
        /// and a scrolling table panel filling the rest. Layout is suspended until every control is
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.BarPanel = new TransparentPanel();
            this.BarBouton = new PRIVIVANButton();
            this.TableAssociationBouton = new PRIVIVANCheckBox();
            this.TablePanel = new TransparentPanel();
            this.ContentPanel.SuspendLayout();
            this.BarPanel.SuspendLayout();
            this.SuspendLayout();

            //// NavigationPanel
            this.NavigationPanel.Size = new System.Drawing.Size(0, 27);
            //// ContentPanel
            this.ContentPanel.Controls.Add(this.TablePanel);
            this.ContentPanel.Controls.Add(this.BarPanel);
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(238, 270);
            //// BarPanel
            this.BarPanel.Controls.Add(this.BarBouton);
            this.BarPanel.Controls.Add(this.TableAssociationBouton);
            this.BarPanel.Dock = DockStyle.Top;
            this.BarPanel.Location = new System.Drawing.Point(0, 0);
            this.BarPanel.Name = "BarPanel";
            this.BarPanel.Size = new System.Drawing.Size(238, 35);

            this.TableAssociationBouton.Appearance = Prise_de_commande_PRIVIVAN.Controls.Form.Appearance.Button;
            this.TableAssociationBouton.Dock = DockStyle.Right;
            this.TableAssociationBouton.Location = new System.Drawing.Point(0, 0);
            this.TableAssociationBouton.Name = "AssocTableBtn";
            this.TableAssociationBouton.TabIndex = 0;
            this.TableAssociationBouton.Text = @"Association de table";

            //// BarBouton
            this.BarBouton.Dock = DockStyle.Right;
            this.BarBouton.Location = new System.Drawing.Point(0, 0);
            this.BarBouton.Name = "BarBouton";
            this.BarBouton.TabIndex = 0;
            this.BarBouton.Text = "Vente comptoir";
            //// TablePanel
            this.TablePanel.Dock = DockStyle.Fill;
            this.TablePanel.AutoScroll = true;
            this.TablePanel.Location = new System.Drawing.Point(0, 35);
            this.TablePanel.Name = "TablePanel";
            this.TablePanel.Size = new System.Drawing.Size(238, 235);
            //// TableSelectView
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 270);
            this.Name = "TableSelectView";
            this.Text = "Sélection des tables";
            this.ContentPanel.ResumeLayout(false);
            this.BarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
