/*
 * Starts the Windows CE order-taking application. It resolves the working folder, offers demo mode
 * when a marker file exists, and loads saved options or asks for them. Outside demo mode it copies
 * the configuration XML from a network share to a local backup, then parses that backup into
 * shared singleton view models before running the table selection form. InitApplication must run
 * first, because the paths and the loaded configuration are held in static properties and in
 * ViewModel.Singleton instances that the rest of the program reads. On exit, Main releases this
 * device's table locks and, in demo mode, deletes the saved options file.
 */
using Microsoft.WindowsCE.Forms;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;
using Prise_de_commande_PRIVIVAN.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN
{
    internal static class Program
    {
        /// <summary>
        /// Null means the marker file has not been checked yet. The first read of HasDemo checks
        /// the disk once, so creating or deleting IsDemo.txt later in the same run has no effect.
        /// </summary>
        private static bool? hasDemo = null;
        public static bool HasDemo
        {
            get
            {
                if (!hasDemo.HasValue)
                {
                    if (File.Exists(DemoFile))
                        hasDemo = true;
                    else
                        hasDemo = false;
                }
                if (!hasDemo.HasValue)
                    return false;
                return hasDemo.Value;
            }
        }

        private static string demopath = null;
        /// <summary>
        /// The path is built on first read and cached, so WorkingPath must already be set by
        /// InitDirectories. Path.Combine throws on a null first argument, and a later change to
        /// WorkingPath does not update the cached value.
        /// </summary>
        public static string DemoFile
        {
            get
            {
                if (demopath == null)
                    demopath = Path.Combine(WorkingPath, "IsDemo.txt");
                return demopath;
            }
        }

        /// <summary>
        /// InitDirectories resets this to false, and only AskDemo can set it to true.
        /// </summary>
        public static bool DemoMode { get; private set; }

        public static string WorkingPath { get; private set; }
        /// <summary>
        /// This local copy is the file that gets parsed. In demo mode nothing copies it, so it must
        /// already exist in the working folder.
        /// </summary>
        public static string BackupConfiguration { get; private set; }
        /// <summary>
        /// This is the network path of the configuration file. It stays null in demo mode.
        /// </summary>
        public static string Configuration { get; private set; }
        public static string LockDirectory { get; private set; }

        public static string OptionsPath { get; private set; }
        public static Form MainForm { get; private set; }

        public static bool TableClosed { get; set; }
        /// <summary>
        /// The value is Guid.Empty until ShowAndSaveOptions saves options for the first time.
        /// </summary>
        public static Guid DeviceID { get { return Options.DeviceID; } }

        public static PreferencesDesktop DesktopPreferences
        {
            get
            {
                return ViewModel.Singleton<PreferencesDesktopViewModel>.Instance;
            }
        }

        /// <summary>
        /// Each read returns the same shared instance, so the collections filled by
        /// LoadConfiguration are seen by every caller.
        /// </summary>
        public static Restaurant RestaurantConfiguration
        {
            get
            {
                return ViewModel.Singleton<RestaurantViewModel>.Instance;
            }
            private set { }
        }

        public static OrderConfiguration OrderConfiguration
        {
            get
            {
                return ViewModel.Singleton<OrderConfigurationViewModel>.Instance;
            }
            private set { }
        }

        public static Options Options
        {
            get
            {
                return ViewModel.Singleton<Options>.Instance;
            }
            private set { }
        }

        public static OptionsTables OptionsTables
        {
            get
            {
                return ViewModel.Singleton<OptionsTables>.Instance;
            }
            private set { }
        }

        [MTAThread]
        private static void Main()
        {
            try
            {
                // InitApplication returns 1 when the form can run and 0 when options or
                // configuration are missing, which shows an error here. It returns -1 when the
                // user cancelled, a restart was asked or the network copy failed, and then exits
                // without a message.
                int result = Program.InitApplication();
                if (result == 1)
                {
                    TableSelectView tableSelectView = new TableSelectView();
                    Program.MainForm = tableSelectView;
                    Application.Run(tableSelectView);
                    // This makes the top status bar visible again once the main form has closed.
                    if (SystemSettings.Platform == WinCEPlatform.PocketPC)
                        ShowHide.ShowTopStatusbar(true);
                }
                else if (result == 0)
                {
                    MessageBox.Show(StringsRessources.InitError);
                }
            }
            catch (Exception exception)
            {
                // The crash path also makes the status bar visible again before the error is
                // logged and shown.
                if (SystemSettings.Platform == WinCEPlatform.PocketPC)
                    ShowHide.ShowTopStatusbar(true);
                Logger.Log(exception);
                MessageBox.Show(string.Format(StringsRessources.CrashError, StringsRessources.AppName, exception.Message));
              
            }
            // This runs after a normal close, after a crash and after a failed start alike.
            // DeletesOwnedTables ignores errors for each table.
            DeletesOwnedTables();
            // Deleting the options at the end of a demo run means the next start finds no saved
            // options and opens the options dialog again.
            if (DemoMode && File.Exists(OptionsPath))
                File.Delete(OptionsPath);
        }

        public static int InitApplication()
        {
            InitDirectories();
            // The returned flag is not used. The steps below read the DemoMode property instead.
            AskDemo();
            // Options must be loaded before the path building below, because ServerName and
            // ShareName come from them.
            if (!ShowOptions())
                return -1;
            // Without a server and a share, startup continues only in demo mode. Otherwise it
            // returns 0, which Main reports as an initialization error.
            if ((Options.ServerName != null && Options.ShareName != null) || DemoMode)
            {
                if (!DemoMode)
                {
                    // With ServerName "srv" and ShareName "data" this gives \\srv\data\Out\Tables.
                    LockDirectory = @"\\" + Path.Combine(Options.ServerName, Path.Combine(Options.ShareName, Path.Combine("Out", "Tables")));
                    // With the same values this gives
                    // \\srv\data\Out\Configuration\Configuration.xml.
                    Configuration = @"\\" + Path.Combine(Options.ServerName, Path.Combine(Options.ShareName, Path.Combine("Out", Path.Combine("Configuration", "Configuration.xml"))));
                }
                BackupConfiguration = Path.Combine(WorkingPath, Path.Combine("Configuration", "Configuration.xml"));
                if (!DemoMode)
                {
                    try
                    {
                        // When images are shown, the whole remote configuration folder is copied,
                        // because LoadImages looks for image files next to the XML. Otherwise only
                        // the XML file is copied, after the local folder is created, and any
                        // earlier backup is overwritten.
                        if (Options.DisplayImage)
                            DirectoryExtensions.CopyAll(new DirectoryInfo(Path.GetDirectoryName(Configuration)), new DirectoryInfo(Path.GetDirectoryName(BackupConfiguration)));
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(BackupConfiguration));
                            File.Copy(Configuration, BackupConfiguration, true);
                        }
                    }
                    catch (IOException ex)
                    {
                        Logger.Log(ex);

                        // On a network failure the user may edit the options. Either way the
                        // application exits and returns -1, so no stale backup is parsed.
                        if( MessageBox.Show(StringsRessources.NetworkError, "Problème réseau", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes )
                        {
                            ShowAndSaveOptions();
                        }
                        Application.Exit();
                        return -1;
                    }
                }
                try
                {
                    // A false result covers missing elements and IO errors and makes Main show the
                    // init error. Any other exception, such as a FormatException from int.Parse,
                    // reaches the catch below, which shows a message and still returns 1 with
                    // whatever was loaded so far.
                    if (!LoadConfiguration(BackupConfiguration))
                        return 0;
                    // Images are attached only after the items exist, because LoadImages matches
                    // image entries against RestaurantConfiguration.Items.
                    LoadImages(BackupConfiguration);
                }
                catch (Exception)
                {
                    MessageBox.Show(StringsRessources.ConfigError);
                }
                return 1;
            }
            else
                return 0;
        }

        private static void LoadImages(string configurationPath)
        {
            // When images are off, the file is not opened a second time.
            if (Options.DisplayImage)
            {
                // With XmlResolver set to null, external DTDs or entities named in the file are
                // not fetched.
                using (StreamReader streamReader = new StreamReader(configurationPath))
                using (XmlReader reader = new XmlTextReader(streamReader.BaseStream) { XmlResolver = null })
                {
                    XElement root = XElement.Load(reader);
                    // Each Images/Image entry is paired with every item and kept where the item
                    // Code equals the image Code. ToList materializes the matches before any
                    // bitmap is created. A missing Images element throws here, and
                    // InitApplication's general catch handles it.
                    foreach (var itemImage in root.Element("Images").Elements("Image").SelectMany(image => RestaurantConfiguration.Items, (image, item) => new { image, item }).Where(e => e.item.Code == (string)e.image.Element("Code")).Select(e => new { Item = e.item, ImagePath = (string)e.image.Element("Image") }).ToList())
                    {
                        // Only the file name of the stored path is used, so an entry ending in
                        // dish.bmp loads dish.bmp from the folder of the local configuration file.
                        itemImage.Item.Image = new Bitmap(Path.Combine(Path.GetDirectoryName(configurationPath), Path.GetFileName(itemImage.ImagePath)));
                    }
                }
            }
        }

        private static bool AskDemo()
        {
            // The demo dialog is shown only when IsDemo.txt exists in the working folder. Only a
            // Yes answer turns demo mode on.
            if(HasDemo)
            {
                DemoDialogView askDemo = new DemoDialogView();
                if(askDemo.ShowDialog() == DialogResult.Yes)
                {
                    DemoMode = true;
                }
            }
            return DemoMode;
        }

        private static void InitDirectories()
        {
            // This is the application folder under the Personal special folder. DemoFile,
            // OptionsPath and BackupConfiguration are all built from it.
            WorkingPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PRIVIVAN");
            OptionsPath = Path.Combine(WorkingPath, "Options.privivan");
            DemoMode = false;
        }

        private static bool ShowOptions()
        {
            // First run with no saved options: the options dialog is shown. If it is cancelled, or
            // a restart is asked, startup continues only in demo mode.
            if (!File.Exists(OptionsPath))
            {
                if (!ShowAndSaveOptions(true))
                    return DemoMode;
            }
            else
            {
                // The file is read into a separate instance, and each public property is then
                // copied by name into the shared singleton. The object already returned by
                // Program.Options keeps its identity and receives the saved values.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Options));
                Options data;
                using (StreamReader streamReader = new StreamReader(OptionsPath))
                    data = (Options)xmlSerializer.Deserialize(streamReader);
                var src = from savedProperty in data.GetType().GetProperties()
                          from property in Options.GetType().GetProperties()
                          where property.Name == savedProperty.Name
                          select new { savedProperty, property };

                foreach (var prop in src)
                    prop.property.SetValue(Options, prop.savedProperty.GetValue(data, null), null);
            }
            // Relative paths used later resolve against the working folder.
            Directory.SetCurrentDirectory(WorkingPath);
            return true;
        }

        public static bool ShowAndSaveOptions()
        {
            // InitApplication calls this after a network failure and ignores the result, since it
            // exits right after.
            return ShowAndSaveOptions(false);
        }

        /// <summary>
        /// The parameter is not read. Reset depends on the DemoMode property, so outside demo mode
        /// accepting the dialog saves the options and asks for a restart; the result is then false,
        /// so the caller stops too.
        /// </summary>
        public static bool ShowAndSaveOptions(bool demoMode)
        {
            bool result = true;
            bool reset = false;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Options));
            // The dialog is given the shared Options instance, the same object that is serialized
            // below.
            using (OptionsView optionsView = new OptionsView(ViewModel.Singleton<Options>.Instance))
            {
                if (optionsView.ShowDialog() == DialogResult.OK)
                {
                    if (!DemoMode)
                        reset = true;
                    // A device id is created on the first accepted save and kept afterwards. It
                    // names this device's table lock files, as used in DeletesOwnedTables.
                    if (Options.DeviceID == Guid.Empty)
                        Options.DeviceID = Guid.NewGuid();
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(OptionsPath));
                        // File.Create truncates an existing options file. An IO failure is only
                        // logged, and the result is still decided by the dialog and the reset
                        // flag.
                        using (FileStream fileStream = File.Create(OptionsPath))
                        {
                            xmlSerializer.Serialize(fileStream, Options);
                            fileStream.Close();
                        }
                    }
                    catch (IOException ex)
                    {
                        Logger.Log(ex);
                    }
                }
                else
                    result = false;
            }
            // Application.Exit does not stop this method, so the false return value is what makes
            // callers stop. An exception from the restart message is swallowed so the exit still
            // happens.
            if (reset)
            {
                try
                {
                    MessageBox.Show("Veuillez redémarrer l'application");
                }
                catch (Exception)
                { }
                
                Application.Exit();
            }
            // Worked cases: accepting outside demo mode gives true && !true = false, accepting in
            // demo mode gives true, and cancelling gives false.
            return result && !reset;
        }

        public static bool LoadConfiguration(string path)
        {
            try
            {
                // A missing or unreachable file raises an IOException, such as
                // FileNotFoundException, which is logged and turned into false.
                using (StreamReader streamReader = new StreamReader(path))
                using (XmlReader reader = new XmlTextReader(streamReader.BaseStream) { XmlResolver = null })
                {
                    try
                    {
                        // Any required element that is missing makes Element() return null, and
                        // the next member access throws NullReferenceException. The catch below
                        // reports a parsing error, and the method returns false.
                        XElement root = XElement.Load(reader);
                        XElement preferences = root.Element("Folder").Element("Preferences");
                        // The dialog is shown when ShowCulteries equals 0. An explicit (int) or
                        // (bool) cast of a missing element throws ArgumentNullException rather
                        // than NullReferenceException, so such a failure skips the parsing catch
                        // below and reaches the caller.
                        DesktopPreferences.ShowCulteriesDialog = (int)preferences.Element("ShowCulteries") == 0;
                        // Colors are stored as integer text and converted by
                        // ButtonHelper.GetColorFromInt.
                        DesktopPreferences.ColorBack1 = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorBack1").Value));
                        DesktopPreferences.ColorBack2 = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorBack2").Value));
                        // A service area already set in the saved options takes priority over the
                        // configuration default.
                        if (string.IsNullOrEmpty(Options.ServiceArea))
                            Options.ServiceArea = (string)preferences.Element("DefaultServiceArea");
                        OrderConfiguration.ColorLineFollow = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorLineFollow").Value));
                        OrderConfiguration.ColorLineFollowClosing = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorLineFollowClosing").Value));
                        OrderConfiguration.ColorLineItem = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorLineItem").Value));
                        OptionsTables.ColorTextFree = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorTableFree").Value));
                      
                        try
                        {
                            // This element is optional. When it is absent, ColorBackFree keeps its
                            // current value.
                            OptionsTables.ColorBackFree = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorTableFreeBack").Value));
                        }
                        catch(NullReferenceException)
                        { }
                        OptionsTables.ColorBusy = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorTableBusy").Value));
                        OptionsTables.ColorToCash = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorTableToCash").Value));
                        
                        // ColorFollow1 to ColorFollow10 fill indices 0 to 9. Each missing element
                        // leaves its slot unchanged, and the array must have at least ten slots.
                        for (int iStep = 1; iStep <= 10; iStep++)
                        {
                            try
                            {
                                OptionsTables.ColorFollow[iStep - 1] = ButtonHelper.GetColorFromInt(int.Parse(preferences.Element("ColorFollow" + iStep).Value));
                            }
                            catch(NullReferenceException)
                            { }
                        }
                        // Waiters must be loaded before tables, because each table's CurrentWaiter
                        // is looked up in this list. LastName goes into Caption, and any problem
                        // in Rights gives an empty rights dictionary.
                        foreach (WaiterViewModel waiter in from waiter in root.Element("Folder").Element("Waiters").Elements("Waiter")
                                                           select new WaiterViewModel
                                                           {
                                                               Code = (string)waiter.Element("Code"),
                                                               FirstName = (string)waiter.Element("FirstName"),
                                                               Caption = (string)waiter.Element("LastName"),
                                                               Password = (string)waiter.Element("Password"),
                                                               Admin = (bool)waiter.Element("Admin"),
                                                               Rights = ParseRights(waiter)
                                                           })
                        {
                            RestaurantConfiguration.Waiters.Add(waiter);
                        }
                        // Each ASuivre entry adds its Level number with its Caption to Follows.
                        foreach (var follow in from follows in root.Element("Folder").Element("ASuivres").Elements("ASuivre")
                                               select new
                                               {
                                                   Level = int.Parse(follows.Element("Level").Value),
                                                   Caption = follows.Element("Caption").Value
                                               })
                        {
                            RestaurantConfiguration.Follows.Add(follow.Level, follow.Caption);
                        }
                        foreach (FamilyViewModel family in from families in root.Element("Families").Elements("Family")
                                                           select new FamilyViewModel
                                                           {
                                                               Code = families.Element("Code").Value,
                                                               Caption = families.Element("Caption").Value,
                                                               ScreenRank = int.Parse(families.Element("ScreenRank").Value),
                                                           })
                        {
                            RestaurantConfiguration.Families.Add(family);
                        }
                        // This catch-all family with an empty code is added after the parsed
                        // families. Items whose FamilyCode is empty are grouped under it by the
                        // lookup below.
                        RestaurantConfiguration.Families.Add(new FamilyViewModel { Code = "", Caption = "Articles sans famille" });

                        foreach (var item in from items in root.Element("Items").Elements("Item")
                                             select new { Code = items.Element("Code").Value, Caption = items.Element("Caption").Value, Level = int.Parse(items.Element("Level").Value), Family = items.Element("FamilyCode").Value, TypeArticle = int.Parse(items.Element("TypeArticle").Value) })
                        {
                            // The first family with a matching code gets the item. Items with an
                            // unknown family code are still added to Items but belong to no
                            // family.
                            Family f = RestaurantConfiguration.Families.Where(t => t.Code == item.Family).FirstOrDefault();

                            ItemViewModel itemTmp = new ItemViewModel { Code = item.Code, Level = item.Level, Caption = item.Caption };
                            if (f != null) f.Items.Add(itemTmp);

                            RestaurantConfiguration.Items.Add(itemTmp);
                        }

                        // Components whose Composite code matches an item are sorted by IP and
                        // grouped per composite. For example, rows (M1, A, IP 2) and (M1, B, IP 1)
                        // give menu M1 with B before A. Component codes are then resolved to
                        // items.
                        foreach (var menu in from item in RestaurantConfiguration.Items
                                             from component in root.Element("Components").Elements("Component")
                                             where item.Code == component.Element("Composite").Value
                                             orderby (int)component.Element("IP")
                                             group component by component.Element("Composite").Value into g
                                             select new
                                             {
                                                 Code = g.Key,
                                                 Components = from grouping in g
                                                              from item in RestaurantConfiguration.Items
                                                              where item.Code == grouping.Element("Component").Value
                                                              select item,
                                                 Item = RestaurantConfiguration.Items.Where(item => item.Code == g.Key).FirstOrDefault()
                                             })
                        {
                            if (menu.Item == null) continue;

                            // The composite item is marked as a menu, and its component list is
                            // created on first use.
                            menu.Item.CafeFlag = Item.FlagResto.Menu;

                            if(menu.Item.Components == null)
                            {
                                menu.Item.Components = new GenericsData<Item>();
                            }
                            foreach (var component in menu.Components)
                            {
                                // Each component is cloned so that setting Level, CafeFlag and
                                // Menu on the menu line leaves the shared item in Items unchanged.
                                // A component that is not an ItemViewModel gives null and is
                                // skipped.
                                ItemViewModel itemMenu = ObjectCopier.Clone(component as ItemViewModel);
                                if (itemMenu != null)
                                {
                                    // The line's level is the component row's Follow plus one, so
                                    // Follow 0 gives level 1. It uses the first row for this menu
                                    // and component pair.
                                    int currentLevel = (from comp in root.Element("Components").Elements("Component")
                                                        where (string)comp.Element("Composite") == menu.Code && (string)comp.Element("Component") == component.Code
                                                        select (int)comp.Element("Follow") + 1).First();
                                    itemMenu.Level = currentLevel;
                                    itemMenu.CafeFlag = Item.FlagResto.MenuLigne;
                                    itemMenu.Menu = menu.Item.Code;
                                    menu.Item.Components.Add(itemMenu);
                                }
                            }
                        }

                        // Multiple is true only when the text is exactly "1". The lines of each
                        // comment are the KitchenCommentLigne entries with the same Code, added in
                        // file order with their Order value kept.
                        foreach (var comment in from comments in root.Element("KitchenComments").Elements("KitchenComment")
                                                select new KitchenCommentViewModel
                                                {
                                                    Caption = comments.Element("Caption").Value,
                                                    Code = comments.Element("Code").Value,
                                                    Multiple = comments.Element("Multiple").Value == "1"
                                                })
                        {
                            if(comment.Items == null)
                            {
                                comment.Items = new List<KitchenCommentItem>();
                            }
                            foreach (KitchenCommentItemViewModel commentItem in from commentItem in root.Element("KitchenCommentsLigne").Elements("KitchenCommentLigne")
                                                           where commentItem.Element("Code").Value == comment.Code
                                                    select new KitchenCommentItemViewModel
                                                    {
                                                        Caption = commentItem.Element("Caption").Value,
                                                        Order = int.Parse(commentItem.Element("Order").Value),
                                                    })
                            {
                                comment.Items.Add(commentItem);
                            }
                            RestaurantConfiguration.KitchenComments.Add(comment);
                        }
                        // Links from articles to comments are sorted by IP and grouped by article
                        // code. Each link's comment code is resolved to a loaded kitchen comment
                        // and appended to the matching item's list. Links to unknown items or
                        // unknown comments add nothing.
                        foreach (var articleComments in from commentArticle in root.Element("KitchenCommentsArticle").Elements("KitchenCommentArticle")
                                             orderby int.Parse(commentArticle.Element("IP").Value)
                                             group commentArticle by commentArticle.Element("CodeArticle").Value into g
                                             select new
                                             {
                                                 Key = g.Key,
                                                 Comms = from comms in g
                                                         from kitchenCom in RestaurantConfiguration.KitchenComments
                                                         where comms.Element("Code").Value == kitchenCom.Code
                                                         select kitchenCom,
                                                 Item = from item in RestaurantConfiguration.Items
                                                        where item.Code == g.Key
                                                        select item
                                             })
                        {
                            foreach (KitchenComment comm in articleComments.Comms)
                            {
                                Item item = articleComments.Item.FirstOrDefault();
                                if(item != null)
                                {
                                    if(item.KitchenComments == null)
                                    {
                                        item.KitchenComments = new List<KitchenComment>();
                                    }
                                    item.KitchenComments.Add(comm);
                                }
                            }
                        }
                        // NumberPlace is parsed as uint, so a negative or empty value throws.
                        // Waiter and ServiceArea are optional, and a missing or unknown waiter
                        // leaves CurrentWaiter null.
                        foreach (var table in from tables in root.Element("Tables").Elements("Table")
                                              select new TableViewModel
                                              {
                                                  Code = tables.Element("Code").Value,
                                                  Caption = tables.Element("Caption").Value,
                                                  NumberPlaces = uint.Parse(tables.Element("NumberPlace").Value),
                                                  CurrentWaiter = (from t in RestaurantConfiguration.Waiters
                                                                   where t.Code == (string)tables.Element("Waiter")
                                                                   select t).FirstOrDefault(),
                                                  ServiceZone = (string)tables.Element("ServiceArea")
                                              })
                        {
                            RestaurantConfiguration.Tables.Add(table);
                        }
                        // The "Comptoir" entry is added last, with an empty code and one place.
                        RestaurantConfiguration.Tables.Add(new TableViewModel
                        {
                            Caption = "Comptoir",
                            NumberPlaces = 1,
                            Code = ""
                        });
                        // Deactivated and ScreenRank are read with explicit casts, so a missing
                        // one throws ArgumentNullException, which the caller handles.
                        foreach (var area in from areas in root.Element("Areas").Elements("Area")
                                             select new ServiceAreaViewModel
                                             {
                                                 Code = (string)areas.Element("Code"),
                                                 Caption = (string)areas.Element("Caption"),
                                                 Deactivated = (bool)areas.Element("Deactivated"),
                                                 ScreenRank = (int)areas.Element("ScreenRank"),
                                             })
                        {
                            RestaurantConfiguration.Areas.Add(area);
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        Logger.Log(ex);
                        MessageBox.Show(StringsRessources.ConfigParsingError);
                        return false;
                    }
                    reader.Close();
                    streamReader.Close();
                }
            }
            catch (IOException ex)
            {
                Logger.Log(ex);
                return false;
            }
            // Each call appends to the singleton collections without clearing them.
            // InitApplication calls it once per run.
            return true;
        }

        private static Dictionary<uint, bool> ParseRights(XElement waiter)
        {
            try
            {
                // Each child of Rights becomes one entry. The key is the number after the first
                // underscore of the element name, and the value is false only for text "0". For
                // example, <R_12>1</R_12> gives 12 → true. Without an underscore, IndexOf returns
                // -1 and the whole name is parsed.
                return waiter.Element("Rights").Elements().ToDictionary(v => uint.Parse(v.Name.LocalName.Substring(v.Name.LocalName.IndexOf('_') + 1)), x => !x.Value.Equals("0"));
            }
            catch (Exception)
            {
                
            }
            // A missing Rights element, a non-numeric suffix or a duplicate key all end here and
            // give no rights at all.
            return new Dictionary<uint, bool>() ;
        }

        public static void DeletesOwnedTables()
        {
            // The tables returned by GetMyTables are unlocked one by one.
            TableViewModel[] tables = TableViewModel.GetMyTables();
            foreach (var table in tables)
            {
                try
                {
                    Exchange.UnlockTable(table);
                    // When ConnectionStatus(false) reports no connection, this device's lock file
                    // is removed directly. For table "T12" the file is T12.{DeviceID}.lock in
                    // Exchange.InputTablePath.
                    if (!Exchange.ConnectionStatus(false))
                        File.Delete(Path.Combine(Exchange.InputTablePath, string.Format("{0}.{1}.lock", table.Code, Options.DeviceID)));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
