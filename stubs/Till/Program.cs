// Stand-in for the restaurant's till ("la caisse"). It serves the shared folder given as its
// argument: it publishes its sample configuration and the sales-screen marker, then handles the
// files that the order-taking program drops in In/, as the till would, until it is stopped.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Till
{
    internal static class Program
    {
        private static string inPath, outPath, tablesPath;
        private static int pieceNumber;

        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Till.exe <shared folder>");
                return 2;
            }
            inPath = Path.Combine(args[0], "In");
            outPath = Path.Combine(args[0], "Out");
            tablesPath = Path.Combine(outPath, "Tables");
            string configurationPath = Path.Combine(outPath, "Configuration");
            Directory.CreateDirectory(inPath);
            Directory.CreateDirectory(tablesPath);
            File.WriteAllText(Path.Combine(outPath, "SalesScreen"), "");
            if (!File.Exists(Path.Combine(configurationPath, "Configuration.xml")))
            {
                Directory.CreateDirectory(configurationPath);
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration")))
                    File.Copy(file, Path.Combine(configurationPath, Path.GetFileName(file)));
            }
            Console.WriteLine("Till serving " + Path.GetFullPath(args[0]));

            while (true)
            {
                foreach (string file in Directory.GetFiles(inPath, "*.xml").OrderBy(name => name, StringComparer.Ordinal))
                {
                    try
                    {
                        Handle(file);
                    }
                    catch (Exception e)
                    {
                        // A file still being written is taken again on the next pass.
                        Console.Error.WriteLine(Path.GetFileName(file) + ": " + e.Message);
                        continue;
                    }
                    File.Delete(file);
                }
                Thread.Sleep(300);
            }
        }

        private static void Handle(string file)
        {
            XElement response = Load(file).Root;
            string action = (string)response.Element("action");
            string subaction = (string)response.Element("subaction");
            XElement configuration = response.Element("configuration");
            Console.WriteLine(Path.GetFileName(file) + ": " + action + " " + subaction + " " + (string)(configuration ?? response).Element("action"));

            if (action == "Import" && subaction == "Ticket")
                Import(Path.GetFileName(file), response.Element("orders").Element("order"));
            else if (subaction == "Table")
                LockUnlock((string)configuration.Element("tablerepcode"), (string)configuration.Element("deviceID"), (string)configuration.Element("action"));
            else if (subaction == "Ticket" && (string)configuration.Element("action") == "Delete")
            {
                // The cancelling device sends no unlock: its lock goes with the ticket.
                File.Delete(TableFile((string)configuration.Element("tablerepcode")));
                LockUnlock((string)configuration.Element("tablerepcode"), (string)configuration.Element("deviceID"), "Unlock");
            }
            else if (subaction == "Ticket" && (string)configuration.Element("action") == "Remove")
                RemoveLine(configuration);
        }

        /// <summary>
        /// Through a stream: a path string would be taken as a URI, and the share's folder name
        /// starts with two backslashes.
        /// </summary>
        private static XDocument Load(string file)
        {
            using (StreamReader reader = new StreamReader(file))
                return XDocument.Load(reader);
        }

        private static string TableFile(string table)
        {
            return Path.Combine(tablesPath, table + ".xml");
        }

        /// <summary>
        /// Replies under the order's own file name; a counter sale (no table) gets the next piece
        /// number, a table gets its ticket file rebuilt from the order.
        /// </summary>
        private static void Import(string name, XElement order)
        {
            string table = (string)order.Element("tablerepcode");
            XElement reply = new XElement("response", new XElement("errorcode", 0));

            if (string.IsNullOrEmpty(table))
            {
                pieceNumber++;
                reply.Add(new XElement("PiecePrefix", "VC"), new XElement("PieceNumber", pieceNumber));
            }
            else
                WriteTable(table, order);

            reply.Save(Path.Combine(outPath, name));
        }

        private static void WriteTable(string table, XElement order)
        {
            int? follow = (int?)order.Element("follow");
            int level = 1;
            if (follow == -1)
                level = -1;
            else if (follow.HasValue)
                level = follow.Value + 1;
            else if (File.Exists(TableFile(table)))
                level = (int)Load(TableFile(table)).Root.Element("Piece").Element("Level");

            string[] childs = order.Elements("childsrepcode").Elements("childrepcode").Select(child => (string)child).ToArray();
            XElement root = new XElement("root",
                new XElement("Piece",
                    new XElement("Table", table),
                    new XElement("Waiter", (string)order.Element("salesrepcode")),
                    new XElement("Culteries", (string)order.Element("nbcouvert")),
                    new XElement("Level", level)),
                new XElement("Lignes", order.Element("items").Elements("item").Select(item => new XElement("Ligne",
                    new XElement("CodeArticle", (string)item.Element("code")),
                    new XElement("Caption", (string)item.Element("name")),
                    new XElement("FlagResto", (string)item.Element("resto")),
                    new XElement("Level", (string)item.Element("level") ?? "0"),
                    new XElement("Quantity", (string)item.Element("quantity") ?? "0"),
                    new XElement("Menu", (string)item.Element("menu"))))));
            if (childs.Length > 0)
                root.Add(new XElement("Childs", childs.Select(child => new XElement("Child", child))));
            root.Save(TableFile(table));

            foreach (string child in childs)
                new XElement("root", new XElement("Master", table)).Save(TableFile(child));
        }

        private static void LockUnlock(string table, string device, string mode)
        {
            string lockFile = Path.Combine(tablesPath, table + "." + device + ".lock");
            if (mode == "Lock")
                File.WriteAllText(lockFile, "");
            else
                File.Delete(lockFile);
        }

        /// <summary>
        /// Drops the first line of the item (and of its menu), with the comment line that follows
        /// it when the item had a kitchen comment.
        /// </summary>
        private static void RemoveLine(XElement configuration)
        {
            string file = TableFile((string)configuration.Element("tablerepcode"));
            if (!File.Exists(file))
                return;
            XDocument document = Load(file);
            string code = (string)configuration.Element("itemrepcode");
            string menu = (string)configuration.Element("itemmenurepcode") ?? "";
            XElement line = document.Root.Element("Lignes").Elements("Ligne")
                .FirstOrDefault(ligne => (string)ligne.Element("CodeArticle") == code && ((string)ligne.Element("Menu") ?? "") == menu);
            if (line == null)
                return;
            XElement next = line.ElementsAfterSelf("Ligne").FirstOrDefault();
            if (!string.IsNullOrEmpty((string)configuration.Element("itemkitchencomment")) && next != null && ((int)next.Element("FlagResto") & 4) == 4)
                next.Remove();
            line.Remove();
            document.Save(file);
        }
    }
}
