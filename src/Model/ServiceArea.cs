/*
 * Model item that adds a deactivation flag and a screen rank to the code and caption.
 */
namespace Prise_de_commande_PRIVIVAN.Model
{
    public class ServiceArea : ModelBase
    {
        public override string Code { get; set; }
        public override string Caption { get; set; }
        public bool Deactivated { get; set; }
        public int ScreenRank { get; set; }
    }
}
