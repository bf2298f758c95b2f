namespace Prise_de_commande_PRIVIVAN.View
{
    partial class TicketView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl TicketViews;
        private System.Windows.Forms.TabPage KitchenTabView;
        private System.Windows.Forms.TabPage TicketTabView;
        private System.Windows.Forms.DataGrid DataGridKitchen;
        private System.Windows.Forms.DataGrid TicketDataGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TicketViews = new System.Windows.Forms.TabControl();
            this.KitchenTabView = new System.Windows.Forms.TabPage();
            this.DataGridKitchen = new System.Windows.Forms.DataGrid();
            this.TicketTabView = new System.Windows.Forms.TabPage();
            this.TicketDataGrid = new System.Windows.Forms.DataGrid();
            this.TicketViews.SuspendLayout();
            this.KitchenTabView.SuspendLayout();
            this.TicketTabView.SuspendLayout();
            this.SuspendLayout();
            // 
            // TicketViews
            // 
            this.TicketViews.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TicketViews.Controls.Add(this.KitchenTabView);
            if(null == CodeItem)
                this.TicketViews.Controls.Add(this.TicketTabView);
            this.TicketViews.Location = new System.Drawing.Point(0, 0);
            this.TicketViews.Name = "TicketViews";
            this.TicketViews.SelectedIndex = 0;
            this.TicketViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TicketViews.TabIndex = 0;
            // 
            // KitchenTabView
            // 
            this.KitchenTabView.Controls.Add(this.DataGridKitchen);
            this.KitchenTabView.Location = new System.Drawing.Point(4, 25);
            this.KitchenTabView.Name = "KitchenTabView";
            this.KitchenTabView.Size = new System.Drawing.Size(230, 219);
            this.KitchenTabView.Text = null == CodeItem ? "Vue Cuisine" : "Détail";
            // 
            // DataGridKitchen
            // 
            this.DataGridKitchen.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.DataGridKitchen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridKitchen.Location = new System.Drawing.Point(0, 0);
            this.DataGridKitchen.Name = "DataGridKitchen";
            this.DataGridKitchen.Size = new System.Drawing.Size(230, 219);
            this.DataGridKitchen.TabIndex = 0;
            // 
            // TicketTabView
            // 
            this.TicketTabView.Controls.Add(this.TicketDataGrid);
            this.TicketTabView.Location = new System.Drawing.Point(4, 25);
            this.TicketTabView.Name = "TicketTabView";
            this.TicketTabView.Size = new System.Drawing.Size(230, 219);
            this.TicketTabView.Text = "Vue Ticket";
            // 
            // TicketDataGrid
            // 
            this.TicketDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.TicketDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TicketDataGrid.Location = new System.Drawing.Point(0, 0);
            this.TicketDataGrid.Name = "TicketDataGrid";
            this.TicketDataGrid.Size = new System.Drawing.Size(230, 219);
            this.TicketDataGrid.TabIndex = 0;
            // 
            // TicketView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 270);
            this.ContentPanel.Controls.Add(this.TicketViews);
            this.Name = "TicketView";
            this.Text = "Ticket";
            this.TicketViews.ResumeLayout(false);
            this.KitchenTabView.ResumeLayout(false);
            this.TicketTabView.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
