using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Prise_de_commande_PRIVIVAN.Controls
{
    /// <summary>
    /// Base page for a wizard: pages override the DoBefore hooks and Reset, and set the Allow
    /// flags, whose changes are raised as events.
    /// </summary>
    public class WizardUserControl : System.Windows.Forms.UserControl
    {
        #region Propriétés publiques
        /// <summary>
        /// The captions are plain fields; changing one raises no event.
        /// </summary>
        public string CustomBackCaption
        {
            get { return this.customBackCaption; }
            set
            {
                this.customBackCaption = value;
            }
        }

        public string CustomCloseCaption
        {
            get { return this.customCloseCaption; }
            set
            {
                this.customCloseCaption = value;
            }
        }

        public string CustomNextCaption
        {
            get { return this.customNextCaption; }
            set
            {
                this.customNextCaption = value;
            }
        }

        public string CustomFinishCaption
        {
            get { return this.customFinishCaption; }
            set
            {
                this.customFinishCaption = value;
            }
        }



        /// <summary>
        /// Indique si le bouton Précédent de l'Assistant est actif
        /// </summary>
        public bool AllowBack
        {
            get
            {
                return this.allowBack;
            }
            set
            {
                // The event is raised only on an actual change, so setting the same value again
                // notifies nobody.
                if (this.allowBack != value)
                {
                    this.allowBack = value;
                    if (this.AllowBackChanged != null)
                        this.AllowBackChanged(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Indique si le bouton Suivant de l'Assistant est actif
        /// </summary>
        public bool AllowNext
        {
            get
            {
                return this.allowNext;
            }
            set
            {
                // Same rule as AllowBack: no event unless the value changes.
                if (this.allowNext != value)
                {
                    this.allowNext = value;
                    if (this.AllowNextChanged != null)
                        this.AllowNextChanged(this, new System.EventArgs());
                }
            }
        }
        /// <summary>
        /// Indique si le passage au prochain écran de l'Assistant est réalisé 
        /// automatiquement
        /// </summary>
        public bool AutoNext
        {
            get { return this.autoNext; }
            set 
            { 
                this.autoNext = value;
                // Writes the field directly, so turning AutoNext on disables Next without raising
                // AllowNextChanged. Turning it off leaves AllowNext false.
                if (this.autoNext)
                    this.allowNext = false;
            }
        }

        /// <summary>
        /// Indique si l'écran représente la dernire page de l'assistant
        /// </summary>
        public bool IsFinish
        {
            get { return this.isFinish; }
            set { this.isFinish = value; }
        }

        public event StateChangedEventHandler AllowBackChanged;
        public event StateChangedEventHandler AllowNextChanged;
        private string customBackCaption = "Précédent";
        private string customCloseCaption = "Fermer";
        private string customNextCaption = "Suivant";
        private string customFinishCaption = "Terminer";
        private bool allowBack = true;
        /// <summary>
        /// Pages start with Back and Next enabled, AutoNext off and IsFinish false.
        /// </summary>
        private bool allowNext = true;
        private bool autoNext = false;
        private bool isFinish = false;
        private System.ComponentModel.IContainer components;

        public System.Windows.Forms.Panel UserButtons;
        #endregion

        /// <summary>
        /// À exécuter avant l'affichage d'un contrôle de l'Assistant
        /// </summary>
        public virtual void DoBeforeShow()
        { }

        /// <summary>
        /// À exécuter avant le changement de page vers la page précédente de l'Assistant
        /// </summary>
        /// <returns>Renvoi true si le changement de page est autorisé</returns>
        public virtual bool DoBeforeBack()
        {
            return true;
        }

        /// <summary>
        /// À exécuter avant le changement de page vers la page suivante de l'Assistant
        /// </summary>
        /// <returns>Renvoi true si le changement de page est autorisé</returns>
        public virtual bool DoBeforeNext()
        {
            return true;
        }

        /// <summary>
        /// Réinitialise les données et les propriétés du WizardControl 
        /// </summary>
        public virtual void Reset()
        {
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.UserButtons = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // UserButtons
            // 
            this.UserButtons.BackColor = Color.FromArgb(192, 192, 255);
            this.UserButtons.Location = new System.Drawing.Point(51, 300);
            this.UserButtons.Name = "UserButtons";
            this.UserButtons.Size = new System.Drawing.Size(200, 52);
            this.UserButtons.Visible = false;
            // 
            // WizardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.UserButtons);
            this.Name = "WizardUserControl";
            this.Size = new System.Drawing.Size(480, 536);
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Initialise une nouvelle instance de la classe WizardUserControl
        /// </summary>
        public WizardUserControl()
        {
            // UserButtons is created hidden; it is a public field, so something must set Visible
            // to show it.
            this.InitializeComponent();
        }

        #endregion
    }
}
