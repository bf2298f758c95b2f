using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Prise_de_commande_PRIVIVAN.Model
{
	/// <summary>
	/// Represents a model for waiter administration.
	/// </summary>
	public class Waiter : ModelBase
	{
		/// <summary>
		/// Stores the id of the waiter.
		/// </summary>
        public override string Code { get; set; }

		/// <summary>
		/// Stores the last name of the waiter.
		/// </summary>
        [XmlElementAttribute(ElementName = "Name")]
		public override string Caption { get; set; }

		/// <summary>
		/// Stores the first name of the waiter.
		/// </summary>
		public string FirstName { get; set; }

		/// <summary>
		/// Stores if the waiter has administration rights.
		/// </summary>
		public bool Admin { get; set; }

		/// <summary>
		/// Stores if the waiter is active.
		/// </summary>
		public bool Status { get; set; }

        ///<summary>
        /// Stores the number of working days.
        /// </summary>
        public int DayWorking { get; set; }

        ///<summary>
        /// Stores the password.
        /// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Stores the rights of the waiter.
		/// </summary>
		public Dictionary<uint, bool> Rights { get; set; }

		/// <summary>
		/// Creates a new <c>Waiter</c>.
		/// </summary>
		public Waiter()
		{
		}
	}
}
