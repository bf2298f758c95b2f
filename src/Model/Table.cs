namespace Prise_de_commande_PRIVIVAN.Model
{
    /// <summary>
    /// A table of the restaurant, or the counter when Code is empty.
    /// </summary>
    public class Table : ModelBase
    {
        public override string Code { get; set; }

        public override string Caption { get; set; }

        public uint NumberPlaces { get; set; }

        public Waiter CurrentWaiter { get; set; }

        public string ServiceZone { get; set; }

        /// <summary>
        /// Code of the table this one is joined to, or null when it is not linked.
        /// </summary>
        public string TableMaster { get; set; }

        public Ticket Ticket { get; set; }

        /// <summary>
        /// Held by another device.
        /// </summary>
        public bool Locked { get; set; }
    }
}
