/*
 * Does the same job as the transparent tab control, but for a single tab page. When the parent
 * implements IControlBackground and has an image, the page draws the matching part of that image
 * as its background. Otherwise it falls back to normal painting. BackgroundImage passes the
 * parent's image on to the page's own children, and text or parent changes trigger a repaint.
 */
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Helpers;
using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Controls.Transparent {
  public class TransparentTabPage : TabPage,IControlBackground {
    /// <summary>
    /// Becomes true once the page paints with an IControlBackground parent; it is never reset here.
    /// </summary>
    protected bool HasBackground = false;

    protected override void OnPaintBackground(PaintEventArgs e) {
      IControlBackground parent = (Parent as IControlBackground);

      if (parent == null) {
        base.OnPaintBackground(e);
        return;
      }

      HasBackground = true;

      if (parent.BackgroundImage != null) {
        // The slice of the parent's image chosen by TransparentHelper.FillBounds is drawn at the
        // page's top-left corner.
        e.Graphics.DrawImage(parent.BackgroundImage, 0, 0,
          TransparentHelper.FillBounds(this, Bounds), GraphicsUnit.Pixel);
      }
      else {
        base.OnPaintBackground(e);
      }
    }

    protected override void OnTextChanged(System.EventArgs e) {
      base.OnTextChanged(e);
      Invalidate();
    }

    protected override void OnParentChanged(System.EventArgs e) {
      base.OnParentChanged(e);
      Invalidate();
    }

    #region IControlBackground Impémentation

    #region Properties

    /// <summary>
    /// Forwards the parent's image, so controls on this page reach the same background; null
    /// without an IControlBackground parent.
    /// </summary>
    public Image BackgroundImage {
      get {
        IControlBackground parent = (Parent as IControlBackground);

        if (parent != null) {
          return parent.BackgroundImage;
        }
        else {
          return null;
        }
      }
    }

    #endregion

    #endregion
  }
}
