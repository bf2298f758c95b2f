/*
 * Checks how the till's XML export becomes the program's restaurant configuration and options:
 * menus and their dishes, kitchen comments, the counter table, empty families, colours, follows
 * and waiter rights. Most tests start the whole program through Share.Start and then read the
 * loaded collections. The others edit a copy of the sample export through LoadChanged before
 * loading it, so each case differs from the sample by one change. The last test builds waiters by
 * hand and uses no loaded state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Xunit;

namespace Prise_de_commande_PRIVIVAN.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Loads the till's sample export after the given change.
        /// </summary>
        private static bool LoadChanged(Action<XElement> change)
        {
            // Reset clears the collections and rebuilds an empty working folder, so everything
            // loaded comes from the edited file alone. LoadConfiguration is called directly, so no
            // share folders or options file are created.
            Share.Reset();
            XElement root = XElement.Load(Share.SampleConfiguration);
            // The change edits the parsed tree in place before it is saved; an empty lambda
            // reloads the sample unchanged.
            change(root);
            string path = Path.Combine(Share.Working, "Configuration.xml");
            root.Save(path);
            // Tests expect true when the load succeeds; an exception thrown by the load propagates
            // out of here.
            return Program.LoadConfiguration(path);
        }

        [Fact]
        public void Menus_TakeCopiesOfTheirDishesOneLevelAfterTheirFollow()
        {
            Share.Start();

            // M1 loads as a menu whose components are E1, E2, P1 and P2: starters sit at level 1
            // and dishes at level 2.
            Item menu = Program.RestaurantConfiguration.Items["M1"];
            Assert.Equal(Item.FlagResto.Menu, menu.CafeFlag);
            Assert.Equal(new[] { "E1", "E2", "P1", "P2" }, menu.Components.Select(c => c.Code).OrderBy(c => c));
            Item starter = menu.Components["E1"], dish = menu.Components["P1"];
            Assert.Equal(1, starter.Level);
            Assert.Equal(2, dish.Level);
            Assert.Equal(Item.FlagResto.MenuLigne, dish.CafeFlag);
            Assert.Equal("M1", dish.Menu);
            // The catalogue's own P1 stays a plain item with no Menu, while the menu's P1 carries
            // MenuLigne and "M1", so the component and the catalogue entry are different objects.
            Assert.Equal(Item.FlagResto.Default, Program.RestaurantConfiguration.Items["P1"].CafeFlag);
            Assert.Null(Program.RestaurantConfiguration.Items["P1"].Menu);
        }

        [Fact]
        public void KitchenComments_AttachToTheirItemsInIpOrder()
        {
            Share.Start();

            // Groups come in the order Cuisson then Accompagnement; the first is single choice
            // with four captions and the second is multiple. An item without comments has null,
            // not an empty list.
            var comments = Program.RestaurantConfiguration.Items["P1"].KitchenComments;
            Assert.Equal(new[] { "Cuisson", "Accompagnement" }, comments.Select(c => c.Caption));
            Assert.False(comments[0].Multiple);
            Assert.True(comments[1].Multiple);
            Assert.Equal(4, comments[0].Items.Count);
            Assert.Null(Program.RestaurantConfiguration.Items["E1"].KitchenComments);
        }

        [Fact]
        public void CounterAndFamilyLessItems_AreAddedAfterTheConfiguration()
        {
            Share.Start();

            // The counter has code "" with caption Comptoir and one place. The family-less family
            // "" and VIN are empty, and ENT holds two items.
            Assert.Equal("Comptoir", Share.Table("").Caption);
            Assert.Equal(1u, Share.Table("").NumberPlaces);
            Assert.Empty(Program.RestaurantConfiguration.Families[""].Items);
            Assert.Empty(Program.RestaurantConfiguration.Families["VIN"].Items);
            Assert.Equal(2, Program.RestaurantConfiguration.Families["ENT"].Items.Count);
        }

        [Fact]
        public void MissingOptionalColours_KeepTheirPreviousValue()
        {
            // Set before the load. The test asserts that these two keep the values set here after
            // loading the sample, while other colours are read from it.
            Program.OptionsTables.ColorBackFree = Color.Pink;
            Program.OptionsTables.ColorFollow[5] = Color.Olive;

            Assert.True(LoadChanged(root => { }));

            Assert.Equal(Color.Pink, Program.OptionsTables.ColorBackFree);
            Assert.Equal(Color.Olive, Program.OptionsTables.ColorFollow[5]);
            // Follow colour 0 goes through ButtonHelper.GetColorFromInt; ColorBusy comes out as
            // pure red.
            Assert.Equal(ButtonHelper.GetColorFromInt(12648447), Program.OptionsTables.ColorFollow[0]);
            Assert.Equal(Color.FromArgb(255, 0, 0), Program.OptionsTables.ColorBusy);
            // The counter is one of the tables, so subtracting one leaves the eight tables of the
            // export.
            Assert.Equal(8, Program.RestaurantConfiguration.Tables.Count - 1);
        }

        [Fact]
        public void TwoFollowsOnOneLevel_StopTheLoad()
        {
            // A second ASuivre at level 1 makes LoadConfiguration throw ArgumentException rather
            // than return false.
            Assert.Throws<ArgumentException>(() => LoadChanged(root =>
                root.Element("Folder").Element("ASuivres").Add(new XElement("ASuivre", new XElement("Level", 1), new XElement("Caption", "Bis")))));
        }

        [Fact]
        public void RightsThatDoNotParse_LeaveTheWaiterWithoutRights()
        {
            // Appends a Droit element holding 1 to the last waiter's rights. The load still
            // succeeds, but waiter "2" ends with an empty rights set, while waiter "1" keeps right
            // 298.
            Assert.True(LoadChanged(root =>
                root.Element("Folder").Element("Waiters").Elements("Waiter").Last().Element("Rights").Add(new XElement("Droit", 1))));

            WaiterViewModel paul = Share.Waiter("2"), marie = Share.Waiter("1");
            Assert.Empty(paul.Rights);
            Assert.False(paul.HasRight(246));
            Assert.True(marie.Rights[298]);
        }

        [Fact]
        public void HasRight_AdminHasEveryRight_OthersOnlyThoseGranted()
        {
            // An admin with an empty dictionary still holds every right. For a non-admin, 298
            // mapped to true gives true, 302 mapped to false gives false, and 246, which is
            // absent, gives false.
            var admin = new WaiterViewModel { Admin = true, Rights = new System.Collections.Generic.Dictionary<uint, bool>() };
            var waiter = new WaiterViewModel { Rights = new System.Collections.Generic.Dictionary<uint, bool> { { 298, true }, { 302, false } } };

            Assert.True(admin.HasRight(246));
            Assert.True(waiter.HasRight(298));
            Assert.False(waiter.HasRight(302));
            Assert.False(waiter.HasRight(246));
        }
    }
}
