using System.Collections;
using System.Collections.Generic;
using Prise_de_commande_PRIVIVAN.ViewModel;

namespace Prise_de_commande_PRIVIVAN.Model
{
	/// <summary>
	/// Represents the content of an opened ticket.
	/// </summary>
	public class Ticket : IEnumerable
	{
		/// <summary>
		/// Stores the number of cutleries asked for a ticket.
		/// </summary>
		public uint Culteries
		{
			get;
			set;
		}

		/// <summary>
		/// Stores the current order level of the ticket.
		/// </summary>
		public int CurrentLevel
		{
			get;
			set;
		}

		/// <summary>
		/// Notes all the articles in their respective order levels.
		/// </summary>
		public Dictionary<int, List<Item>> Items { get; protected set; }

		/// <summary>
		/// Cafe flag for the addition.
		/// </summary>
		public static int ADDITION = -1;

		/// <summary>
		/// Builds a new, empty <c>Ticket</c>s.
		/// </summary>
		public Ticket()
		{
            this.Items = new Dictionary<int, List<Item>>();
			this.CurrentLevel = 1;
		}

		/// <summary>
		/// Extends the Collection Initializer 'Items.Add' for untyped items.
		/// </summary>
		/// <param name="item">The Item.</param>
		/// <returns>Sucessfull</returns>
		public bool Add( object item )
		{
			// Objects that are not an Item become null and are refused.
			return this.Add( item as Item );
		}

		/// <summary>
		/// Extends the Collection Initializer 'Items.Add'.
		/// </summary>
		/// <param name="item">The Item.</param>
		/// <returns>Sucessfull</returns>
		public bool Add( Item item )
		{
			// Items at the bill level (ADDITION) are refused and return false.
			if ( ( item != null ) && ( item.Level != ADDITION ) )
			{
				if ( !this.Items.ContainsKey( item.Level ) )
				{
					// A new level also creates every missing level from 1 up with an empty list,
					// so each one gets a separator. Example: a first item at level 3 creates
					// levels 1, 2 and 3.
					for ( var i = 1; i < item.Level; i++ )
					{
						if ( !this.Items.ContainsKey( i ) )
							this.Items[i] = new List<Item>();
					}

					this.Items[item.Level] = new List<Item>();
				}

				this.Items[item.Level].Add( item );
				return true;
			}

			return false;
		}

		public bool AddRange( Item[] items )
		{
			var result = false;

			// Stops at the first refused item. Items added before it stay, and the result is
			// false. An empty array also returns false.
			foreach ( var item in items )
			{
                result = this.Add(item);
				if ( !result )		// find the first refused
					break;
			}

			return result;
		}

        /// <summary>
        /// Returns the first match in dictionary order, or null.
        /// </summary>
        public Item Get(string code)
        {
            foreach (var level in Items)
            {
                foreach (Item item in level.Value)
                {
                    if (item.Code == code)
                        return item;
                }
            }
            return null;
        }

		public Item this[string code]
		{
			get
			{
				return this.Get( code );
			}
			set
			{
				// The key is ignored: the item goes under its own Level, and duplicates are kept.
				this.Add( value );
			}
		}

		public uint GetQuantities(string code)
		{
			uint qte = 0;

			foreach ( var level in this.Items )
			{
				foreach ( var item in level.Value )
				{
					// Menu lines are not counted, and a null quantity counts as 1.
					if( item.Code == code && ( item.CafeFlag & Item.FlagResto.MenuLigne ) != Item.FlagResto.MenuLigne )
						qte += item.Quantities ?? 1;
				}
			}

			return qte;
		}

		public void Remove( Item item )
		{
            // Only the list of the item's current Level is searched, and matching is by Id.
            if (this.Items.ContainsKey(item.Level))
                this.Items[item.Level].RemoveAll( it => it.Id == item.Id );
		}

		/// <summary>
		/// Emulates the IEnumerable interface.
		/// </summary>
		/// <returns>A new enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			foreach ( var level in this.Items )
			{
				// Every level, including an empty one, yields one ASuivre separator carrying its
				// level before its items.
				yield return new ItemViewModel
				{
                    Code = "ASuivre" + level.Key,
					CafeFlag = Item.FlagResto.ASuivre,
					Level = level.Key
				};

				foreach ( var item in level.Value )
					yield return item;
			}
		}
	}
}
