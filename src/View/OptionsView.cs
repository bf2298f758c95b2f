/*
 * Lets the user edit an Options object through controls bound to its properties in the
 * constructor. Text boxes bound with OnValidation write back only when they validate, while check
 * boxes use the default binding. Outside demo mode, ServerName and ShareName share a Validating
 * handler that rejects empty text and records the outcome in CanExit. Validate reads CanExit after
 * forcing both boxes to validate, and Ok closes with DialogResult.OK only when Validate succeeds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Prise_de_commande_PRIVIVAN.Model;

namespace Prise_de_commande_PRIVIVAN.View
{
	public partial class OptionsView : FormBase
	{
		public OptionsView(Options options)
		{
			this.Options = options;
			// Creates the controls, so it must run before any binding below.
			InitializeComponent();

			// A null source value shows as an empty string.
			this.ServerName.DataBindings.Add(new Binding("Text", this.Options, "ServerName", true, DataSourceUpdateMode.OnValidation, ""));
			this.ShareName.DataBindings.Add(new Binding("Text", this.Options, "ShareName", true, DataSourceUpdateMode.OnValidation, ""));

			// Demo mode shows placeholder text, disables both boxes and attaches no empty-text
			// check.
			if (!Program.DemoMode)
			{
				this.ServerName.Validating += new CancelEventHandler(this.TextBox_Validating);
				this.ShareName.Validating += new CancelEventHandler(this.TextBox_Validating);
			}
			else
			{
				this.ServerName.Text = "Non disponible en Démonstration";
				this.ShareName.Text = "Non disponible en Démonstration";
				this.ServerName.Enabled = false;
				this.ShareName.Enabled = false;
			}

			this.DisplayFamiliesInGrid.DataBindings.Add(new Binding("Checked", this.Options, "DisplayFamiliesInGrid"));
			this.DisplayItemsInGrid.DataBindings.Add(new Binding("Checked", this.Options, "DisplayItemsInGrid"));
			this.DisplayTableInGrid.DataBindings.Add(new Binding("Checked", this.Options, "DisplayTableInGrid"));
			this.DisplayImages.DataBindings.Add(new Binding("Checked", this.Options, "DisplayImage"));
			this.DisplayMessKitchen.DataBindings.Add(new Binding("Checked", this.Options, "DisplayMessKitchen"));
			this.CodeServer.DataBindings.Add(new Binding("Text", this.Options, "PdaOwner", true, DataSourceUpdateMode.OnValidation, ""));
	
			this.DefaultServiceArea.DataBindings.Add(new Binding("Text", this.Options, "ServiceArea", true, DataSourceUpdateMode.OnValidation, ""));
		}

		#region> Attributes

		private Options Options;

		#endregion

		#region> Properties


		/// <summary>
		/// Outcome of the last Validating handler run, and false until one runs.
		/// </summary>
		private bool CanExit
		{
			get;set;
		}

		#endregion


		#region> Events

		/// <summary>
		/// Empty text turns the box red and cancels validation, which keeps the focus on that box.
		/// </summary>
		private void TextBox_Validating(object sender, CancelEventArgs e)
		{
			var senderTextbox = sender as TextBox;
			if(senderTextbox != null)
			{
		        if (string.IsNullOrEmpty(senderTextbox.Text))
		        {
		            senderTextbox.BackColor = Color.Red;
		            e.Cancel = true;
					this.CanExit = false;
		        }
		        else
		        {
		            senderTextbox.BackColor = SystemColors.Window;
					this.CanExit = true;
		        }
			}
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			if(this.Validate())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void CancelBtn_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
        	this.Close();
		}

		#endregion

		#region> Methodes

		
		/// <summary>
		/// Demo mode always passes. For example, with ServerName "srv" and ShareName empty,
		/// ServerName validates and sets CanExit true, then ShareName fails and sets it false, so
		/// the result is false.
		/// </summary>
		public override bool Validate()
		{
			if (!Program.DemoMode)
			{
				// Moving focus from ServerName to ShareName makes ServerName validate, and back
				// makes ShareName validate; an empty box keeps the focus, so its result stays.
				this.ServerName.Focus();
				this.ShareName.Focus();
				this.ServerName.Focus();
				return this.CanExit;
			}
			return Program.DemoMode;
		}

		#endregion
	}
}
