/*
 * The constructor binds the combo box to the configuration's waiters, shown by FullName; OnLoad
 * then preselects the waiter whose code is the options' PdaOwner. ValidateBtn_Click compares the
 * typed text with the selected waiter's password, and on a match stores that waiter in
 * Program.OrderConfiguration and sets DialogResult to OK; otherwise it shows a message and clears
 * the box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.ViewModel;

namespace Prise_de_commande_PRIVIVAN.View
{
    /// <summary>
    /// Sign-in of the waiter: a waiter of the configuration and his password. Confirming with the
    /// right password sets the order's waiter and closes with OK.
    /// </summary>
    public class StarterForm : FormBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private TransparentLabel WaiterLabel;
        private ComboBox WaiterList;
        private TransparentLabel PasswordLabel;
        private TextBox Password;
        private PRIVIVANButton ValidateBtn;

        #endregion

        #region Constructors

        public StarterForm()
        {
            InitializeComponent();

            WaiterList.DisplayMember = "FullName";
            // Cast throws InvalidCastException if any waiter is not a WaiterViewModel; ToList
            // gives the combo box a list it can bind to.
            WaiterList.DataSource = Program.RestaurantConfiguration.Waiters.Cast<WaiterViewModel>().ToList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The default waiter of the options is chosen once the list is bound.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // When no waiter has the PdaOwner code, the selection stays as the binding set it.
            var owner = Program.RestaurantConfiguration.Waiters.Cast<WaiterViewModel>().FirstOrDefault(waiter => waiter.Code == Program.Options.PdaOwner);
            if (owner != null)
                WaiterList.SelectedItem = owner;
        }

        /// <summary>
        /// An empty password in the configuration takes an empty entry.
        /// </summary>
        void ValidateBtn_Click(object sender, EventArgs e)
        {
            var waiter = WaiterList.SelectedItem as WaiterViewModel;

            // The comparison is ordinal and case-sensitive, so "Abc" does not match "abc".
            if (waiter != null && (waiter.Password ?? string.Empty) == Password.Text)
            {
                Program.OrderConfiguration.Waiter = waiter;
                // Setting DialogResult closes a form shown with ShowDialog, which then returns OK.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Mot de passe incorrect");
                // Only the password is cleared; the chosen waiter stays selected for the next try.
                Password.Text = string.Empty;
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.WaiterLabel = new TransparentLabel();
            this.WaiterList = new ComboBox();
            this.PasswordLabel = new TransparentLabel();
            this.Password = new TextBox();
            this.ValidateBtn = new PRIVIVANButton();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ValidateBtn);
            this.ContentPanel.Controls.Add(this.Password);
            this.ContentPanel.Controls.Add(this.PasswordLabel);
            this.ContentPanel.Controls.Add(this.WaiterList);
            this.ContentPanel.Controls.Add(this.WaiterLabel);
            this.ContentPanel.Location = new Point(0, 0);
            this.ContentPanel.Size = new Size(238, 270);
            // 
            // WaiterLabel
            // 
            this.WaiterLabel.Location = new Point(3, 5);
            this.WaiterLabel.Name = "WaiterLabel";
            this.WaiterLabel.Size = new Size(232, 20);
            this.WaiterLabel.Text = "Serveur :";
            // 
            // WaiterList
            // 
            this.WaiterList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.WaiterList.Location = new Point(3, 25);
            this.WaiterList.Name = "WaiterList";
            this.WaiterList.Size = new Size(232, 23);
            this.WaiterList.TabIndex = 0;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new Point(3, 60);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new Size(232, 20);
            this.PasswordLabel.Text = "Mot de passe :";
            // 
            // Password
            // 
            this.Password.Location = new Point(3, 80);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new Size(232, 23);
            this.Password.TabIndex = 1;
            // 
            // ValidateBtn
            // 
            this.ValidateBtn.Location = new Point(3, 115);
            this.ValidateBtn.Name = "ValidateBtn";
            this.ValidateBtn.Size = new Size(232, 40);
            this.ValidateBtn.TabIndex = 2;
            this.ValidateBtn.Text = "Valider";
            this.ValidateBtn.Click += new EventHandler(this.ValidateBtn_Click);
            // 
            // StarterForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(238, 270);
            this.Name = "StarterForm";
            this.Text = "Identification";
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
