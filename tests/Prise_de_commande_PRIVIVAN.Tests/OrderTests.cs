/*
 * Checks the requests the program drops in the share's In folder when a ticket is sent, cancelled,
 * moved to its next course or billed, and what state the table is left in. Each test starts the
 * program, opens a table through Share.Open, then calls Exchange directly or goes through
 * MenuTableView and ItemsView. Where the program waits for the till, Share.Reply watches In on
 * another thread and writes the response to Out. The test joins that thread before it reads the
 * requests back and checks their XML. Other tests delete the SalesScreen file or the In folder to
 * check the failure paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Exceptions;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Xunit;

namespace Prise_de_commande_PRIVIVAN.Tests
{
    public class OrderTests
    {
        /// <summary>
        /// Gives a fresh Share.Item a list taken through ObjectCopier.Clone from the catalogue's
        /// comments, then selects the first comment item with the given caption. First throws if no
        /// item has that caption.
        /// </summary>
        private static ItemViewModel WithComment(string code, string comment)
        {
            ItemViewModel item = Share.Item(code);
            item.KitchenComments = ObjectCopier.Clone(Program.RestaurantConfiguration.Items[code].KitchenComments, typeof(KitchenCommentViewModel), typeof(KitchenCommentItemViewModel));
            item.KitchenComments.SelectMany(c => c.Items).First(i => i.Caption == comment).Selected = true;
            return item;
        }

        /// <summary>
        /// The reply thread is started before SendOrder so that it can answer the Import request.
        /// Joining it ensures the response was written before the requests are read. Single fails
        /// if more than one Import was written.
        /// </summary>
        private static XElement SendAndRead(TableViewModel table, string prefix = null, string number = null)
        {
            var reply = Share.Reply(prefix, number);
            Assert.True(Exchange.SendOrder(table, true));
            reply.Join();
            return Share.Requests().Single(r => (string)r.Element("action") == "Import").Element("orders").Element("order");
        }

        [Fact]
        public void SendOrder_WritesTheTicketForTheTill()
        {
            Share.Start();
            // Table 1 holds two separate salads at course 1 plus an Entrecôte with Saignant
            // selected; Share.Open sets two covers.
            TableViewModel table = Share.Open("1", "E1", "E1");
            table.Ticket.Add(WithComment("P1", "Saignant"));

            XElement order = SendAndRead(table);

            Assert.Equal("1", (string)order.Element("tablerepcode"));
            Assert.Equal("1", (string)order.Element("salesrepcode"));
            Assert.Equal("2", (string)order.Element("nbcouvert"));
            // With a dish on the ticket, the order's level is 2 and no follow element is written.
            Assert.Equal("2", (string)order.Element("level"));
            Assert.Null(order.Element("follow"));
            // Each line is reduced to name|quantity|resto. Follow headers have no quantity and
            // resto 1. The two salads merge into one line of 2 with resto 0. Entrecôte has resto
            // 2, followed by its comment Saignant with resto 4. The ticket itself keeps two salad
            // lines of 1 each.
            var items = order.Element("items").Elements("item").Select(i => (string)i.Element("name") + "|" + (string)i.Element("quantity") + "|" + (string)i.Element("resto")).ToArray();
            Assert.Equal(new[] { "Entrées||1", "Salade verte|2|0", "Plats||1", "Entrecôte|1|2", "Saignant||4" }, items);
            Assert.All(table.Ticket.Cast<ItemViewModel>().Where(i => i.Code == "E1"), salad => Assert.Equal(1u, salad.Quantities));
        }

        [Fact]
        public void EmptyTicket_IsSentWithTheFirstFollowOnly()
        {
            Share.Start();

            // Even an empty ticket sends an order, at level 1, whose only line is the first follow
            // header.
            XElement order = SendAndRead(Share.Open("2"));

            Assert.Equal("1", (string)order.Element("level"));
            Assert.Equal(new[] { "Entrées" }, order.Element("items").Elements("item").Select(i => (string)i.Element("name")));
        }

        [Fact]
        public void CounterSale_TakesThePieceNumberOfTheReply()
        {
            Share.Start();
            TableViewModel counter = Share.Open("", "B1");

            // The reply carries prefix VC and number 7, which the counter sale stores joined as
            // "VC-7"; its table code is written empty.
            XElement order = SendAndRead(counter, "VC", "7");

            Assert.Equal("", (string)order.Element("tablerepcode"));
            Assert.Equal("VC-7", counter.PieceNumber);
        }

        [Fact]
        public void SalesScreenClosed_NothingIsSent()
        {
            Share.Start();
            // Without the SalesScreen file in Out, sending and cancelling throw
            // PRIVIVANSaleNotOpenException and the connection check reports false. No request
            // reaches In.
            File.Delete(Path.Combine(Share.Out, "SalesScreen"));
            TableViewModel table = Share.Open("1", "E1");

            Assert.Throws<PRIVIVANSaleNotOpenException>(() => Exchange.SendOrder(table, true));
            Assert.Throws<PRIVIVANSaleNotOpenException>(() => Exchange.CancelOrder(table));
            Assert.False(Exchange.ConnectionStatus(false));
            Assert.Empty(Share.Requests());
        }

        [Fact]
        public void FollowButton_SendsTheCourseAndMovesToTheNext()
        {
            Share.Start();
            TableViewModel table = Share.Open("1", "E1", "P2");

            // FollowBtn_Click is private and is invoked by reflection. It writes an Import with
            // follow 1 and a table Unlock request, moves the ticket to course 2, and marks only
            // the course 1 line as printed. It also clears the current table.
            using (var view = new MenuTableView())
            {
                var reply = Share.Reply();
                Share.Call(view, "FollowBtn_Click", view, EventArgs.Empty);
                reply.Join();
            }

            XElement[] requests = Share.Requests();
            Assert.Equal("1", (string)requests.Single(r => (string)r.Element("action") == "Import").Element("orders").Element("order").Element("follow"));
            Assert.Contains(requests, r => (string)r.Element("subaction") == "Table" && (string)r.Element("configuration").Element("action") == "Unlock");
            Assert.Equal(2, table.Ticket.CurrentLevel);
            Assert.True(((ItemViewModel)table.Ticket.Get("E1")).IsPrinted);
            Assert.False(((ItemViewModel)table.Ticket.Get("P2")).IsPrinted);
            Assert.Null(Program.OrderConfiguration.Table);
        }

        [Fact]
        public void Bill_SendsTheTicketClosedAndReleasesTheTable()
        {
            Share.Start();
            TableViewModel table = Share.Open("1", "E1");

            var reply = Share.Reply();
            // Billing writes the order with follow -1 and an Unlock request, then drops the
            // table's ticket and clears the current table.
            MenuTableView.CloseTable();
            reply.Join();

            XElement[] requests = Share.Requests();
            Assert.Equal("-1", (string)requests.Single(r => (string)r.Element("action") == "Import").Element("orders").Element("order").Element("follow"));
            Assert.Contains(requests, r => (string)r.Element("subaction") == "Table" && (string)r.Element("configuration").Element("action") == "Unlock");
            Assert.Null(table.Ticket);
            Assert.Null(Program.OrderConfiguration.Table);
        }

        [Fact]
        public void Bill_RefusedByTheShare_KeepsTheTableOpenOnItsCourse()
        {
            Share.Start();
            TableViewModel table = Share.Open("1", "E1");
            // Removing In makes the request write fail.
            Directory.Delete(Share.In, true);

            // Messages closes the error box from its timer, so CloseTable returns to the test and
            // rethrows. The table then stays current at course 1 and is no longer marked printing.
            string[] messages = Share.Messages(() => Assert.Throws<UnauthorizedAccessException>(() => MenuTableView.CloseTable()));

            Assert.Equal(new[] { Resources.Strings.AccessError }, messages);
            Assert.Same(table, Program.OrderConfiguration.Table);
            Assert.Equal(1, table.Ticket.CurrentLevel);
            Assert.False(table.IsPrinting);
        }

        [Fact]
        public void MenuScreen_ClosesWithoutTheConnectionCheckOnceTheOrderIsGone()
        {
            Share.Start();
            Share.Open("1", "E1");
            using (var view = new MenuTableView())
            {
                // After activation, the order's table is cleared and SalesScreen removed. Closing
                // then shows no message and is not cancelled, so no connection check runs when no
                // table is current.
                Share.Call(view, "OnActivated", EventArgs.Empty);
                Program.OrderConfiguration.Table = null;
                File.Delete(Path.Combine(Share.Out, "SalesScreen"));
                var closing = new System.ComponentModel.CancelEventArgs();

                Assert.Empty(Share.Messages(() => Share.Call(view, "OnClosing", closing)));
                Assert.False(closing.Cancel);
            }
        }

        [Fact]
        public void CancelTicket_AndCancelLine_AskTheTillToDeleteThem()
        {
            Share.Start();
            TableViewModel table = Share.Open("1", "E1");
            ItemViewModel dish = WithComment("P1", "Bleu");
            table.Ticket.Add(dish);

            // CancelItem writes a Remove naming the item and its formatted comment; CancelOrder
            // writes a Delete; both carry table 1. Sorting descending puts Remove before Delete,
            // whatever order the files are listed in.
            Exchange.CancelItem(dish, table);
            Exchange.CancelOrder(table);

            XElement[] requests = Share.Requests().Select(r => r.Element("configuration")).ToArray();
            Assert.Equal(new[] { "Remove", "Delete" }, requests.Select(r => (string)r.Element("action")).OrderByDescending(a => a));
            XElement remove = requests.Single(r => (string)r.Element("action") == "Remove");
            Assert.Equal("P1", (string)remove.Element("itemrepcode"));
            Assert.Equal("Bleu", (string)remove.Element("itemkitchencomment"));
            Assert.All(requests, r => Assert.Equal("1", (string)r.Element("tablerepcode")));
        }

        [Fact]
        public void ItemsView_PutsTheChosenItemOnTheTicket()
        {
            Share.Start();
            TableViewModel table = Share.Open("1");
            // ItemsView shows the items of the order's current family, here ENT.
            Program.OrderConfiguration.Family = (FamilyViewModel)Program.RestaurantConfiguration.Families["ENT"];

            using (var view = new ItemsView())
            {
                view.Show();
                // The button is found by caption among ContentPanel's direct children. Two clicks
                // put E1 on the ticket as quantity 2 at course 1, and the caption shows the count
                // in brackets.
                Control salad = Share.Field<Control>(view, "ContentPanel").Controls.Cast<Control>().Single(c => c.Text == "Salade verte");
                ((Button)salad).PerformClick();
                ((Button)salad).PerformClick();

                Assert.Equal("Salade verte (2)", salad.Text);
            }
            Assert.Equal(2u, table.Ticket.GetQuantities("E1"));
            Assert.Equal(1, table.Ticket.Get("E1").Level);
        }
    }
}
