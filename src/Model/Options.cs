using System;

namespace Prise_de_commande_PRIVIVAN.Model
{
    /// <summary>
    /// Options of this device, saved as XML in Options.privivan.
    /// </summary>
    public class Options
    {
        public string ServerName { get; set; }

        public string ShareName { get; set; }

        /// <summary>
        /// Default waiter code.
        /// </summary>
        public string PdaOwner { get; set; }

        /// <summary>
        /// Default service area code.
        /// </summary>
        public string ServiceArea { get; set; }

        public bool DisplayImage { get; set; }

        public bool DisplayTableInGrid { get; set; }

        public bool DisplayFamiliesInGrid { get; set; }

        public bool DisplayItemsInGrid { get; set; }

        public bool DisplayMessKitchen { get; set; }

        /// <summary>
        /// Names this device's table lock files.
        /// </summary>
        public Guid DeviceID { get; set; }
    }
}
