/*
 * Drives the program's forms directly: sign-in, the kitchen comment picker, menu composition, the
 * ticket's kitchen grid and breadcrumb navigation. It checks the view models and requests these
 * forms leave behind. Forms are shown, and their events are raised through PerformClick, direct
 * property sets or protected On... methods invoked by reflection. Controls are reached by name
 * through Find, by type through All, and private members through Share.Call and Share.Field. One
 * test checks the formatted comment of a hand-built item and needs no started program.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Xunit;

namespace Prise_de_commande_PRIVIVAN.Tests
{
    public class ScreenTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find with true searches the whole tree and the first match is taken. No
            // match throws on the index, and a match of another type throws on the cast.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Yields every descendant depth first, each control before its own children; the
            // parent itself is not included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void SignIn_WithTheWaitersPassword_SetsTheOrdersWaiter()
        {
            Share.Start();
            // With no waiter signed in and PdaOwner "1", the list opens on that waiter. Entering
            // 1234 and validating closes with OK and makes waiter "1" the order's waiter.
            Program.OrderConfiguration.Waiter = null;
            Program.Options.PdaOwner = "1";

            using (var form = new StarterForm())
            {
                form.Show();
                Assert.Equal("Marie Dupont", ((WaiterViewModel)Find<ComboBox>(form, "WaiterList").SelectedItem).FullName);
                Find<TextBox>(form, "Password").Text = "1234";
                Find<Button>(form, "ValidateBtn").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("1", Program.OrderConfiguration.Waiter.Code);
        }

        [Fact]
        public void KitchenComments_SingleChoiceClosesOnTheFirstTap()
        {
            Share.Start();
            // P3's copied comments form a single-choice group, so one tap closes the view with OK,
            // leaving only Saignant selected.
            var comments = ObjectCopier.Clone(Program.RestaurantConfiguration.Items["P3"].KitchenComments, typeof(KitchenCommentViewModel), typeof(KitchenCommentItemViewModel));

            var view = new KitchenCommentView(comments);
            view.Show();
            PRIVIVANRadioButton rare = All(view).OfType<PRIVIVANRadioButton>().Single(r => r.Text == "Saignant");
            rare.Checked = true;
            // Checked is set first because OnClick is called directly, not through a real tap that
            // would check the button.
            Share.Call(rare, "OnClick", EventArgs.Empty);

            Assert.Equal(DialogResult.OK, view.DialogResult);
            Assert.True(view.IsDisposed || !view.Visible);
            Assert.Equal(new[] { "Saignant" }, comments[0].Items.Where(i => i.Selected).Select(i => i.Caption));
        }

        [Fact]
        public void KitchenComments_BackOnTheFirstStepCancelsTheChoice()
        {
            Share.Start();
            ItemViewModel dish = Share.Item("P1");
            dish.KitchenComments = ObjectCopier.Clone(Program.RestaurantConfiguration.Items["P1"].KitchenComments, typeof(KitchenCommentViewModel), typeof(KitchenCommentItemViewModel));

            var view = new KitchenCommentView(dish.KitchenComments);
            view.Show();
            // Even with a caption of the second group selected, Back on the first step returns
            // Cancel and leaves the dish with no formatted comment.
            dish.KitchenComments[1].Items[0].Selected = true;
            Find<Button>(view, "btnBack").PerformClick();

            Assert.Equal(DialogResult.Cancel, view.DialogResult);
            Assert.Null(dish.KitchenCommentFormated);
        }

        [Fact]
        public void KitchenComment_IsTheSelectedCaptionsInCommentThenItemOrder()
        {
            // Groups are taken by Order (1, then 2) and captions within each by Order, keeping
            // only selected ones. This gives Bleu, Sans sel, then Frites joined by " - ", and
            // leaves out the unselected Cuit.
            var item = new ItemViewModel
            {
                KitchenComments = new List<KitchenComment>
                {
                    new KitchenComment { Order = 2, Items = new List<KitchenCommentItem> { new KitchenCommentItem { Caption = "Frites", Order = 1, Selected = true } } },
                    new KitchenComment { Order = 1, Items = new List<KitchenCommentItem>
                    {
                        new KitchenCommentItem { Caption = "Sans sel", Order = 2, Selected = true },
                        new KitchenCommentItem { Caption = "Bleu", Order = 1, Selected = true },
                        new KitchenCommentItem { Caption = "Cuit", Order = 0 }
                    } }
                }
            };

            Assert.Equal("Bleu - Sans sel - Frites", item.KitchenCommentFormated);
        }

        [Fact]
        public void SetMenu_KeepsOneMenuPerUnitWithTheDishesPicked()
        {
            Share.Start();
            TableViewModel table = Share.Open("1");
            // A menu for two with no dishes yet; the view is expected to offer two lists of
            // proposed dishes.
            ItemViewModel menu = Share.Item("M1");
            menu.Quantities = 2;
            menu.Components = new GenericsData<Item>();

            var view = new MenuView(menu, false);
            view.Show();
            // The keys of the view's private Mapping property are the lists of proposed dishes,
            // read through its backing field.
            ListBox[] proposed = Share.Field<Dictionary<ListBox, ListBox>>(view, "<Mapping>k__BackingField").Keys.ToArray();
            Assert.Equal(2, proposed.Length);
            // The first list moves to index 1 and back to 0 before OK; the second takes index 1.
            proposed[0].SelectedIndex = 1;
            proposed[0].SelectedIndex = 0;
            proposed[1].SelectedIndex = 1;
            view.DialogResult = DialogResult.OK;
            view.Close();

            // Course 1 then holds two menus of quantity 1: one with E2 and P2, the other with E1
            // alone. FlatTicket yields three lines that are not follow headers.
            ItemViewModel[] menus = table.Ticket.Items[1].Cast<ItemViewModel>().ToArray();
            Assert.Equal(2, menus.Length);
            Assert.All(menus, m => Assert.Equal(1u, m.Quantities));
            Assert.Equal(new[] { "E2", "P2" }, menus[0].Components.Select(c => c.Code).OrderBy(c => c));
            Assert.Equal(new[] { "E1" }, menus[1].Components.Select(c => c.Code));
            Assert.Equal(3, ((TicketViewModel)table.Ticket).FlatTicket().Cast<ItemViewModel>().Count(i => !i.IsASuivre));

            // Reopening in edit mode a menu for two with P2 at quantity 2, then pressing OK,
            // leaves each menu with its own P2 object. The catalogue's M1 component keeps
            // MenuLevel 0.
            ItemViewModel edited = Share.Item("M1");
            edited.Quantities = 2;
            edited.Components = new GenericsData<Item> { Share.Item("P2") };
            edited.Components["P2"].Quantities = 2;
            var edit = new MenuView(edited, true);
            edit.Show();
            edit.DialogResult = DialogResult.OK;
            edit.Close();

            Item[] dishes = table.Ticket.Items[1].Cast<ItemViewModel>().SelectMany(m => m.Components).ToArray();
            Assert.Equal(new[] { "P2", "P2" }, dishes.Select(d => d.Code));
            Assert.NotSame(dishes[0], dishes[1]);
            Assert.Equal(0, Program.RestaurantConfiguration.Items["M1"].Components["P2"].MenuLevel);
        }

        [Fact]
        public void TicketScreen_KitchenViewShowsCoursesCommentsAndMenus()
        {
            Share.Start();
            // The grid shows the course header marked as current and each salad as its own row of
            // 1. The selected Bleu follows the Entrecôte as a comment row with no quantity.
            TableViewModel table = Share.Open("1", "E1", "E1");
            ItemViewModel dish = Share.Item("P1");
            dish.KitchenComments = ObjectCopier.Clone(Program.RestaurantConfiguration.Items["P1"].KitchenComments, typeof(KitchenCommentViewModel), typeof(KitchenCommentItemViewModel));
            dish.KitchenComments[0].Items[0].Selected = true;
            table.Ticket.Add(dish);

            using (var view = new TicketView())
            {
                view.Show();
                var rows = (List<ItemViewModel>)Find<DataGrid>(view, "DataGridKitchen").DataSource;

                Assert.Equal(new[] { "Entrées (en cours)|2", "Salade verte|1", "Salade verte|1", "Plats|1", "Entrecôte|1", "Bleu|" },
                    rows.Select(r => r.Caption + "|" + r.Quantities));
                Assert.True(rows[5].IsCommentaireCuisine);
            }
        }

        [Fact]
        public void TicketScreen_DeleteLine_TakesTheHeldLine_AndAHeaderOfMenuDishesOnly()
        {
            Share.Start();
            TableViewModel table = Share.Table("3");
            // Writes table 3's file at course 2: the menu line M1 and its E1 and P2 lines tied to
            // M1. UpdateOrder then loads the file into the table.
            Share.WriteTicket("3", 2,
                Share.Line("M1", 8, 0, 1),
                Share.Line("E1", 0x100, 1, 1, "M1"),
                Share.Line("P2", 0x100, 2, 1, "M1"));
            Exchange.UpdateOrder(table);
            Program.OrderConfiguration.Table = table;

            using (var view = new TicketView())
            {
                view.Show();
                var grid = Find<DataGrid>(view, "DataGridKitchen");
                // The menu item opens one row under the held line.
                Action deleteHeld = () =>
                {
                    // delete_row is given no row; before it runs, the cursor is placed just inside
                    // row 2's first cell, at mid height.
                    Rectangle cell = grid.GetCellBounds(2, 0);
                    Cursor.Position = grid.PointToScreen(new Point(cell.X + 5, cell.Y + cell.Height / 2));
                    Share.Call(view, "delete_row", null, EventArgs.Empty);
                };
                Func<string[]> rows = () => ((List<ItemViewModel>)grid.DataSource).Select(r => r.Caption).ToArray();
                Assert.Equal(new[] { "Entrées", "Salade verte", "Plats (en cours)", "Saumon grillé" }, rows());

                // The first call removes the salad and writes one Remove for E1 in menu M1; the
                // second removes the grilled salmon row.
                deleteHeld();
                Assert.Equal(new[] { "Entrées", "Plats (en cours)", "Saumon grillé" }, rows());
                XElement request = Share.Requests().Single().Element("configuration");
                Assert.Equal("Remove|E1|M1", (string)request.Element("action") + "|" + (string)request.Element("itemrepcode") + "|" + (string)request.Element("itemmenurepcode"));

                deleteHeld();
                Assert.Equal(new[] { "Entrées", "Plats (en cours)" }, rows());
            }
        }

        [Fact]
        public void Breadcrumb_OpensTheScreenOfTheLink()
        {
            Share.Start();
            Share.Open("1", "E1");
            Program.OrderConfiguration.Family = (FamilyViewModel)Program.RestaurantConfiguration.Families["ENT"];
            // Program.MainForm is set by reflection to a new Form before the breadcrumb is used.
            typeof(Program).GetProperty("MainForm").SetValue(null, new Form());

            var view = new ItemsView();
            view.Show();
            // Clicking the Entrées link shows a FamilyView and hides or disposes the ItemsView.
            // The FamilyView stays in Application.OpenForms, so the test disposes it.
            TransparentLinkLabel family = All(view).OfType<TransparentLinkLabel>().Single(l => l.Text == "Entrées");
            Share.Call(family, "OnClick", EventArgs.Empty);

            FamilyView families = Application.OpenForms.OfType<FamilyView>().Single();
            Assert.True(families.Visible);
            Assert.True(view.IsDisposed || !view.Visible);
            families.Dispose();
        }
    }
}
