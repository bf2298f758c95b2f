/*
 * A yes/no dialog: OK sets DialogResult to Yes and Cancel sets it to No. On any close, if the
 * check box is ticked, the file at Program.DemoFile is deleted. Layout and texts come from the
 * form's resources. The control box is hidden, so the title bar offers no close button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Controls;
using System.Drawing;
using Binding = System.Windows.Forms.Binding;

namespace Prise_de_commande_PRIVIVAN.View
{
    public class DemoDialogView : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private Panel panel1;
        private Button CancelBtn;
        private Button OkBtn;
        private Panel panel2;
        private Label label1;
        private CheckBox checkBox;

        public DemoDialogView()
        {
            InitializeComponent();
            // Fixed position near the top-left corner rather than a computed one.
            this.Location = new Point(20,20);
            OkBtn.Click += OkBtn_Click;
            CancelBtn.Click += CancelBtn_Click;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Runs whatever the answer was, Yes or No, so the tick alone decides the deletion.
            if(checkBox.Checked)
            {
                try
                {
                    // Any exception is swallowed, so a missing file or a failed delete never
                    // blocks closing.
                    File.Delete(Program.DemoFile);
                }
                catch (Exception)
                { }
            }
            base.OnClosing(e);
        }

        void CancelBtn_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it, which in
            // turn runs OnClosing.
            this.DialogResult = DialogResult.No;
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components can be null here, because the designer code never creates it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DemoDialogView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.checkBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox
            // 
            resources.ApplyResources(this.checkBox, "checkBox");
            this.checkBox.Name = "checkBox";
            // 
            // DemoDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DemoDialogView";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
