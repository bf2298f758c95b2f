/*
 * Sets up and inspects the program for the tests. It rebuilds a working folder under the Personal
 * folder holding a share tree with In, Out and Out/Tables, copies the sample configuration into
 * Out/Configuration, writes an options file and starts the program. Other helpers reach the loaded
 * configuration, open tables, write table files, read the requests left in In, answer them from a
 * background thread, close modal windows and call private members by reflection. Everything works
 * on the program's static singletons and on one folder tree, which is why the assembly attribute
 * turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Prise_de_commande_PRIVIVAN;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Prise_de_commande_PRIVIVAN.Tests
{
    /// <summary>
    /// Test helper: the program started against a share folder of the tests' own, under the HOME
    /// that the test command gives them, with the till stand-in's sample configuration.
    /// </summary>
    internal static class Share
    {
        /// <summary>
        /// Fixed device id written into the options, so every start uses the same one.
        /// </summary>
        public static readonly Guid Device = new Guid("11111111-2222-3333-4444-555555555555");
        public static readonly string Working = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PRIVIVAN");
        /// <summary>
        /// Path.Combine drops earlier segments when a later one is rooted. Where @"\\srv" counts as
        /// rooted, the result is \\srv\caisse; otherwise the tree lies under Working. The options
        /// name the same srv and caisse.
        /// </summary>
        public static readonly string Root = Path.Combine(Working, @"\\srv", "caisse");
        public static readonly string In = Path.Combine(Root, "In");
        public static readonly string Out = Path.Combine(Root, "Out");
        public static readonly string Tables = Path.Combine(Out, "Tables");
        public static readonly string SampleConfiguration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration", "Configuration.xml");

        /// <summary>
        /// A later start: options saved, the till's export on the share, the sales screen open.
        /// </summary>
        public static void Start(bool images = false)
        {
            // Reset comes first so nothing from an earlier test remains; then the folders the
            // program reads and writes are created.
            Reset();
            Directory.CreateDirectory(In);
            Directory.CreateDirectory(Tables);
            Directory.CreateDirectory(Path.Combine(Out, "Configuration"));
            // Every file beside the sample configuration is copied, not just Configuration.xml.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(SampleConfiguration)))
                File.Copy(file, Path.Combine(Out, "Configuration", Path.GetFileName(file)));
            // Only the file's presence matters; tests delete it to make the sales screen closed.
            File.WriteAllText(Path.Combine(Out, "SalesScreen"), "");
            var options = new Options { ServerName = "srv", ShareName = "caisse", DeviceID = Device, DisplayImage = images };
            using (var stream = File.Create(Path.Combine(Working, "Options.privivan")))
                new XmlSerializer(typeof(Options)).Serialize(stream, options);

            // InitApplication must return 1; waiter "1" is then signed in, and his code becomes
            // the salesrep of sent orders.
            Assert.Equal(1, Program.InitApplication());
            Program.OrderConfiguration.Waiter = Waiter("1");
        }

        /// <summary>
        /// Empties what a previous load left in the program's singletons and folders.
        /// </summary>
        public static void Reset()
        {
            // The collections of the existing Restaurant object are cleared in place, along with
            // the order's table, waiter and family and the service area.
            Restaurant restaurant = Program.RestaurantConfiguration;
            restaurant.Waiters.Clear();
            restaurant.Tables.Clear();
            restaurant.Families.Clear();
            restaurant.Items.Clear();
            restaurant.Areas.Clear();
            restaurant.KitchenComments.Clear();
            restaurant.Follows.Clear();
            Program.OrderConfiguration.Table = null;
            Program.OrderConfiguration.Waiter = null;
            Program.OrderConfiguration.Family = null;
            Program.Options.ServiceArea = null;
            // The working folder is deleted recursively and recreated empty.
            if (Directory.Exists(Working))
                Directory.Delete(Working, true);
            Directory.CreateDirectory(Working);
        }

        public static TableViewModel Table(string code)
        {
            // Casts to the view-model types that the load creates for tables, waiters and items.
            return (TableViewModel)Program.RestaurantConfiguration.Tables[code];
        }

        public static WaiterViewModel Waiter(string code)
        {
            return (WaiterViewModel)Program.RestaurantConfiguration.Waiters[code];
        }

        public static ItemViewModel Item(string code)
        {
            // Tests change the returned item's quantities, components and comments and put it on
            // tickets, so they take Clone() of the catalogue entry rather than the entry itself.
            return ((ItemViewModel)Program.RestaurantConfiguration.Items[code]).Clone();
        }

        /// <summary>
        /// Opens the table as OpenTable does for a free one: a new ticket with its covers.
        /// </summary>
        public static TableViewModel Open(string code, params string[] items)
        {
            TableViewModel table = Table(code);
            // The table gets the signed-in waiter and a ticket with two covers; items are added in
            // the order given, and the table becomes the current one.
            table.CurrentWaiter = Program.OrderConfiguration.Waiter;
            table.Ticket = new TicketViewModel { Culteries = 2 };
            foreach (string item in items)
                table.Ticket.Add(Item(item));
            Program.OrderConfiguration.Table = table;
            return table;
        }

        /// <summary>
        /// The requests the program dropped in In/, in the till's order.
        /// </summary>
        public static XElement[] Requests()
        {
            // Files are ordered by their names alone, compared ordinally; every .xml file is
            // parsed, and one that does not parse throws.
            return Directory.GetFiles(In, "*.xml").OrderBy(file => Path.GetFileName(file), StringComparer.Ordinal)
                .Select(file => XElement.Parse(File.ReadAllText(file))).ToArray();
        }

        /// <summary>
        /// The order element that the table writes for the till.
        /// </summary>
        public static XElement Export(TableViewModel table)
        {
            var builder = new System.Text.StringBuilder();
            // Disposing the writer flushes it, so the builder holds the whole element before it is
            // parsed.
            using (var writer = new System.Xml.XmlTextWriter(new StringWriter(builder)))
                table.WriteToXml(writer);
            return XElement.Parse(builder.ToString());
        }

        public static void WriteTicket(string table, int level, params XElement[] lines)
        {
            // Writes Tables/<table>.xml with waiter "1", three covers and the given course, and
            // puts the lines under Lignes.
            new XElement("root",
                new XElement("Piece", new XElement("Table", table), new XElement("Waiter", "1"), new XElement("Culteries", 3), new XElement("Level", level)),
                new XElement("Lignes", lines)).Save(Path.Combine(Tables, table + ".xml"));
        }

        public static XElement Line(string code, int flag, int level, int quantity, string menu = null, string caption = null)
        {
            // A null menu or caption becomes an empty element.
            return new XElement("Ligne", new XElement("CodeArticle", code), new XElement("Caption", caption), new XElement("FlagResto", flag),
                new XElement("Level", level), new XElement("Quantity", quantity), new XElement("Menu", menu));
        }

        /// <summary>
        /// Answers the first order dropped in In/ as the till does: errorcode 0, and for a counter
        /// sale the given piece number.
        /// </summary>
        public static Thread Reply(string prefix = null, string number = null)
        {
            var thread = new Thread(() =>
            {
                // Polls In every 100 ms for up to 250 rounds, about 25 seconds; after that, the
                // thread ends without answering.
                for (int wait = 0; wait < 250; wait++)
                {
                    foreach (string file in Directory.GetFiles(In, "*.xml"))
                    {
                        try
                        {
                            // Files that are not Import requests are skipped. A file that fails to
                            // read or parse is passed over and tried again on the next round.
                            if ((string)XElement.Parse(File.ReadAllText(file)).Element("action") != "Import")
                                continue;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        // The response goes to Out under the request's own file name; a null
                        // prefix or number gives an empty element. Only the first Import found is
                        // answered.
                        new XElement("response", new XElement("errorcode", 0), new XElement("PiecePrefix", prefix), new XElement("PieceNumber", number))
                            .Save(Path.Combine(Out, Path.GetFileName(file)));
                        return;
                    }
                    Thread.Sleep(100);
                }
            });
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Runs the action while a timer closes every modal window that it opens, as a waiter
        /// dismissing it would, and returns the texts of the message boxes among them.
        /// </summary>
        public static string[] Messages(Action action)
        {
            var texts = new List<string>();
            // A Forms timer ticks through the message loop, which a modal dialog opened by the
            // action runs, so the tick closes that dialog from inside its own loop.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The open forms are copied to an array first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).ToArray())
                    {
                        // Only forms with a private msgbox_text field add a text; every other
                        // modal form is just closed.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                            texts.Add((string)text.GetValue(form));
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts.ToArray();
        }

        public static object Call(object target, string method, params object[] args)
        {
            // A Type target means a static method, invoked with no instance. GetMethod by name
            // throws if the method is overloaded.
            Type type = target as Type ?? target.GetType();
            MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return info.Invoke(target is Type ? null : target, args);
        }

        public static T Field<T>(object target, string name)
        {
            // Looks only at non-public instance fields of the target's own type; an unknown name
            // fails with a null reference.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
