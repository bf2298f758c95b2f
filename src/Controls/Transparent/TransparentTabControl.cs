/*
 * Paints the tab control's background from its parent's image whenever the parent implements
 * IControlBackground, so the control blends into a gradient or picture behind it. The same image
 * is exposed through BackgroundImage, which lets transparent children nested in the tabs find it
 * in turn. Without such a parent, or when the parent has no image, standard tab control painting
 * is used. Text and parent changes force a repaint.
 */
using System.Windows.Forms;
using System.Drawing;
using Prise_de_commande_PRIVIVAN.Helpers;

namespace Prise_de_commande_PRIVIVAN.Controls.Transparent {
  public class TransparentTabControl : TabControl, IControlBackground {
    /// <summary>
    /// Set to true the first time a background is painted with an IControlBackground parent;
    /// nothing here sets it back to false.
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
        // This DrawImage overload copies the source rectangle returned by
        // TransparentHelper.FillBounds out of the parent's image and draws it at the control's own
        // origin.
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
    /// Returns the parent's image rather than one of its own, so a chain of transparent controls
    /// resolves to the outermost image. It is null when the parent is not an IControlBackground.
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
