namespace Prise_de_commande_PRIVIVAN.View
{
    partial class OptionsView
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			this.DisplayItemsInGrid = new System.Windows.Forms.CheckBox();
			this.DisplayFamiliesInGrid = new System.Windows.Forms.CheckBox();
			this.DisplayTableInGrid = new System.Windows.Forms.CheckBox();
			this.PanelGrid = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.PanelButton = new System.Windows.Forms.Panel();
			this.PanelCancel = new System.Windows.Forms.Panel();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.PanelOK = new System.Windows.Forms.Panel();
			this.OkBtn = new System.Windows.Forms.Button();
			this.PanelText = new System.Windows.Forms.Panel();
			this.DefaultServiceArea = new System.Windows.Forms.TextBox();
			this.ServiceArea = new System.Windows.Forms.Label();
			this.CodeServer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ShareName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ServerName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.DisplayImages = new System.Windows.Forms.CheckBox();
			this.DisplayMessKitchen = new System.Windows.Forms.CheckBox();
			this.PanelGrid.SuspendLayout();
			this.PanelButton.SuspendLayout();
			this.PanelCancel.SuspendLayout();
			this.PanelOK.SuspendLayout();
			this.PanelText.SuspendLayout();
			this.SuspendLayout();
			// 
			// NavigationPanel
			// 
			this.NavigationPanel.Size = new System.Drawing.Size(0, 27);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 234);
			this.ContentPanel.Size = new System.Drawing.Size(638, 201);
			// 
			// DisplayItemsInGrid
			// 
			this.DisplayItemsInGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DisplayItemsInGrid.Location = new System.Drawing.Point(0, 62);
			this.DisplayItemsInGrid.Name = "DisplayItemsInGrid";
			this.DisplayItemsInGrid.Size = new System.Drawing.Size(638, 20);
			this.DisplayItemsInGrid.TabIndex = 2;
			this.DisplayItemsInGrid.Text = "Des Articles";
			// 
			// DisplayFamiliesInGrid
			// 
			this.DisplayFamiliesInGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DisplayFamiliesInGrid.Location = new System.Drawing.Point(0, 42);
			this.DisplayFamiliesInGrid.Name = "DisplayFamiliesInGrid";
			this.DisplayFamiliesInGrid.Size = new System.Drawing.Size(638, 20);
			this.DisplayFamiliesInGrid.TabIndex = 1;
			this.DisplayFamiliesInGrid.Text = "Des Familles d\'articles";
			// 
			// DisplayTableInGrid
			// 
			this.DisplayTableInGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DisplayTableInGrid.Location = new System.Drawing.Point(0, 22);
			this.DisplayTableInGrid.Name = "DisplayTableInGrid";
			this.DisplayTableInGrid.Size = new System.Drawing.Size(638, 20);
			this.DisplayTableInGrid.TabIndex = 0;
			this.DisplayTableInGrid.Text = "Des Tables";
			// 
			// PanelGrid
			// 
			this.PanelGrid.BackColor = System.Drawing.SystemColors.ControlLight;
			this.PanelGrid.Controls.Add(this.DisplayTableInGrid);
			this.PanelGrid.Controls.Add(this.DisplayFamiliesInGrid);
			this.PanelGrid.Controls.Add(this.DisplayItemsInGrid);
			this.PanelGrid.Controls.Add(this.label1);
			this.PanelGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelGrid.Location = new System.Drawing.Point(0, 0);
			this.PanelGrid.Name = "PanelGrid";
			this.PanelGrid.Size = new System.Drawing.Size(638, 82);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(638, 20);
			this.label1.Text = "Affichage en lignes";
			// 
			// PanelButton
			// 
			this.PanelButton.Controls.Add(this.PanelCancel);
			this.PanelButton.Controls.Add(this.PanelOK);
			this.PanelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PanelButton.Location = new System.Drawing.Point(0, 435);
			this.PanelButton.Name = "PanelButton";
			this.PanelButton.Size = new System.Drawing.Size(638, 20);
			// 
			// PanelCancel
			// 
			this.PanelCancel.Controls.Add(this.CancelBtn);
			this.PanelCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.PanelCancel.Location = new System.Drawing.Point(438, 0);
			this.PanelCancel.Name = "PanelCancel";
			this.PanelCancel.Size = new System.Drawing.Size(100, 20);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CancelBtn.Location = new System.Drawing.Point(0, 0);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(100, 20);
			this.CancelBtn.TabIndex = 0;
			this.CancelBtn.Text = "Annuler";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// PanelOK
			// 
			this.PanelOK.Controls.Add(this.OkBtn);
			this.PanelOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.PanelOK.Location = new System.Drawing.Point(538, 0);
			this.PanelOK.Name = "PanelOK";
			this.PanelOK.Size = new System.Drawing.Size(100, 20);
			// 
			// OkBtn
			// 
			this.OkBtn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OkBtn.Location = new System.Drawing.Point(0, 0);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(100, 20);
			this.OkBtn.TabIndex = 0;
			this.OkBtn.Text = "Ok";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// PanelText
			// 
			this.PanelText.Controls.Add(this.DefaultServiceArea);
			this.PanelText.Controls.Add(this.ServiceArea);
			this.PanelText.Controls.Add(this.CodeServer);
			this.PanelText.Controls.Add(this.label4);
			this.PanelText.Controls.Add(this.ShareName);
			this.PanelText.Controls.Add(this.label3);
			this.PanelText.Controls.Add(this.ServerName);
			this.PanelText.Controls.Add(this.label2);
			this.PanelText.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelText.Location = new System.Drawing.Point(0, 82);
			this.PanelText.Name = "PanelText";
			this.PanelText.Size = new System.Drawing.Size(638, 172);
			// 
			// DefaultServiceArea
			// 
			this.DefaultServiceArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.DefaultServiceArea.Location = new System.Drawing.Point(0, 214);
			this.DefaultServiceArea.Name = "ServiceArea";
			this.DefaultServiceArea.Size = new System.Drawing.Size(638, 20);
			this.DefaultServiceArea.TabIndex = 5;
			// 
			// ServiceArea
			// 
			this.ServiceArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.ServiceArea.Location = new System.Drawing.Point(0, 214);
			this.ServiceArea.Name = "ServiceAreaLabel";
			this.ServiceArea.Size = new System.Drawing.Size(638, 20);
			this.ServiceArea.Text = "Zone de service par défaut";
			// 
			// CodeServer
			// 
			this.CodeServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.CodeServer.Location = new System.Drawing.Point(0, 106);
			this.CodeServer.Name = "CodeServer";
			this.CodeServer.Size = new System.Drawing.Size(638, 23);
			this.CodeServer.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(0, 86);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(638, 20);
			this.label4.Text = "Code serveur par défaut";
			// 
			// ShareName
			// 
			this.ShareName.Dock = System.Windows.Forms.DockStyle.Top;
			this.ShareName.Location = new System.Drawing.Point(0, 63);
			this.ShareName.Name = "ShareName";
			this.ShareName.Size = new System.Drawing.Size(638, 23);
			this.ShareName.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(0, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(638, 20);
			this.label3.Text = "Nom du partage réseau";
			// 
			// ServerName
			// 
			this.ServerName.Dock = System.Windows.Forms.DockStyle.Top;
			this.ServerName.Location = new System.Drawing.Point(0, 20);
			this.ServerName.Name = "ServerName";
			this.ServerName.Size = new System.Drawing.Size(638, 23);
			this.ServerName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(638, 20);
			this.label2.Text = "Nom de la machine serveur";
			// 
			// DisplayImages
			// 
			this.DisplayImages.Dock = System.Windows.Forms.DockStyle.Top;
			this.DisplayImages.Location = new System.Drawing.Point(0, 214);
			this.DisplayImages.Name = "DisplayImages";
			this.DisplayImages.Size = new System.Drawing.Size(638, 20);
			this.DisplayImages.TabIndex = 3;
			this.DisplayImages.Text = "Afficher les images";
			// 
			// DisplayMessKitchen
			// 
			this.DisplayMessKitchen.Dock = System.Windows.Forms.DockStyle.Top;
			this.DisplayMessKitchen.Location = new System.Drawing.Point(0, 214);
			this.DisplayMessKitchen.Name = "DisplayMessKitchen";
			this.DisplayMessKitchen.Size = new System.Drawing.Size(638, 20);
			this.DisplayMessKitchen.TabIndex = 4;
			this.DisplayMessKitchen.Text = "Confirmation pour envoie suite";
			// 
			// OptionsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.DisplayImages);
			this.Controls.Add(this.DisplayMessKitchen);
			this.Controls.Add(this.PanelText);
			this.Controls.Add(this.PanelButton);
			this.Controls.Add(this.PanelGrid);
			this.Name = "OptionsView";
			this.Text = "Configuration du logiciel";
			this.Controls.SetChildIndex(this.PanelGrid, 0);
			this.Controls.SetChildIndex(this.PanelButton, 0);
			this.Controls.SetChildIndex(this.PanelText, 0);
			this.Controls.SetChildIndex(this.DisplayImages, 0);
			this.Controls.SetChildIndex(this.DisplayMessKitchen, 0);
			this.Controls.SetChildIndex(this.NavigationPanel, 0);
			this.Controls.SetChildIndex(this.ContentPanel, 0);
			this.PanelGrid.ResumeLayout(false);
			this.PanelButton.ResumeLayout(false);
			this.PanelCancel.ResumeLayout(false);
			this.PanelOK.ResumeLayout(false);
			this.PanelText.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox DisplayItemsInGrid;
        private System.Windows.Forms.CheckBox DisplayFamiliesInGrid;
        private System.Windows.Forms.CheckBox DisplayTableInGrid;
        private System.Windows.Forms.Panel PanelGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel PanelButton;
        private System.Windows.Forms.Panel PanelCancel;
        private System.Windows.Forms.Panel PanelOK;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Panel PanelText;
        private System.Windows.Forms.TextBox CodeServer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ShareName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ServerName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox DisplayImages;
        private System.Windows.Forms.CheckBox DisplayMessKitchen;
        private System.Windows.Forms.TextBox DefaultServiceArea;
        private System.Windows.Forms.Label ServiceArea;
    }
}
