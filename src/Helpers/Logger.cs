/*
 * Appends error records to privivan.errors.txt in a PRIVIVAN folder under the user's Documents.
 * Every overload ends in the four-argument Log. That method writes one line with the version,
 * timestamp, category and message, then writes the details on a second line when they are present.
 */
using System;
using System.IO;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
    class Logger
    {
        public static void Log(Exception e)
        {
            var baseEx = e.GetBaseException();
            // Categorizes by the innermost exception's type name, while the message and stack
            // trace come from the outer exception.
            var cat = baseEx != null ? baseEx.GetType().Name : e.GetType().Name;
            Log(cat, e.Message, e.StackTrace);
        }

        public static void Log(string message)
        {
            Log("Unknow", message);
        }

        public static void Log(String category, string message)
        {
            Log(category, message, null);
        }

        public static void Log(String category, string message, string details)
        {
            // Null arguments become empty strings, so an absent details value skips the second
            // line.
            category = category ?? "";
            message = message ?? "";
            details = details ?? "";

            try
            {
                string folder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments), "PRIVIVAN");
                
                if (folder != null)
                {
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    using (StreamWriter sw = File.AppendText(Path.Combine(folder, "privivan.errors.txt")))
                    {
                        sw.WriteLine(string.Format("v{0} @ {1}:[{2}] {3}", StringsRessources.Version, DateTime.Now, category, message));
                        
                        if (!string.IsNullOrEmpty(details))
                            sw.WriteLine(string.Format("{0}\n", details));

                        sw.Close();
                    }
                }
            }
            catch (Exception) { }
        }

    }
}
