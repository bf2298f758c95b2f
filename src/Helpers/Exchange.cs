/*
 * Exchanges data with a till program through two folders on a network share. Requests are written
 * as XML files to the share's In folder, and replies and per-table files are read from its Out
 * folder. Sending an order raises IsReady, checks that the till's SalesScreen marker file exists,
 * writes the order under a fresh GUID name, then polls Out for a reply with the same name. Lock,
 * unlock, cancel and remove requests are small XML documents saved with a name prefix. UpdateOrder
 * and UpdateTicket rebuild a table's ticket and its master/child links from Out\Tables\<code>.xml,
 * and in demo mode the methods return before touching the share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Prise_de_commande_PRIVIVAN.ViewModel;
using Prise_de_commande_PRIVIVAN.Model;
using System.IO;
using System.Xml.Linq;
using Prise_de_commande_PRIVIVAN.Exceptions;
using System.Windows.Forms;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
    /// <summary>
    /// Classe d'écchange avec le programme de caisse
    /// </summary>
    public static class Exchange
    {
        /// <summary>
        /// Evènement de demande de création de liste 
        /// </summary>
        public static event OrderReady IsReady;

        /// <summary>
        /// Handlers take no arguments; InternalSendOrder raises IsReady before it checks the till
        /// or writes any file.
        /// </summary>
        public delegate void OrderReady();

        /// <summary>
        /// Le chemin UNC où les fichiers seront retournés depuis le programme de caisse
        /// </summary>
        public static String InputPath
        {
            // Rebuilt from Program.Options on every read, so option changes apply on the next
            // access. For example, server SRV and share CAISSE give \\SRV\CAISSE\Out.
            get
            {
                // "\\" indique un chemin UNC
                return @"\\" + Path.Combine(Program.Options.ServerName, Path.Combine(Program.Options.ShareName, "Out"));
            }
        }

        public static String InputTablePath
        {
            // Folder holding one XML file per table, named after the table's Code, which
            // UpdateOrder and UpdateTicket read.
            get { return Path.Combine(Exchange.InputPath, "Tables"); }
        }

        /// <summary>
        /// Le chemin UNC où les fichiers xml seront écrits pour le programme de caisse
        /// </summary>
        public static string OutputPath
        {
            get
            {
                // Same share as InputPath but the In folder. Every request file this class writes
                // goes here, while replies and the SalesScreen marker are looked for in Out.
                return @"\\" + Path.Combine(Program.Options.ServerName, Path.Combine(Program.Options.ShareName, "In"));
            }
        }

        public static String OutputFile
        {
            get
            {
                // Each read produces a new GUID name, so a caller that needs the name twice must
                // read it once and keep it. The order path is kept to find the reply, and the
                // request writers split it to add a prefix.
                return Path.Combine(OutputPath, Guid.NewGuid() + ".xml");
            }
        }

        /// <summary>
        /// Le programme attends la fin de la transmission pour libérer le controle du client
        /// </summary>
        /// <param name="state"></param>
        /// <param name="waitForEnd"></param>
        public static bool SendOrder(Object state, bool waitForEnd)
        {
            // Demo mode sends nothing and returns true. Otherwise the call runs on the caller's
            // thread and can block for up to the reply wait in FetchOrderNumber.
            if (Program.DemoMode) { return Program.DemoMode; }

            return InternalSendOrder(state);
        }

        private static bool InternalSendOrder(Object state)
        {
            // A state that is not a TableViewModel sends nothing and still returns true.
            if (state is TableViewModel)
            {
                TableViewModel table = (TableViewModel)state;
                if (IsReady != null)
                {
                    // Handlers run synchronously before the till check, so they run even when the
                    // send then fails.
                    IsReady();
                }
                try
                {
                    // Throws PRIVIVANSaleNotOpenException when the till screen is down. That
                    // exception is not caught here, so it reaches the caller before any file is
                    // written.
                    FrontStatus();
                    // The kept name links request and reply: In\<guid>.xml is expected to be
                    // answered by Out\<guid>.xml, built on the next line.
                    string newFile = OutputFile;
                    WriteOrder(newFile, table);
                    // The reply is parsed for a piece number only when table.Code is null or
                    // empty. For other tables only its arrival is awaited.
                    FetchOrderNumber(Path.Combine(InputPath, Path.GetFileName(newFile)), String.IsNullOrEmpty(table.Code));

                }
                catch (DirectoryNotFoundException e)
                {
                    // A missing share folder is logged and reported as false, with no message box.
                    // DirectoryNotFoundException derives from IOException, so this handler must
                    // stay before the IOException one.
                    Logger.Log(e);
                    return false;
                }
                catch (IOException e)
                {
                    // Any other I/O failure shows the connection-lost message, then is rethrown as
                    // PRIVIVANNetworkErrorException wrapping the original. The caller must handle
                    // that exception rather than a false result.
                    MessageBox.Show(StringsRessources.ConnectionLost);
                    Logger.Log(e);
                    throw new PRIVIVANNetworkErrorException("Network Error", e);
                }
                catch (UnauthorizedAccessException e)
                {
                    Logger.Log(e);
                    return false;
                }
            }

            // Reached after a successful send, when state was not a table, and also after a reply
            // timeout or a non-zero errorcode, because FetchOrderNumber returns normally in those
            // cases.
            return true;
        }

        private static void WriteOrder(String path, TableViewModel table)
        {
            // UnicodeEncoding.UTF8 is the inherited Encoding.UTF8, so the file is UTF-8. The file
            // at path is created, or replaced if it already exists.
            using (XmlTextWriter tw = new XmlTextWriter(path, UnicodeEncoding.UTF8))
            {
                // Produces
                // <response><action>Import</action><subaction>Ticket</subaction><isvname>Tests
                // Ticket</isvname><orders>…</orders></response>, and the table writes the content
                // of orders.
                tw.WriteStartDocument();
                tw.WriteStartElement("response");
                tw.WriteStartElement("action");
                tw.WriteString("Import");
                tw.WriteEndElement();
                tw.WriteStartElement("subaction");
                tw.WriteString("Ticket");
                tw.WriteEndElement();
                tw.WriteStartElement("isvname");
                tw.WriteString("Tests Ticket");
                tw.WriteEndElement();
                tw.WriteStartElement("orders");

                table.WriteToXml(tw);

                // The two end calls close orders, then response, mirroring the start calls above.
                tw.WriteEndElement();
                tw.WriteEndElement();
                tw.WriteEndDocument();
                tw.Close();
            }
            // IsPrinting is cleared only once the file is complete. If writing throws, this line
            // is skipped and the flag keeps its value.
            table.IsPrinting = false;
        }

        private static void FetchOrderNumber(string path, bool bVenteComptoir)
        {
            if (path == null)
            {
                // Si l'on a pas réussi à enregistrer le fichier, on ne peut pas aller plus loin.
                return;
            }

            // Polls once per second, at most 20 times, so a missing reply holds the caller about
            // 20 seconds. The file is tested before each sleep, so a reply that is already there
            // costs no wait.
            uint count = 0;
            while (!File.Exists(path) && count < 20)
            {
                Thread.Sleep(1000);
                count++;
            }
            // count reaches 20 only when the reply never appeared. The current order table is then
            // unlocked together with its master and children, then cleared, and the user is told
            // to check the ticket at the till.
            if (count >= 20)
            {
                if (Program.OrderConfiguration.Table != null)
                {
                    UnlockTable(Program.OrderConfiguration.Table);
                    Program.OrderConfiguration.Table = null;
                }
                MessageBox.Show("Problème de traitement du ticket. Veuillez le vérifier depuis la caisse");
                return;
            }
            if (bVenteComptoir)
            {
                // Read through a stream, as LoadConfiguration does: a path string would be taken
                // as a URI, which Mono resolves without the share's leading backslashes.
                XElement root;
                using (StreamReader streamReader = new StreamReader(path))
                    root = XElement.Load(streamReader);
                if (root != null)
                {
                    // The int conversion throws if errorcode is missing or not numeric. A non-zero
                    // code leaves the piece number unchanged.
                    if ((int)root.Element("errorcode") != 0)
                    {
                        return;
                    }
                    string strPrefix = (string)root.Element("PiecePrefix");
                    string strPieceNumber = (string)root.Element("PieceNumber");
                    if (!string.IsNullOrEmpty(strPrefix) && !string.IsNullOrEmpty(strPieceNumber))
                    {
                        // Both parts must be non-empty. For example, prefix "TK" and number "0042"
                        // give "TK-0042", stored on Program.OrderConfiguration.Table.
                        Program.OrderConfiguration.Table.PieceNumber = strPrefix + "-" + strPieceNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Verrouille une table
        /// </summary>
        /// <param name="state">La table à verrouiller</param>
        public static void LockTable(Object state)
        {
            // The one-argument form always applies the master/child expansion.
            LockTable(state, true);
        }

        public static void UnlockTable(Object state)
        {
            // The one-argument form always applies the master/child expansion.
            UnlockTable(state, true);
        }

        /// <summary>
        /// With bMasterSlave set, a table that names a TableMaster is replaced by that master. The
        /// master is locked first, then each of its Childs, so locking any table of a group locks
        /// the whole group. Without it, only the given table is locked.
        /// </summary>
        public static void LockTable(Object state, Boolean bMasterSlave)
        {
            if (Program.DemoMode) { return; }

            TableViewModel localTable = state as TableViewModel;

            if (bMasterSlave)
            {
                if (localTable != null)
                {
                    if (!string.IsNullOrEmpty(localTable.TableMaster))
                    {
                        // The first configured table whose Code equals TableMaster is used. If
                        // none matches, state becomes null, and both the lock and the child loop
                        // then do nothing.
                        state = Program.RestaurantConfiguration.Tables.Cast<TableViewModel>().Where(t => t.Code == localTable.TableMaster).FirstOrDefault();
                    }
                }
            }
            LockUnlockTable(state, "Lock");

            if (bMasterSlave)
            {
                // Recomputed because state may now be the master, and it is the master's children
                // that get locked.
                localTable = state as TableViewModel;
                if (localTable != null)
                {
                    foreach (TableViewModel table in localTable.Childs)
                    {
                        LockUnlockTable(table, "Lock");
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as LockTable with "Unlock": the master lookup, then the master, then its
        /// Childs.
        /// </summary>
        public static void UnlockTable(Object state, Boolean bMasterSlave)
        {
            if (Program.DemoMode) { return; }

            TableViewModel localTable = state as TableViewModel;

            if (bMasterSlave)
            {
                if (localTable != null)
                {
                    if (!string.IsNullOrEmpty(localTable.TableMaster))
                    {
                        state = Program.RestaurantConfiguration.Tables.Cast<TableViewModel>().Where(t => t.Code == localTable.TableMaster).FirstOrDefault();
                    }
                }
            }
            LockUnlockTable(state, "Unlock");

            if (bMasterSlave)
            {
                localTable = state as TableViewModel;
                if (localTable != null)
                {
                    foreach (TableViewModel table in localTable.Childs)
                    {
                        LockUnlockTable(table, "Unlock");
                    }
                }
            }
        }

        /// <summary>
        /// Verrouille ou déverrouille une table
        /// </summary>
        /// <param name="state"></param>
        /// <param name="mode"></param>
        public static void LockUnlockTable(object state, String mode)
        {
            // Non-table states are ignored.
            TableViewModel tableLock = state as TableViewModel;
            if (tableLock != null)
            {
                try
                {
                    try
                    {
                        // I/O failures while writing are logged and do not reach the caller.
                        // Access denial is logged and rethrown. PRIVIVANSaleNotOpenException from
                        // the till check on a lock is not caught here.
                        WriteTableStatus(tableLock, mode);
                    }
                    catch (IOException e)
                    {
                        Logger.Log(e);
                    }
                }
                catch (UnauthorizedAccessException e)
                {
                    Logger.Log(e);
                    throw;
                }
            }
        }

        private static void WriteTableStatus(TableViewModel table, String mode)
        {
            if (Program.DemoMode) { return; }

            // Only a lock checks that the till screen is open, so an unlock is still written while
            // the till is down.
            if (mode == "Lock")
            {
                FrontStatus();
            }
            // The request holds action Operation and subaction Table, plus a configuration element
            // with the table code, a device value, the mode as its own action, and the device ID.
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("response",
                                new XElement("action", "Operation"),
                                new XElement("subaction", "Table"),
                                    new XElement("configuration",
                                        new XElement("tablerepcode", table.Code),
                                        new XElement("device", "P001"),
                                        new XElement("action", mode),
                                        new XElement("deviceID", Program.Options.DeviceID.ToString()))));

            string file = OutputFile;

            // A two-character prefix chosen by mode goes before the GUID name: "00" for Lock, "z0"
            // otherwise. For example, a lock is saved as In\00<guid>.xml.
            doc.Save(Path.Combine(Path.GetDirectoryName(file), (mode == "Lock" ? "00" : "z0") + Path.GetFileName(file)));
        }

        public static void UpdateOrder(Object state)
        {
            if (Program.DemoMode) { return; }

            // Reloads the table's ticket from its Out\Tables file. Only IOException, which
            // includes a missing file, is caught. A missing root, Piece or numeric element throws
            // out of this method.
            TableViewModel table = state as TableViewModel;
            if (table != null)
            {
                try
                {
                    XDocument document;
                    using (StreamReader streamReader = new StreamReader(Path.Combine(Exchange.InputTablePath, table.Code + ".xml")))
                        document = XDocument.Load(streamReader);
                    XElement root = document.Element("root");
                    XElement piece = root.Element("Piece");
                    String currentTable = (string)piece.Element("Table");
                    // A file whose Piece/Table names a different code leaves the table untouched.
                    if (currentTable == table.Code)
                    {
                        var waiterCode = (string)piece.Element("Waiter");
                        if (!String.IsNullOrEmpty(waiterCode))
                        {
                            // A waiter code with no configured match falls back to the order's
                            // current waiter, as an empty code does.
                            table.CurrentWaiter = Program.RestaurantConfiguration.Waiters.Where(waiter => waiter.Code == waiterCode).FirstOrDefault() ?? Program.OrderConfiguration.Waiter;
                        }
                        else
                        {
                            table.CurrentWaiter = Program.OrderConfiguration.Waiter;
                        }
                        // The previous ticket is dropped, so this is a full rebuild, not a merge.
                        table.Ticket = new TicketViewModel();
                        table.Ticket.CurrentLevel = (Int32)piece.Element("Level");
                        table.Ticket.Culteries = (uint)piece.Element("Culteries");
                        // Holds the last item line flagged CommentaireCuisineMaitre. Every
                        // non-comment line resets it, but comment lines and skipped ASuivre lines
                        // do not. So several comment lines in a row all apply to the same item.
                        ItemViewModel lastCommentedItem = null;
                        foreach (XElement ligne in root.Element("Lignes").Elements("Ligne"))
                        {
                            // FlagResto is a bit set, and each test below masks one bit of it.
                            var flagResto = (Int32)ligne.Element("FlagResto");

                            // Follow lines (ASuivre) are skipped entirely.
                            if ((flagResto & (int)Model.Item.FlagResto.ASuivre) != 0)
                            {
                                continue;
                            }

                            // CommentaireCuisine marks a kitchen comment line. It applies to the
                            // last item flagged CommentaireCuisineMaitre, and is ignored when no
                            // such item precedes it.
                            if ((flagResto & (int)Model.Item.FlagResto.CommentaireCuisine) != 0)
                            {
                                if (lastCommentedItem != null)
                                {
                                    string strCaption = (string)ligne.Element("Caption");
                                    if (!string.IsNullOrEmpty(strCaption))
                                    {
                                        // Le caractère de séparateur des commentaires cuisine collision avec PRIVIVAN Office Cuisine
                                        // Comments are split on '@'. Split always returns at least
                                        // one element, so the '-' fallback below is only reached
                                        // on a zero-length result.
                                        string[] commentaires = strCaption.Split(new char[] { '@' }).Select(t => t.Trim()).ToArray();

                                        if (commentaires.Length == 0)
                                        {
                                            commentaires = strCaption.Split(new char[] { '-' }).Select(t => t.Trim()).ToArray();
                                        }
                                        // The item's comment groups are replaced by
                                        // ObjectCopier.Clone of the catalogue entry's groups,
                                        // looked up by the item's Code. Captions that are found
                                        // are then marked Selected in these groups.
                                        lastCommentedItem.KitchenComments = ObjectCopier.Clone(Program.RestaurantConfiguration.Items[lastCommentedItem.Code].KitchenComments, typeof(KitchenCommentViewModel), typeof(KitchenCommentItemViewModel));
                                        // dictionnaire des commentaires cuisine pour chaque commentaire (null si commentaire déduit)
                                        Dictionary<Int32, List<KitchenCommentItem>> tabKitchenComment = new Dictionary<int, List<KitchenCommentItem>>(commentaires.Length);
                                        foreach (KitchenComment kitchenComment in lastCommentedItem.KitchenComments)
                                        {
                                            foreach (KitchenCommentItem item in kitchenComment.Items)
                                            {
                                                // Matching is exact, after trimming each part. For
                                                // example, "Saignant @ Sans sel" gives the parts
                                                // "Saignant" and "Sans sel".
                                                if (commentaires.Contains(item.Caption))
                                                {
                                                    item.Selected = true;
                                                    // The key is the comment's position in the caption.
                                                    // A caption that appears in two catalogue items
                                                    // keeps the last group that holds it.
                                                    tabKitchenComment[Array.IndexOf(commentaires, item.Caption)] = kitchenComment.Items;
                                                }
                                            }
                                        }
                                        // Caption parts that match no catalogue entry are
                                        // free-text comments. They are attached next to the
                                        // nearest matched comment before them (after them when
                                        // none comes before), or spread over the groups when
                                        // nothing matched.
                                        if (commentaires.Length > tabKitchenComment.Count)
                                        {
                                            // The loop ends at once when nothing matched. Example:
                                            // parts ["Saignant","Sans sel"] with only "Saignant"
                                            // found gives key 0. For i=1 the nearest key below is
                                            // 0, so "Sans sel" joins that group with Order set to
                                            // its item count. With ["Sans sel","Saignant"], i=0
                                            // has no key below, so the smallest key above, 1, is
                                            // used.
                                            for (Int32 i = 0; i < commentaires.Length && tabKitchenComment.Count > 0; i++)
                                            {
                                                if (!tabKitchenComment.ContainsKey(i))
                                                {
                                                    var max = tabKitchenComment.Where(t => t.Key < i).Select(t => t.Key).DefaultIfEmpty(-1).Max();
                                                    var min = tabKitchenComment.Where(t => t.Key > i).Select(t => t.Key).DefaultIfEmpty(-1).Min();
                                                    if (max == -1)
                                                        max = min;
                                                    // The dictionary value is the matched group's own
                                                    // Items list, so the free-text entry goes straight
                                                    // into lastCommentedItem's comments.
                                                    tabKitchenComment[max].Add(new KitchenCommentItemViewModel()
                                                    {
                                                        Caption = commentaires[i],
                                                        Selected = true,
                                                        Order = tabKitchenComment[max].Count
                                                    });
                                                }
                                            }
                                            // Only when no part matched: part i goes into group i
                                            // as a selected entry with Order 0. Parts beyond the
                                            // number of groups are not kept; for example, with 3
                                            // parts and 2 groups the third part is dropped.
                                            if (tabKitchenComment.Count == 0)
                                            {
                                                for (int i = 0; i < commentaires.Length; i++)
                                                {
                                                    if (lastCommentedItem.KitchenComments.Count > i)
                                                    {
                                                        lastCommentedItem.KitchenComments[i].Items.Add(new KitchenCommentItemViewModel()
                                                        {
                                                            Caption = commentaires[i],
                                                            Selected = true,
                                                            Order = 0
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Any non-comment line ends the previous item's comment run, even
                                // when its article is unknown.
                                lastCommentedItem = null;
                                // Lines whose CodeArticle matches no catalogue item add nothing to
                                // the ticket.
                                var article = Program.RestaurantConfiguration.Items.Cast<ItemViewModel>().Where(art => art.Code == (String)ligne.Element("CodeArticle")).FirstOrDefault();
                                if (article != null)
                                {
                                    // The line works on article.Clone() rather than on the
                                    // catalogue item itself.
                                    var lineItem = article.Clone();

                                    try
                                    {
                                        // If the conversion throws, CafeFlag keeps its cloned
                                        // value. The Printed bit is still applied below.
                                        lineItem.CafeFlag = (Model.Item.FlagResto)Enum.ToObject(typeof(Model.Item.FlagResto), flagResto);
                                    }
                                    catch (ArgumentException)
                                    {
                                    }
                                    catch (InvalidCastException)
                                    {
                                    }
                                    // Printed marks a line already sent to the kitchen.
                                    if ((flagResto & (int)Model.Item.FlagResto.Printed) != 0)
                                    {
                                        lineItem.CafeFlag |= Model.Item.FlagResto.Printed;
                                    }
                                    // A Level of 0 becomes 1, so every line sits on level 1 or
                                    // higher.
                                    lineItem.Level = (Int32)ligne.Element("Level");
                                    if (lineItem.Level == 0)
                                    {
                                        lineItem.Level = 1;
                                    }
                                    lineItem.Quantities = (UInt32)ligne.Element("Quantity");

                                    // Only lines flagged this way can receive the comment lines
                                    // that follow them.
                                    if ((flagResto & (int)Model.Item.FlagResto.CommentaireCuisineMaitre) != 0)
                                    {
                                        lastCommentedItem = lineItem;
                                    }

                                    var menu = (string)ligne.Element("Menu");
                                    // A line naming a Menu is a component of that menu. It is
                                    // attached to the first menu instance in the ticket that does
                                    // not already hold this item code, so repeated menus each get
                                    // their own component; with no such menu it is left out.
                                    if (!String.IsNullOrEmpty(menu))
                                    {
                                        var level = lineItem.Level;
                                        lineItem.Menu = menu;
                                        // Candidates are the ticket items on every level whose
                                        // Code equals the menu code. Only menus already added are
                                        // found, so a component line must come after its menu line
                                        // in the file.
                                        var parentItems = table.Ticket.Items
                                            .SelectMany(values => values.Value.Cast<ItemViewModel>())
                                            .Where(items => items.Code == menu)
                                            .ToList();

                                        for (int i = 0; i < parentItems.Count; i++)
                                        {
                                            if (parentItems[i].Components == null)
                                            {
                                                // The component list is created on first use.
                                                parentItems[i].Components = new GenericsData<Item>();
                                            }
                                            if (!parentItems[i].Components.Contains(lineItem.Code))
                                            {
                                                parentItems[i].Components.Add(lineItem);
                                                break;
                                            }
                                        }
                                    }
                                    else if (lineItem.IsMenu)
                                    {
                                        // A menu line with quantity N becomes N ticket entries of
                                        // quantity 1, so each instance can take its own
                                        // components. For example, quantity 3 adds three entries.
                                        for (Int32 index = 0; index < lineItem.Quantities; index++)
                                        {
                                            Item cloned = lineItem.Clone();
                                            cloned.Quantities = 1;
                                            table.Ticket.Add(cloned);
                                        }
                                    }
                                    else
                                    {
                                        table.Ticket.Add(lineItem);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (IOException e)
                {
                    Logger.Log(e);
                }
            }
        }

        /// <summary>
        /// Refreshes cutlery and level on the table's ticket, creating an empty ticket if there is
        /// none, and the master/child links, from the same table file. Unlike UpdateOrder, it keeps
        /// the ticket's lines.
        /// </summary>
        public static void UpdateTicket(Object state, bool bResetMaster)
        {
            if (Program.DemoMode) { return; }

            TableViewModel table = state as TableViewModel;
            if (table != null)
            {
                try
                {
                    XDocument document;
                    using (StreamReader streamReader = new StreamReader(Path.Combine(Exchange.InputTablePath, table.Code + ".xml")))
                        document = XDocument.Load(streamReader);

                    XElement root = document.Element("root");
                    XElement piece = root.Element("Piece");
                    XElement master = root.Element("Master");
                    XElement childs = root.Element("Childs");

                    if (table.Ticket == null)
                    {
                        table.Ticket = new TicketViewModel();
                    }
                    if (piece != null)
                    {
                        table.Ticket.Culteries = (uint)piece.Element("Culteries");
                        table.Ticket.CurrentLevel = (Int32)piece.Element("Level");
                    }
                    // Childs takes precedence: a file with Childs makes this table the master of
                    // each listed table and ignores Master.
                    if (childs != null)
                    {
                        // Pairs every Child element with every configured table and keeps the
                        // pairs whose Code equals the child's text. This is a join by code, and
                        // child codes with no matching table are ignored.
                        foreach (var tableChild in childs.Elements("Child")
                                                      .SelectMany(child => Program.RestaurantConfiguration.Tables.Cast<TableViewModel>(), (child, tables)
                                                          => new { child, tables })
                                                      .Where(e => e.tables.Code == (string)e.child)
                                                      .Select(e => e.tables))
                        {
                            tableChild.TableMaster = table.Code;
                        }
                    }
                    else if (master != null)
                    {
                        // The Master element's text becomes this table's TableMaster.
                        table.TableMaster = (string)master;
                    }
                }
                catch (FileNotFoundException e)
                {
                    // With bResetMaster set, the master (or this table if it has none) loses its
                    // ticket, and each of its children loses both ticket and master link. If the
                    // named master is not configured, nothing is reset. This handler must stay
                    // before the IOException one.
                    if (bResetMaster)
                    {
                        var tableMaster = table;
                        if (table.TableMaster != null)
                        {
                            tableMaster = Program.RestaurantConfiguration.Tables.Cast<TableViewModel>().Where(t => t.Code == table.TableMaster).FirstOrDefault();
                        }
                        if (tableMaster != null)
                        {
                            tableMaster.Ticket = null;
                            foreach (TableViewModel child in tableMaster.Childs)
                            {
                                child.TableMaster = null;
                                child.Ticket = null;
                            }
                        }
                    }
                    Logger.Log(e);
                }
                catch (IOException e)
                {
                    Logger.Log(e);
                }
            }
        }

        /// <summary>
        /// Writes a Ticket/Delete request for the table's code after the till screen check.
        /// </summary>
        public static void CancelOrder(Object state)
        {
            if (Program.DemoMode) { return; }

            TableViewModel table = state as TableViewModel;

            if (table != null)
            {
                try
                {
                    // Vérification de l'état de l'écran client
                    FrontStatus();

                    XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                        new XElement("response",
                            new XElement("action", "Operation"),
                            new XElement("subaction", "Ticket"),
                                new XElement("configuration",
                                    new XElement("tablerepcode", table.Code),
                                    new XElement("action", "Delete"),
                                    new XElement("deviceID", Program.Options.DeviceID.ToString()))));

                    string file = OutputFile;

                    // Saved with the "zz" prefix before the GUID name, the same prefix CancelItem
                    // uses.
                    doc.Save(Path.Combine(Path.GetDirectoryName(file), "zz" + Path.GetFileName(file)));
                }
                catch (IOException e)
                {
                    // Write I/O failures become PRIVIVANNetworkErrorException. A closed till
                    // raises PRIVIVANSaleNotOpenException from FrontStatus, which is not caught
                    // here, so no file is written in that case.
                    Logger.Log(e);
                    throw new PRIVIVANNetworkErrorException("Network Error", e);
                }
                catch (UnauthorizedAccessException e)
                {
                    Logger.Log(e);
                }
            }
        }

        /// <summary>
        /// Returns true only when the SalesScreen marker is found, or in demo mode. GetFrontStatus
        /// never returns Access, so the switch covers every failure it can report.
        /// </summary>
        public static Boolean ConnectionStatus(Boolean showMessage)
        {
            eFrontStatus iSalesScreenStatus;
            try
            {
                iSalesScreenStatus = GetFrontStatus();
            }
            catch (PRIVIVANNetworkErrorException)
            {
                iSalesScreenStatus = eFrontStatus.NetworkError;
            }
            if (iSalesScreenStatus == eFrontStatus.Ok)
            {
                return true;
            }
            else if (showMessage)
            {
                switch (iSalesScreenStatus)
                {
                    case eFrontStatus.NetworkError:
                        MessageBox.Show(StringsRessources.ConnectionLost);
                        break;

                    case eFrontStatus.Error:
                        MessageBox.Show(StringsRessources.FrontNotOpen);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Vérifie si le programme de caisse est démarré
        /// </summary>
        private static void FrontStatus()
        {
            // Only Error throws here. A network error from GetFrontStatus passes through to the
            // caller unchanged.
            if (GetFrontStatus() == eFrontStatus.Error)
            {
                throw new PRIVIVANSaleNotOpenException("Front screen not open");
            }
        }

        private static eFrontStatus GetFrontStatus()
        {
            if (Program.DemoMode) { return eFrontStatus.Ok; }

            // Presence is tested by listing "SalesScreen" in the "Out" folder.
            try
            {
                // The till signals that its screen is open by a file named SalesScreen in Out. An
                // empty result falls through to Error.
                String[] result = Directory.GetFiles(InputPath, "SalesScreen");
                if (result != null && result.Length > 0)
                {
                    return eFrontStatus.Ok;
                }
            }
            catch (IOException)
            {
                // IOException, which includes an unreachable Out folder, becomes a network error.
                // Any other failure, such as access denied, reports Error.
                throw new PRIVIVANNetworkErrorException();
            }
            catch (Exception)
            {
                return eFrontStatus.Error;
            }

            return eFrontStatus.Error;
        }

        public static eFrontStatus WriteStatus()
        {
            if (Program.DemoMode) { return eFrontStatus.Ok; }

            try
            {
                // Probes write access to In by creating and deleting an empty file. A failure at
                // either step returns Access.
                string testFile = Path.Combine(OutputPath, "WriteStatus");
                using (FileStream fs = File.Create(testFile))
                {
                    fs.Close();
                }

                File.Delete(testFile);
            }
            catch (Exception)
            {
                return eFrontStatus.Access;
            }
            return eFrontStatus.Ok;
        }

        public static void CancelItem(ItemViewModel itemToDelete, TableViewModel table)
        {
            if (Program.DemoMode) { return; }

            try
            {
                // The request identifies the line by table code, item code, menu code and
                // formatted kitchen comment text. Unlike CancelOrder, there is no till screen
                // check, and write failures are only logged.
                XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                        new XElement("response",
                            new XElement("action", "Operation"),
                            new XElement("subaction", "Ticket"),
                                new XElement("configuration",
                                    new XElement("tablerepcode", table.Code),
                                    new XElement("itemrepcode", itemToDelete.Code),
                                    new XElement("itemmenurepcode", itemToDelete.Menu),
                                    new XElement("itemkitchencomment", itemToDelete.KitchenCommentFormated),
                                    new XElement("action", "Remove"),
                                    new XElement("deviceID", Program.Options.DeviceID.ToString()))));

                string file = OutputFile;

                doc.Save(Path.Combine(Path.GetDirectoryName(file), "zz" + Path.GetFileName(file)));
            }
            catch (IOException e)
            {
                Logger.Log(e);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Ok means the marker was found or demo mode is on. Error means the marker is missing or
        /// listing failed without an I/O error. NetworkError means an I/O failure while listing
        /// Out. Access is returned only by WriteStatus.
        /// </summary>
        public enum eFrontStatus
        {
            NetworkError,
            Error,
            Access,
            Ok
        }
    }
}
