/*
 * Plain data holder for a waiter string, a table number and an unsigned Culteries count.
 */
namespace Prise_de_commande_PRIVIVAN.Model
{
    public class TableData
    {

        public string Waiter { get; set; }
        public int TableNumber { get; set; }
        public uint Culteries { get; set; }
    }
}
