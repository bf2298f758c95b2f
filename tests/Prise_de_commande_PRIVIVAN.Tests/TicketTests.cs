/*
 * Covers the ticket model: adding items by level, counting quantities, reading till tickets back
 * into menus, components and kitchen comments, following master and child links between tables,
 * and exporting orders. Till tickets are built with Share.WriteTicket and Share.Line, then loaded
 * through Exchange.UpdateOrder or Exchange.UpdateTicket, so the tests check how the till's flat
 * lines turn into a tree of items.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Xunit;

namespace Prise_de_commande_PRIVIVAN.Tests
{
    public class TicketTests
    {
        [Fact]
        public void Add_CreatesEveryLevelUpToTheItemsAndRefusesTheBillLevel()
        {
            var ticket = new TicketViewModel();

            // A level 3 item is expected to create levels 1 to 3, each opened by an ASuivre
            // placeholder placed before the item.
            Assert.True(ticket.Add(new ItemViewModel { Code = "D1", Level = 3 }));
            // The bill level -1 is refused, and so is an empty range.
            Assert.False(ticket.Add(new ItemViewModel { Code = "X", Level = -1 }));
            Assert.False(ticket.AddRange(new Item[0]));

            Assert.Equal(new[] { 1, 2, 3 }, ticket.Items.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "ASuivre1", "ASuivre2", "ASuivre3", "D1" }, ticket.Cast<Item>().Select(i => i.Code));
            Assert.Equal(3, ticket.MaxLevel);
        }

        [Fact]
        public void Quantities_LeaveMenuLinesOut_AndCountAMissingQuantityAsOne()
        {
            var ticket = new TicketViewModel();
            ticket.Add(new ItemViewModel { Code = "E1", Quantities = 2 });
            ticket.Add(new ItemViewModel { Code = "E1", Quantities = null });
            ticket.Add(new ItemViewModel { Code = "E1", CafeFlag = Item.FlagResto.MenuLigne });

            // Quantities 2 and null count as 2 + 1 = 3, and the menu line is left out; an unknown
            // code gives 0.
            Assert.Equal(3u, ticket.GetQuantities("E1"));
            Assert.Equal(0u, ticket.GetQuantities("P1"));
        }

        [Fact]
        public void TillTicket_FlagsAndCommentsAreReadBack_MenusSplitPerQuantity()
        {
            Share.Start();
            TableViewModel table = Share.Table("1");
            // One M1 line with quantity 2 is followed by two E1 component lines; the last line
            // carries a kitchen comment split by @.
            Share.WriteTicket("1", 2,
                Share.Line("", 1, 1, 0, caption: "Entrées"),
                Share.Line("M1", 8, 0, 2),
                Share.Line("E1", 0x100, 1, 1, "M1"),
                Share.Line("E1", 0x100, 1, 1, "M1"),
                Share.Line("P1", 2 | 4096, 2, 1),
                Share.Line("", 4, 0, 0, caption: "Saignant@Frites@sans sel"));

            Exchange.UpdateOrder(table);

            ItemViewModel[] items = table.Ticket.Cast<ItemViewModel>().Where(i => !i.IsASuivre).ToArray();
            Assert.Equal(new[] { "M1", "M1", "P1" }, items.Select(i => i.Code));
            // The M1 line with quantity 2 is split into two menus of quantity 1, each holding one
            // E1.
            Assert.All(items.Take(2), menu => Assert.Equal(1u, menu.Quantities));
            Assert.Equal(1, items[0].Level);
            Assert.Equal(new[] { "E1" }, items[0].Components.Select(c => c.Code));
            Assert.Equal(new[] { "E1" }, items[1].Components.Select(c => c.Code));
            Assert.True(items[2].IsPrinted);
            // The parts of the comment are joined with " - ".
            Assert.Equal("Saignant - Frites - sans sel", items[2].KitchenCommentFormated);
            Assert.Equal(2, table.Ticket.CurrentLevel);
            // Loading also sets the ticket level and the waiter from the till ticket.
            Assert.Equal("1", table.CurrentWaiter.Code);
        }

        [Fact]
        public void TillTicket_FreeTextFirst_ACaptionInTwoGroups_ADishBeforeItsMenu_StillLoad()
        {
            Share.Start();
            TableViewModel table = Share.Table("1");
            // A component line comes before its menu, and the comment parts come in a different
            // order from the configuration.
            Share.WriteTicket("1", 1,
                Share.Line("E1", 0x100, 1, 1, "M1"),
                Share.Line("M1", 8, 0, 1),
                Share.Line("P1", 2, 2, 1),
                Share.Line("", 4, 0, 0, caption: "sans sel@Saignant"));

            Exchange.UpdateOrder(table);

            ItemViewModel[] items = table.Ticket.Cast<ItemViewModel>().Where(i => !i.IsASuivre).ToArray();
            Assert.Equal(new[] { "M1", "P1" }, items.Select(i => i.Code));
            // The E1 written before M1 is not attached, so the menu has no components.
            Assert.Null(items[0].Components);
            // "sans sel@Saignant" is expected to come back as "Saignant - sans sel".
            Assert.Equal("Saignant - sans sel", items[1].KitchenCommentFormated);

            // Once a second Saignant entry is added to P1's kitchen comments with order 9, the
            // loaded comment changes to "Saignant - sans sel - Saignant".
            Program.RestaurantConfiguration.Items["P1"].KitchenComments[1].Items.Add(new KitchenCommentItemViewModel { Caption = "Saignant", Order = 9 });
            Exchange.UpdateOrder(table);

            Assert.Equal("Saignant - sans sel - Saignant", ((ItemViewModel)table.Ticket.Get("P1")).KitchenCommentFormated);
        }

        [Fact]
        public void TillLinks_MasterListsItsChildren_AMissingFileFreesTheGroup()
        {
            Share.Start();
            TableViewModel master = Share.Table("3"), child = Share.Table("4");
            // Master 3 lists child 4 and sets 10 covers; the file of table 4 names 3 as its
            // master.
            new XElement("root",
                new XElement("Piece", new XElement("Table", "3"), new XElement("Culteries", 10), new XElement("Level", 1)),
                new XElement("Childs", new XElement("Child", "4"))).Save(Path.Combine(Share.Tables, "3.xml"));
            new XElement("root", new XElement("Master", "3")).Save(Path.Combine(Share.Tables, "4.xml"));

            Exchange.UpdateTicket(master, false);
            Exchange.UpdateTicket(child, false);
            Assert.Equal("3", child.TableMaster);
            Assert.Equal(10u, master.Ticket.Culteries);
            Assert.Equal(new[] { child }, master.Childs);

            File.Delete(Path.Combine(Share.Tables, "3.xml"));
            // With the master's file deleted, the refresh clears the master's ticket and frees the
            // child's link and ticket.
            Exchange.UpdateTicket(master, true);
            Assert.Null(master.Ticket);
            Assert.Null(child.TableMaster);
            Assert.Null(child.Ticket);
        }

        [Fact]
        public void Export_IdenticalMenusAreOneLineWithTheirCount_DishesKeepTheirCourse()
        {
            Share.Start();
            TableViewModel table = Share.Open("1");
            for (int i = 0; i < 2; i++)
            {
                ItemViewModel menu = Share.Item("M1");
                // Both menus get the same P2 component, so they count as identical.
                menu.Components = new GenericsData<Item> { Program.RestaurantConfiguration.Items["M1"].Components["P2"] };
                table.Ticket.Add(menu);
            }

            var lines = Share.Export(table).Element("items").Elements("item")
                .Select(i => (string)i.Element("name") + "|" + (string)i.Element("level") + "|" + (string)i.Element("quantity") + "|" + (string)i.Element("menu")).ToArray();
            // The two menus are expected to merge into one line with quantity 2 at level 0, while
            // each salmon dish stays a line at level 2 with menu M1, after the caption of its
            // course.
            Assert.Equal(new[] { "Entrées|1||", "Menu du jour|0|2|", "Plats|2||", "Saumon grillé|2|1|M1", "Saumon grillé|2|1|M1" }, lines);
        }
    }
}
