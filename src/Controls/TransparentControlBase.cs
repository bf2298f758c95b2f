/*
 * Paints a control's background from its parent's image when the parent implements
 * IControlBackground, so that subclasses seem to sit on top of that image. Otherwise it falls back
 * to normal background painting. Changes to Text or to the parent trigger a repaint, so the drawn
 * background stays current.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Prise_de_commande_PRIVIVAN.Helpers;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    public class TransparentControlBase : Control
    {
        protected bool HasBackground;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            IControlBackground bgCtrl = Parent as IControlBackground;
            if (bgCtrl == null)
            {
                base.OnPaintBackground(e);
                return;
            }

            // This flag is set once a suitable parent is seen and is never cleared here.
            // TransparentLabel reads it to skip its own off-screen fill.
            this.HasBackground = true;
            if (bgCtrl.BackgroundImage != null)
            {
                Rectangle bgBounds = TransparentHelper.FillBounds(this, Bounds);
                e.Graphics.DrawImage(bgCtrl.BackgroundImage, 0, 0, bgBounds, GraphicsUnit.Pixel);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.Invalidate();
        }
    }
}
