/*
 * Checks how tables are shown, locked, grouped and opened from the files that the till writes to
 * the share. Lock state comes from files named table.device.lock; one device identifier here is
 * this one and the other stands for a second terminal. Lock and unlock requests are read back with
 * Share.Requests, and private handlers and timers of TableSelectView are called by name through
 * Share.Call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Xunit;

namespace Prise_de_commande_PRIVIVAN.Tests
{
    public class TableTests
    {
        /// <summary>
        /// Any identifier other than Share.Device is treated as another terminal's.
        /// </summary>
        private const string OtherDevice = "99999999-2222-3333-4444-555555555555";

        /// <summary>
        /// Writes an empty lock file named table.device.lock in the tables folder, the form the
        /// code reads locks from.
        /// </summary>
        private static void Lock(string table, object device)
        {
            File.WriteAllText(Path.Combine(Share.Tables, table + "." + device + ".lock"), "");
        }

        [Fact]
        public void TableScreen_ShowsBusyLockedAndFreeTablesFromTheTillFiles()
        {
            Share.Start();
            // Table 1 gets a ticket at level 2, so it counts as busy.
            Share.WriteTicket("1", 2, Share.Line("E1", 0, 1, 1));
            Lock("2", OtherDevice);
            // Table 3 is locked by this device and must not show as locked.
            Lock("3", Share.Device);

            using (var view = new TableSelectView())
                Share.Call(view, "UpdateTables", false);

            TableViewModel busy = Share.Table("1"), locked = Share.Table("2"), mine = Share.Table("3"), free = Share.Table("4");
            Assert.True(busy.IsBusy);
            Assert.Equal(Program.OptionsTables.ColorBusy, busy.TextColor);
            // Level 2 is expected to pick the second follow colour, index 1.
            Assert.Equal(Program.OptionsTables.ColorFollow[1], busy.BackColor);
            Assert.Equal("Table 1\r\n3 couvert(s)", busy.Text);
            Assert.True(locked.Locked);
            // Another device's lock is shown in dark red.
            Assert.Equal(Color.DarkRed, locked.TextColor);
            Assert.False(mine.Locked);
            Assert.False(free.IsBusy);
            Assert.Equal(Program.OptionsTables.ColorTextFree, free.TextColor);
            Assert.Equal("Table 4\r\n4 place(s)", free.Text);
        }

        [Fact]
        public void TableColours_BilledTableIsToCash_LevelPastTheColoursFallsBack()
        {
            Share.Start();
            TableViewModel table = Share.Open("1");

            // Level -1 is the bill level: the text takes the to-cash colour and the back colour
            // falls back to the system control colour.
            table.Ticket.CurrentLevel = -1;
            Assert.Equal(Program.OptionsTables.ColorToCash, table.TextColor);
            Assert.Equal(SystemColors.Control, table.BackColor);
            // Level 11 is past the follow colours, so the expected result is the busy text colour
            // on the default back colour.
            table.Ticket.CurrentLevel = 11;
            Assert.Equal(Program.OptionsTables.ColorBusy, table.TextColor);
            Assert.Equal(SystemColors.Control, table.BackColor);
        }

        [Fact]
        public void OpenTable_LocksItAndReadsItsTicketBack()
        {
            Share.Start();
            // The ticket has a caption line, an E1 line and a P2 line at level 2, so the test can
            // check quantities, the printed state and the level on reading back.
            Share.WriteTicket("1", 2, Share.Line("", 1, 1, 0, caption: "Entrées"), Share.Line("E1", 4096, 1, 2), Share.Line("P2", 0, 2, 1));

            using (var view = new TableSelectView())
                Share.Call(view, "OpenTable", Share.Table("1"), null);

            // Opening must send exactly one Lock request carrying the table code and this device's
            // identifier.
            XElement request = Share.Requests().Single();
            Assert.Equal("Lock", (string)request.Element("configuration").Element("action"));
            Assert.Equal("1", (string)request.Element("configuration").Element("tablerepcode"));
            Assert.Equal(Share.Device.ToString(), (string)request.Element("configuration").Element("deviceID"));
            Ticket ticket = Program.OrderConfiguration.Table.Ticket;
            Assert.Equal(2, ticket.CurrentLevel);
            Assert.Equal(3u, ticket.Culteries);
            // The E1 line written with quantity 2 reads back as 2.
            Assert.Equal(2u, ticket.GetQuantities("E1"));
            Assert.True(((ItemViewModel)ticket.Get("E1")).IsPrinted);
            Assert.Equal(2, ticket.Get("P2").Level);
            // OpenTable can leave forms open; they are disposed here so that later tests start
            // without them.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
        }

        [Fact]
        public void LockFiles_ThisDevicesAreMine_OthersAreLocked()
        {
            Share.Start();
            Lock("1", Share.Device);
            Lock("2", OtherDevice);
            // A ticket file without a lock file puts table 10 in the in-order list, apart from the
            // locked and owned lists.
            Share.WriteTicket("10", 1);

            Assert.Equal(new[] { "2" }, TableViewModel.GetLockedTables());
            Assert.Equal(new[] { "1" }, TableViewModel.GetMyTables().Select(t => t.Code));
            Assert.Equal(new[] { "10" }, TableViewModel.GetTablesInOrder());
        }

        [Fact]
        public void Exit_AsksTheTillToUnlockThisDevicesTablesOnly()
        {
            Share.Start();
            Lock("1", Share.Device);
            Lock("2", OtherDevice);

            // Only tables locked by this device are released: one Unlock request for table 1, and
            // the lock file is left in place.
            Program.DeletesOwnedTables();

            XElement request = Share.Requests().Single();
            Assert.Equal("Unlock", (string)request.Element("configuration").Element("action"));
            Assert.Equal("1", (string)request.Element("configuration").Element("tablerepcode"));
            Assert.True(File.Exists(Path.Combine(Share.Tables, "1." + Share.Device + ".lock")));
        }

        [Fact]
        public void Exit_WithTheSalesScreenClosed_RemovesTheLockFileItself()
        {
            Share.Start();
            Lock("1", Share.Device);
            // With the SalesScreen file gone from the out folder, no Unlock request is expected;
            // the lock file is deleted locally instead.
            File.Delete(Path.Combine(Share.Out, "SalesScreen"));

            Program.DeletesOwnedTables();

            Assert.False(File.Exists(Path.Combine(Share.Tables, "1." + Share.Device + ".lock")));
        }

        [Fact]
        public void Association_LocksTheMasterThenItsChildren_AndSendsThem()
        {
            Share.Start();
            TableViewModel master = Share.Open("3", "E1");
            Share.Table("4").TableMaster = "3";

            // Locking the child table 4 must also lock its master 3; requests are sorted because
            // their order is not checked.
            Exchange.LockTable(Share.Table("4"));

            Assert.Equal(new[] { "3", "4" }, Share.Requests().Select(r => (string)r.Element("configuration").Element("tablerepcode")).OrderBy(c => c));
            XElement order = Share.Export(master);
            // The exported master order lists table 4 as its child.
            Assert.Equal(new[] { "4" }, order.Element("childsrepcode").Elements("childrepcode").Select(c => (string)c));
        }

        [Fact]
        public void TableScreen_AGroupBeingBuiltKeepsItsLinksOverTheMinuteRefresh()
        {
            Share.Start();
            using (var view = new TableSelectView())
            {
                var toggle = Share.Field<Controls.PRIVIVANCheckBox>(view, "TableAssociationBouton");
                toggle.Checked = true;
                // The association toggle is ticked and then its click handler is run, as a real
                // click would do, before tables 3 and 4 are picked into one group.
                Share.Call(view, "TableAssociationBouton_Click", toggle, EventArgs.Empty);
                Share.Call(view, "OpenTable", Share.Table("3"), true);
                Share.Call(view, "OpenTable", Share.Table("4"), true);

                // A timer tick refreshes the tables, and the link from table 4 to 3 must survive
                // it.
                Share.Call(view, "timer_Tick", null, EventArgs.Empty);

                Assert.Equal("3", Share.Table("4").TableMaster);
            }
        }

        [Fact]
        public void CounterSale_WithoutWriteAccessToTheShare_SaysSoAndDoesNotOpen()
        {
            Share.Start();
            // Removing the in folder takes away write access to the share.
            Directory.Delete(Share.In, true);
            using (var view = new TableSelectView())
            {
                var counter = Share.Field<Controls.PRIVIVANButton>(view, "BarBouton");

                // The counter-sale button must report the access error once and leave no table
                // open.
                Assert.Equal(new[] { Resources.Strings.AccessError }, Share.Messages(() => Share.Call(view, "BarBouton_Click", counter, EventArgs.Empty)));
                Assert.Null(Program.OrderConfiguration.Table);
            }
        }

        [Fact]
        public void CoversPanel_SumsLinkedTables_AndAcceptsOnlyAPositiveNumber()
        {
            Share.Start();
            Share.Table("4").TableMaster = "3";
            Program.OrderConfiguration.Table = Share.Table("3");

            using (var panel = new NumberPanel())
            {
                panel.Show();
                TextBox covers = (TextBox)panel.Controls.Find("Cutleries", true)[0];
                // Covers start at 10, the sum for master 3 and its linked table 4.
                Assert.Equal("10", covers.Text);

                covers.Text = "0";
                ((Button)panel.Controls.Find("ValidateBtn", true)[0]).PerformClick();
                // Zero is refused, so the dialog does not close with OK.
                Assert.NotEqual(DialogResult.OK, panel.DialogResult);
                ((Button)panel.Controls.Find("OneBtn", true)[0]).PerformClick();
                ((Button)panel.Controls.Find("TwoBtn", true)[0]).PerformClick();
                ((Button)panel.Controls.Find("ValidateBtn", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, panel.DialogResult);
                // Pressing 1 then 2 on the text "0" is expected to give 12.
                Assert.Equal(12u, panel.Number);
            }
        }
    }
}
