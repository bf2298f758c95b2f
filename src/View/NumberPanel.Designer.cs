namespace Prise_de_commande_PRIVIVAN.View
{
	partial class NumberPanel
	{
		/// <summary>
		/// Nécessaire pour le concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Indique si le premier clic sur les boutons est effectué.
		/// </summary>
		private bool FirstClick;
        public uint Number { get; private set; }
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.Cutleries = new System.Windows.Forms.TextBox();
			this.SevenBtn = new System.Windows.Forms.Button();
			this.ValidateBtn = new System.Windows.Forms.Button();
			this.NineBtn = new System.Windows.Forms.Button();
			this.EightBtn = new System.Windows.Forms.Button();
			this.EraseBtn = new System.Windows.Forms.Button();
			this.FourBtn = new System.Windows.Forms.Button();
			this.OneBtn = new System.Windows.Forms.Button();
			this.FiveBtn = new System.Windows.Forms.Button();
			this.TwoBtn = new System.Windows.Forms.Button();
			this.SixBtn = new System.Windows.Forms.Button();
			this.ThreeBtn = new System.Windows.Forms.Button();
			this.ZeroBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// NavigationPanel
			// 
			this.NavigationPanel.Size = new System.Drawing.Size( 638, 27 );
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size( 638, 428 );
			// 
			// Cutleries
			// 
			this.Cutleries.Location = new System.Drawing.Point( 3, 3 );
			this.Cutleries.Name = "Cutleries";
			this.Cutleries.Size = new System.Drawing.Size(232, 23);
			this.Cutleries.TabIndex = 0;
			// 
			// SevenBtn
			// 
			this.SevenBtn.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.SevenBtn.Location = new System.Drawing.Point(3, 32);
			this.SevenBtn.Name = "SevenBtn";
			this.SevenBtn.Size = new System.Drawing.Size( 75, 40 );
			this.SevenBtn.TabIndex = 5;
			this.SevenBtn.Text = "7";
			this.SevenBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// ValidateBtn
			// 
			this.ValidateBtn.Location = new System.Drawing.Point(3, 216 );
			this.ValidateBtn.Name = "ValidateBtn";
			this.ValidateBtn.Size = new System.Drawing.Size(232, 40);
			this.ValidateBtn.TabIndex = 9;
			this.ValidateBtn.Text = "Valider";
			this.ValidateBtn.Click += new System.EventHandler(this.ValidateBtn_Click);
			// 
			// NineBtn
			// 
			this.NineBtn.Location = new System.Drawing.Point(160, 32);
			this.NineBtn.Name = "NineBtn";
			this.NineBtn.Size = new System.Drawing.Size( 75, 40 );
			this.NineBtn.TabIndex = 10;
			this.NineBtn.Text = "9";
			this.NineBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// EightBtn
			// 
			this.EightBtn.Location = new System.Drawing.Point(82, 32);
			this.EightBtn.Name = "EightBtn";
			this.EightBtn.Size = new System.Drawing.Size( 75, 40 );
			this.EightBtn.TabIndex = 11;
			this.EightBtn.Text = "8";
			this.EightBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// EraseBtn
			// 
			this.EraseBtn.Location = new System.Drawing.Point(84, 170 );
			this.EraseBtn.Name = "EraseBtn";
			this.EraseBtn.Size = new System.Drawing.Size(151, 40);
			this.EraseBtn.TabIndex = 14;
			this.EraseBtn.Text = "Effacer";
			this.EraseBtn.Click += new System.EventHandler(this.EraseBtn_Click);
			// 
			// FourBtn
			// 
			this.FourBtn.Location = new System.Drawing.Point(3, 78);
			this.FourBtn.Name = "FourBtn";
			this.FourBtn.Size = new System.Drawing.Size( 75, 40 );
			this.FourBtn.TabIndex = 15;
			this.FourBtn.Text = "4";
			this.FourBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// OneBtn
			// 
			this.OneBtn.Location = new System.Drawing.Point(3, 124);
			this.OneBtn.Name = "OneBtn";
			this.OneBtn.Size = new System.Drawing.Size( 75, 40 );
			this.OneBtn.TabIndex = 16;
			this.OneBtn.Text = "1";
			this.OneBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// FiveBtn
			// 
			this.FiveBtn.Location = new System.Drawing.Point(82, 78);
			this.FiveBtn.Name = "FiveBtn";
			this.FiveBtn.Size = new System.Drawing.Size( 75, 40 );
			this.FiveBtn.TabIndex = 17;
			this.FiveBtn.Text = "5";
			this.FiveBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// TwoBtn
			// 
			this.TwoBtn.Location = new System.Drawing.Point(82, 124);
			this.TwoBtn.Name = "TwoBtn";
			this.TwoBtn.Size = new System.Drawing.Size( 75, 40 );
			this.TwoBtn.TabIndex = 18;
			this.TwoBtn.Text = "2";
			this.TwoBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// SixBtn
			// 
			this.SixBtn.Location = new System.Drawing.Point(160, 78);
			this.SixBtn.Name = "SixBtn";
			this.SixBtn.Size = new System.Drawing.Size( 75, 40 );
			this.SixBtn.TabIndex = 19;
			this.SixBtn.Text = "6";
			this.SixBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// ThreeBtn
			// 
			this.ThreeBtn.Location = new System.Drawing.Point(160, 124);
			this.ThreeBtn.Name = "ThreeBtn";
			this.ThreeBtn.Size = new System.Drawing.Size( 75, 40 );
			this.ThreeBtn.TabIndex = 20;
			this.ThreeBtn.Text = "3";
			this.ThreeBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// ZeroBtn
			// 
			this.ZeroBtn.Location = new System.Drawing.Point(3, 170 );
			this.ZeroBtn.Name = "ZeroBtn";
			this.ZeroBtn.Size = new System.Drawing.Size( 75, 40 );
			this.ZeroBtn.TabIndex = 21;
			this.ZeroBtn.Text = "0";
			this.ZeroBtn.Click += new System.EventHandler(this.NumberBtn_Click);
			// 
			// NumberPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size( 638, 455 );
            this.ContentPanel.Controls.Add(this.ZeroBtn);
            this.ContentPanel.Controls.Add(this.ThreeBtn);
            this.ContentPanel.Controls.Add(this.SixBtn);
            this.ContentPanel.Controls.Add(this.TwoBtn);
			this.ContentPanel.Controls.Add(this.FiveBtn);
			this.ContentPanel.Controls.Add(this.OneBtn);
			this.ContentPanel.Controls.Add(this.FourBtn);
			this.ContentPanel.Controls.Add(this.EraseBtn);
			this.ContentPanel.Controls.Add(this.EightBtn);
			this.ContentPanel.Controls.Add(this.NineBtn);
			this.ContentPanel.Controls.Add(this.ValidateBtn);
			this.ContentPanel.Controls.Add(this.SevenBtn);
			this.ContentPanel.Controls.Add(this.Cutleries);
			this.Name = "NumberPanel";
			this.ContentPanel.Controls.SetChildIndex( this.Cutleries, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.SevenBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.ValidateBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.NineBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.EightBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.EraseBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.FourBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.OneBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.FiveBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.TwoBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.SixBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.ThreeBtn, 0 );
			this.ContentPanel.Controls.SetChildIndex( this.ZeroBtn, 0 );
			this.Controls.SetChildIndex( this.NavigationPanel, 0 );
			this.Controls.SetChildIndex( this.ContentPanel, 0 );
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.TextBox Cutleries;
		private System.Windows.Forms.Button SevenBtn;
		private System.Windows.Forms.Button ValidateBtn;
		private System.Windows.Forms.Button NineBtn;
		private System.Windows.Forms.Button EightBtn;
		private System.Windows.Forms.Button EraseBtn;
		private System.Windows.Forms.Button FourBtn;
		private System.Windows.Forms.Button OneBtn;
		private System.Windows.Forms.Button FiveBtn;
		private System.Windows.Forms.Button TwoBtn;
		private System.Windows.Forms.Button SixBtn;
		private System.Windows.Forms.Button ThreeBtn;
		private System.Windows.Forms.Button ZeroBtn;

	}
}
