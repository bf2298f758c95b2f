namespace Prise_de_commande_PRIVIVAN.Model
{
    public class Family : ModelBase
    {
        /// <summary>
        /// Conserver le code est utile pour notamment afficher le code produit et le mettre en caption
        /// </summary>
        public override string Code { get; set; }
        /// <summary>
        /// Libellé affiché de la famille
        /// </summary>
        public override string Caption { get; set; }
        /// <summary>
        /// Liste des items
        /// </summary>
        public GenericsData<Item> Items { get; set; }
        /// <summary>
        /// Position reel pour l'affichage des familles dans l'appli
        /// </summary>
        public int ScreenRank { get; set; }

        /// <summary>
        /// Items is created here so a new family starts empty and never null.
        /// </summary>
        public Family()
        {
            Items = new GenericsData<Item>();
        }
    }
}
