/*
 * Lets the user type a positive number on an on-screen keypad, prefilled with the current table's
 * covers. OnLoad fills the text box, the first digit press replaces that value and later presses
 * append, Erase clears it, and Validate stores the parsed value in Number.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Model;
using StringsRessources = Prise_de_commande_PRIVIVAN.Resources.Strings;

namespace Prise_de_commande_PRIVIVAN.View
{
	public partial class NumberPanel : FormBase
	{
		/// <summary>
		/// Creates a new <c>NumberPanel</c> and initializes all the components.
		/// </summary>
		public NumberPanel()
			: this( StringsRessources.Culteries )
		{
			this.FirstClick = true;
		}

        public NumberPanel(string Caption)
        {
            InitializeComponent();
            this.FirstClick = true;
            this.Cutleries.TextAlign = HorizontalAlignment.Right;
            this.Text = Caption;
            this.NavigationPanel.Hide();
        }

		/// <summary>
		/// Actions performed when the <c>NumberPanel</c> is loaded.
		/// If the ticket was not already opened, initializes the cutleries
		/// with the number of places of the table.
		/// </summary>
		/// <param name="e">The load argument.</param>
		protected override void OnLoad( EventArgs e )
		{
			decimal covers = 0;

			// With no open ticket, adds every table whose TableMaster is this table's code, using
			// its ticket cutleries if it has one, else its places; e.g. two linked 4-place tables
			// plus this 2-place table prefill 10.
			if ( Program.OrderConfiguration.Table.Ticket == null )
				covers += ( from table in Program.RestaurantConfiguration.Tables.Cast<Prise_de_commande_PRIVIVAN.ViewModel.TableViewModel>()
						where table.TableMaster == Program.OrderConfiguration.Table.Code
						select (decimal)( ( table.Ticket != null )? table.Ticket.Culteries : table.NumberPlaces ) ).Sum();

			// This table's own cutleries or places are added in both cases.
			covers += (decimal)( ( Program.OrderConfiguration.Table.Ticket != null )? Program.OrderConfiguration.Table.Ticket.Culteries : Program.OrderConfiguration.Table.NumberPlaces );

			this.Cutleries.Text = covers.ToString();

			base.OnLoad( e );
		}

		private void NumberBtn_Click( object sender, EventArgs e )
		{
			var button = sender as Button;
			if ( button != null )
			{
				// Discards the prefilled count, so pressing 3 shows 3, not 103.
				if ( this.FirstClick )
				{
					this.FirstClick = false;
					this.Cutleries.Text = "";
				}
				this.Cutleries.Text += button.Text;
			}
		}

		private void ValidateBtn_Click( object sender, EventArgs e )
		{
            // Empty, non-numeric or overflowing text becomes 0, which keeps the dialog open.
            try
            {
                this.Number = uint.Parse(this.Cutleries.Text);
            }
            catch (Exception)
            {
                this.Number = 0;
            }
		    if(this.Number > 0)
            this.DialogResult = DialogResult.OK;
		}

		private void EraseBtn_Click( object sender, EventArgs e )
		{
			this.Cutleries.Text = "";
		}
	}
}
