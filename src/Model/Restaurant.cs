/*
 * Holds the restaurant's reference data in a shape suited to XML serialization: waiters, tables,
 * families, items, service areas and kitchen comments, plus a follows dictionary and three
 * grid-display flags. IsInModification is true while the object is being filled, both during
 * construction and inside CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Prise_de_commande_PRIVIVAN.Model
{
    public class Restaurant
    {
        /// <summary>
        /// Because the lock object is static, CopyFrom calls on all Restaurant instances are
        /// serialized against each other, not only calls on the same instance.
        /// </summary>
        static readonly object padlock = new object();

        [XmlElement]
        public GenericsData<Waiter> Waiters { get; set; }
        [XmlElement]
        public GenericsData<Table> Tables { get; set; }
        [XmlElement]
        public GenericsData<Family> Families { get; set; }
        [XmlElement]
        public GenericsData<Item> Items { get; set; }
        [XmlElement]
        public GenericsData<ServiceArea> Areas { get; set; }
        [XmlElement]
        public GenericsData<KitchenComment> KitchenComments { get; set; }
        public Dictionary<Int32, String> Follows { get; set; }
        public Boolean FamilyDisplayGrid { get; set; }
        public Boolean TableDisplayGrid { get; set; }
        public Boolean ItemDisplayGrid { get; set; }
        /// <summary>
        /// This property is excluded from XML, and its private setter means only the constructor
        /// and CopyFrom change it.
        /// </summary>
        [XmlIgnore]
        public Boolean IsInModification { get; private set; }

        public Restaurant()
        {
            IsInModification = true;

            FamilyDisplayGrid = true;
            TableDisplayGrid = true; 
            ItemDisplayGrid = true;
            Waiters = new GenericsData<Waiter>();
            Tables = new GenericsData<Table>();
            Families = new GenericsData<Family>();
            Items = new GenericsData<Item>();
            Follows = new Dictionary<Int32, String>();
            Areas = new GenericsData<ServiceArea>();
            KitchenComments = new GenericsData<KitchenComment>();
            IsInModification = false;
        }

        /// <summary>
        /// Under the lock, this assigns the other instance's Families, Tables and Waiters and its
        /// three grid flags. Items, Areas, KitchenComments and Follows keep their current values.
        /// The other instance must not be null.
        /// </summary>
        public void CopyFrom(Restaurant other)
        {
            lock (padlock)
            {
                this.IsInModification = true;
                this.Families = other.Families;
                this.Tables = other.Tables;
                this.Waiters = other.Waiters;
                this.FamilyDisplayGrid = other.FamilyDisplayGrid;
                this.TableDisplayGrid = other.TableDisplayGrid;
                this.ItemDisplayGrid = other.ItemDisplayGrid;
                this.IsInModification = false;
            }
        }
    }
}
