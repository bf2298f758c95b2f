/*
 * Holds one article's data: code, caption, prices, VAT rate, stock, restaurant flags, menu data,
 * sub-items and kitchen comments, with Caption written to XML under the element name Designation.
 * A new item starts with no flag bits set and with level and quantity 1.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Prise_de_commande_PRIVIVAN.Model
{
    /// <summary>
    /// Item object
    /// </summary>
    public class Item : ModelBase
    {
        public Item()
        {
            CafeFlag = FlagResto.Default;
            Level = 1;
            Quantities = 1;
        }

        public override string Code { get; set; }

        [XmlElement(ElementName = "Designation")]
        public override string Caption { get; set; }

        public int Level { get; set; }

        public double PurchasePrice { get; set; }

        public double Cost { get; set; }

        public double TarifOneHT { get; set; }

        public double TarifOneTTC { get; set; }

        public double VATRates { get; set; }

        public double Stock { get; set; }

        public int LineType { get; set; }

        public FlagResto CafeFlag { get; set; }

        public string Menu { get; set; }

        public float Discount { get; set; }

        public int MenuLevel { get; set; }

        /// <summary>
        /// Nullable: null means no quantity is set. ShowMenu in the view model replaces it with the
        /// number entered.
        /// </summary>
        public uint? Quantities { get; set; }


        public GenericsData<Item> Components { get; set; }

        /// <summary>
        /// The constructor leaves this null, and ItemViewModel checks for null before reading it.
        /// </summary>
        public List<KitchenComment> KitchenComments { get; set; }

        #region Enums

        /// <summary>
        /// Non-zero values are separate bits meant to be combined; for example Menu | Printed gives
        /// 0x1008.
        /// </summary>
        [Flags]
        public enum FlagResto
        {
            Default = 0x0,
            ArticleNormal = 0x0, // a plain article line: no other flag
            ASuivre = 0x1,
            CommentaireCuisineMaitre = 0x2,
            CommentaireCuisine = 0x4,
            Menu = 0x8,
            ArtLieMenu = 0x10,
            MenuLigne = 0x100,
            Printed = 0x1000
        }

        public enum TypeArticle
        {
            Simple,
            Compose,
            Forfait,
            Menu
        }

        #endregion Enums
    }
}
