/*
 * Lays out generated buttons, either as a grid or as a single column, inside a scrolling content
 * panel. On load it picks the target control collection and runs OnCreateControls. That method
 * resets the layout cursor, clears the container, calls the subclass's CreateControls, then
 * resumes layout and repaints. Buttons made through CreateButton take consecutive slots, so they
 * appear in creation order.
 */
using System.Windows.Forms;
using System.Drawing;
using Prise_de_commande_PRIVIVAN.Controls;

namespace Prise_de_commande_PRIVIVAN.View
{
    public abstract class SelectFormBase : FormBase
    {
        #region Attributs privé
        public bool DisplayGrid {get; set;}
        protected int X {get; set;}
        protected int StartX { get; set; }
        protected int Y { get; set; }
        protected int StartY { get; set; }
        protected int ButtonIndex { get; set; }
        protected int ItemCount { get; set; }
        protected Control.ControlCollection Container { get; set; }
        /// <summary>
        /// These are the grid sizes. When DisplayGrid is false, OnBeginCreationControls overwrites
        /// the height and width.
        /// </summary>
        protected int ButtonHeight = 65;
        protected int ButtonWidth = 65;
        protected int SpaceWidth = 4;
        protected int SpaceHeight = 4;
        #endregion
        #region Constructeur
        public SelectFormBase():base()
        {
            InitializeComponent();

            this.ContentPanel.AutoScroll = true;
        }
        #endregion

        #region Autres méthodes

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Each row starts at SpaceHeight on the X axis, which matches the wrap in
            // CalcButtonPosition. StartY is not set here and stays 0 unless a subclass sets it.
            StartX = SpaceHeight;
            // A subclass may set Container before loading to put the buttons elsewhere; otherwise
            // the content panel's controls are used, so the form keeps its panels.
            if (Container == null)
                Container = ContentPanel.Controls;
            OnCreateControls();
        }

        protected abstract void CreateControls();

        protected virtual void OnCreateControls()
        {
            this.OnBeginCreationControls();
            this.CreateControls();
            this.OnEndCreationControls();
        }

        protected virtual void OnBeginCreationControls()
        {
            if (!this.DisplayGrid)
            {
                this.ButtonHeight = 35;
                // In list mode there is one wide button per row, and ItemCount must be set before
                // loading for this check to matter. Example: 10 items × (35 + 4) = 390; on a form
                // 300 high that exceeds the height, so the width is Size.Width − 30, otherwise it
                // is Size.Width − 8.
                this.ButtonWidth = this.ItemCount * (this.ButtonHeight + this.SpaceHeight) > this.Size.Height
                                        ? this.Size.Width - 30
                                        : this.Size.Width - this.SpaceWidth * 2;
            }
            this.X = this.StartX;
            this.Y = this.StartY;
            this.ButtonIndex = 0;
            this.SuspendLayout();
            this.Container.Clear();
        }

        protected virtual void OnEndCreationControls()
        {
            this.ResumeLayout();
            this.Refresh();
        }

        protected virtual System.Drawing.Point CalcButtonPosition()
        {
            System.Int32 i = ButtonIndex;
            System.Drawing.Point p = new Point(this.X, this.Y);
            this.X += this.ButtonWidth + this.SpaceWidth;
            // Integer division happens before Floor. Example: width 238, button 65, spacing 4
            // gives 238 / 69 = 3 columns. Buttons 0 and 1 only advance X; at button 2, ++i equals
            // 3, so X returns to 4 and Y grows by 69. If not even one column fits, the count is 0,
            // i % 0 gives NaN and rows never wrap.
            System.Double columnMaxCount = System.Math.Floor((double)(this.Size.Width / (this.ButtonWidth + this.SpaceWidth)));
            if ((++i % columnMaxCount) == 0)
            {
                this.X = this.SpaceHeight;
                this.Y += this.ButtonHeight + this.SpaceHeight;
            }
            ButtonIndex++;
            return p;
        }

        /// <summary>
        /// The button comes back sized and positioned but not yet added, so the caller must add it
        /// to Container. Each call takes one layout slot. Content must not be null, because
        /// non-image content is turned into text with ToString.
        /// </summary>
        protected virtual Control CreateButton(object content, bool pushMode, bool bDisplayText)
        {
            Control button = null;
            Image img = content as Image;
            if (img != null)
            {
                button = new ImageButton(bDisplayText);
                IEBPButton ebt = button as IEBPButton;
                if (ebt != null)
                    ebt.Image = content as Image;
            }
            else
            {
                if (pushMode)
                    button = new PRIVIVANCheckBox { Appearance = Prise_de_commande_PRIVIVAN.Controls.Form.Appearance.Button };
                else
                    button = new PRIVIVANButton();
                button.Text = content.ToString();
            }
            
            button.Size = new System.Drawing.Size(this.ButtonWidth, this.ButtonHeight);
            button.Location = this.CalcButtonPosition();
            return button;
        }

        #endregion


        #region Composants du concepteur
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // NavigationPanel
            //
            this.NavigationPanel.Size = new System.Drawing.Size(0, 27);
            //
            // ContentPanel
            //
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(238, 270);
            //
            // SelectFormBase
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(238, 270);
            this.Name = "SelectFormBase";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
