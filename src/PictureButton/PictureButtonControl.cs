/*
 * A user control that acts as a button, with a picture above a caption label. Pressing shows an
 * optional alternate image, and releasing puts the earlier image back. Presses, releases and
 * clicks on the inner picture box are raised again as this control's own events, so the swap
 * handlers and outside subscribers both receive them. The picture resizes with the control and
 * leaves room for the label. Each property setter writes straight to a child control and then
 * repaints.
 */
using System;
using System.Windows.Forms;

namespace PictureButton
{
    /// <summary>
    ///  PictureButtonControl Description.
    /// </summary>    
    public partial class PictureButtonControl : UserControl
    {
        /// <summary>
        /// Image shown while pressed. When it is null, no swap happens.
        /// </summary>
        private System.Drawing.Image _ButtonImageClick;
        /// <summary>
        /// Holds the normal image only between a press and its release. MouseUp uses a non-null
        /// value here as its signal to restore.
        /// </summary>
        private System.Drawing.Image _ButtonImage;

        public PictureButtonControl()
        {
            InitializeComponent();
        }

        #region Public Properties

        /// <summary>
        /// Reads and writes the picture box directly, with no backing field, so during a press the
        /// getter returns the press image.
        /// </summary>
        public System.Drawing.Image ButtonImage
        {
            get
            {
                return this.pictureBox1.Image;
            }
            set
            {
                this.pictureBox1.Image = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Only stored here; it is shown on the next press.
        /// </summary>
        public System.Drawing.Image ButtonImageClick
        {
            get
            {
                return this._ButtonImageClick;
            }
            set
            {
                this._ButtonImageClick = value;
                this.Refresh();
            }
        }

        public System.Windows.Forms.PictureBoxSizeMode SizeMode
        {
            get
            {
                return pictureBox1.SizeMode;
            }
            set
            {
                this.pictureBox1.SizeMode = value;
                this.Refresh();
            }
        }

        public string LabelText
        {
            get
            {
                return this.label1.Text;
            }
            set
            {
                this.label1.Text = value;
                this.Refresh();
            }
        }

        public System.Drawing.Font LabelFont
        {
            get
            {
                return this.label1.Font;
            }
            set
            {
                this.label1.Font = value;
                this.Refresh();
            }
        }

        public System.Drawing.Color LabelForeColor
        {
            get
            {
                return this.label1.ForeColor;
            }
            set
            {
                this.label1.ForeColor = value;
                this.Refresh();
            }
        }

        #endregion

        /// <summary>
        /// The 6 leaves a 3-pixel margin on each side. At the default size of 86 x 100 with a
        /// 24-pixel label, the picture gets 80 x 70, which is the designer's starting size. The
        /// label is anchored to the bottom, so it moves with the control.
        /// </summary>
        private void PictureButtonControl_Resize(object sender, EventArgs e)
        {
            this.pictureBox1.Width = this.Width - 6;
            this.pictureBox1.Height = this.Height - (this.label1.Height + 6);
        }

        /// <summary>
        /// Saves the current image before swapping so that MouseUp can restore it.
        /// </summary>
        private void PictureButtonControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._ButtonImageClick != null)
            {
                this._ButtonImage = pictureBox1.Image;
                this.pictureBox1.Image = _ButtonImageClick;
                this.Refresh();
            }
        }

        /// <summary>
        /// Restores the image saved on press, once. Nothing happens if no press image was shown.
        /// </summary>
        private void PictureButtonControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (this._ButtonImage != null)
            {
                this.pictureBox1.Image = _ButtonImage;
                this._ButtonImage = null;
                this.Refresh();
            }
        }

        /// <summary>
        /// Forwarded so that presses on the picture also run this control's own image-swap handlers
        /// and reach the control's subscribers, at the point in this control's coordinates.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Adds the picture's offset. With the picture at its default location (3, 3), a press
            // at (10, 5) inside it is raised at (13, 8).
            this.OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + pictureBox1.Left, e.Y + pictureBox1.Top, e.Delta));
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Uses the same offset, which also lets the release reach the restore handler.
            this.OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + pictureBox1.Left, e.Y + pictureBox1.Top, e.Delta));
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Passed on unchanged, because EventArgs carries no position to shift.
            this.OnClick(e);
        }

    }
}
