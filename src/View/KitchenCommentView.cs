/*
 * Builds a wizard with one step per kitchen comment, sorted by Order. A Multiple comment lists its
 * items as check boxes; any other comment lists them as push-like radio buttons. Every control is
 * bound two-way to its item's Selected flag. Finish closes with OK, while Close clears every
 * Selected flag and returns Cancel. With exactly one comment, a click on any of its radio buttons
 * closes at once with OK; those Click handlers are removed in OnClosed. The constructor only wires
 * the wizard, and the steps are built in OnLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Model;
using Binding = System.Windows.Forms.Binding;

namespace Prise_de_commande_PRIVIVAN.View
{
    public class KitchenCommentView : FormBase
    {
        private WizardControl wizard;
        /// <summary>
        /// The caller reads the results from these same objects, whose Selected flags the bindings
        /// change in place.
        /// </summary>
        public readonly List<KitchenComment> KitchenComments;
        /// <summary>
        /// Non-null only when exactly one comment was passed; its presence both turns on one-click
        /// closing in OnLoad and drives the unhooking in OnClosed.
        /// </summary>
        private List<PRIVIVANRadioButton> ListRadioButtonForOnlyOneKitchenComment;

        public KitchenCommentView(List<KitchenComment> comments)
        {
            InitializeComponent();

            KitchenComments = comments;

            this.wizard = new WizardControl();
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.StepChanging += new StepChangingEventHandler(wizard_StepChanging);
            this.wizard.Finishing += new ClosingEventHandler(wizard_Finishing);
            this.wizard.Closing += new ClosingEventHandler(wizard_Closing);
            // Removes any controls already present, so the wizard alone fills the form.
            this.Controls.Clear();
            this.Controls.Add(wizard);

            // For example, one comment creates the list, while two leave it null and the user must
            // move through the wizard; a single Multiple comment makes only check boxes, so no
            // one-click close happens.
            if (comments.Count == 1)
                ListRadioButtonForOnlyOneKitchenComment = new List<PRIVIVANRadioButton>();
        }

        private void wizard_Closing(object sender, System.EventArgs e)
        {
            // Clearing every Selected flag together with Cancel means the caller finds no choice
            // left over from the bindings.
            DialogResult = DialogResult.Cancel;
            // On boucle sur les commentaires cuisine
            for (int i = 0, j = KitchenComments.Count(); i < j; i++)
            {
                // On boucle sur les items
                for (int k = 0, l = KitchenComments[i].Items.Count(); k < l; k++)
                    KitchenComments[i].Items[k].Selected = false;
            }
            this.Close();
        }

        private void wizard_Finishing(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ClickUniqueKitchenComment(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Null when there was more than one comment.
            if (ListRadioButtonForOnlyOneKitchenComment != null)
            {
                foreach (var radioButton in ListRadioButtonForOnlyOneKitchenComment)
                {
                    radioButton.Click -= ClickUniqueKitchenComment;
                }
                // Dropping the list stops the form from keeping references to the buttons.
                ListRadioButtonForOnlyOneKitchenComment = null;
            }
            base.OnClosed(e);
        }

        void wizard_StepChanging(WizardUserControl PreviousStep, WizardUserControl NextStep)
        {
            // The window title follows the step's Name, which OnLoad sets to the comment's
            // Caption.
            this.Text = NextStep.Name;
        }

        protected override void OnLoad(EventArgs e)
        {
            WizardUserControl uc;
            PRIVIVANCheckBox checkBox;
            PRIVIVANRadioButton radioButton;
            // On boucle sur les commentaires cuisine , triés par  "Order"
            foreach (var comment in KitchenComments.OrderBy(x => x.Order))
            {
                // On ajoute un onglet
                uc = new WizardUserControl();
                uc.AutoScroll = true;
                uc.Dock = DockStyle.Fill;
                // On boucle sur les items, triés par "Order" décroissant
                foreach (var item in comment.Items.OrderByDescending(x => x.Order))
                {
                    if (comment.Multiple)
                    {
                        checkBox = new PRIVIVANCheckBox(true);
                        checkBox.Text = item.Caption;
                        checkBox.Height = 30;
                        checkBox.Dock = DockStyle.Top;
                        checkBox.Data = item;
                        // OnPropertyChanged pushes each tick into item.Selected immediately, so
                        // nothing has to be read back when the form closes.
                        checkBox.DataBindings.Add(new Binding("Checked", item, "Selected", false, DataSourceUpdateMode.OnPropertyChanged));
                        uc.Controls.Add(checkBox);
                    }
                    else
                    {
                        radioButton = new PRIVIVANRadioButton();
                        // Goes through SetButtonStyles, which creates the native handle and adds
                        // the push-like style before the button is placed in the step.
                        radioButton.Appearance = Prise_de_commande_PRIVIVAN.Controls.Form.Appearance.Button;
                        radioButton.Text = item.Caption;
                        radioButton.Height = 30;
                        radioButton.Dock = DockStyle.Top;
                        radioButton.Data = item;
                        radioButton.DataBindings.Add(new Binding("Checked", item, "Selected", false, DataSourceUpdateMode.OnPropertyChanged));
                        uc.Controls.Add(radioButton);
                        // Only in the single-comment case does a click both choose the item and
                        // end the dialog.
                        if (ListRadioButtonForOnlyOneKitchenComment != null)
                        {
                            radioButton.Click += ClickUniqueKitchenComment;
                            ListRadioButtonForOnlyOneKitchenComment.Add(radioButton);
                        }
                    }
                }
                // On affecte le titre à l'onglet
                uc.Name = comment.Caption;
                wizard.AddStep(uc);
            }
            // StepChanging only updates the title on a change of step, so the first title is set
            // here.
            this.Text = wizard.CurrentWizardUserControl.Name;
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, hence the check.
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
            this.SuspendLayout();
            // 
            // KitchenCommentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 270);
            this.MaximizeBox = false;
            this.Name = "KitchenCommentView";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private IContainer components;

        #endregion
    }
}
