using Prise_de_commande_PRIVIVAN.Model;

namespace Prise_de_commande_PRIVIVAN.ViewModel
{
	/// <summary>
	/// Represents a model for waiter administration.
	/// </summary>
	public class WaiterViewModel : Waiter
	{
		/// <summary>
		/// Gets the full name of the waiter, or its code when a part of the name is missing.
		/// </summary>
		public string FullName
		{
			get
			{
				// Falls back to Code when either name part is null.
				return ( ( this.FirstName == null ) || ( this.Caption == null ) )
					? this.Code
					: this.FirstName + " " + this.Caption;
			}
		}

		/// <summary>
		/// If the waiter has the given right valid.
		/// </summary>
		/// <param name="right">The right to be identified and validated.</param>
		public bool HasRight( uint right )
		{
			// Admin overrides Rights. Otherwise a right missing from the dictionary counts as
			// denied, and Rights must not be null.
			return this.Admin || ( this.Rights.ContainsKey( right ) && this.Rights[right] );
		}
	}
}
