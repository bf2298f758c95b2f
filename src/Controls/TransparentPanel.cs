/*
 * Paints the part of the parent's background image that lies behind this panel, when the parent
 * implements IControlBackground, and paints as a plain Panel otherwise. OnPaintBackground does
 * this and sets HasBackground, which stops OnPaint from refilling the off-screen bitmap. Changes
 * to the text or the parent force a repaint.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using Prise_de_commande_PRIVIVAN.Helpers;

namespace Prise_de_commande_PRIVIVAN.Controls
{
	public class TransparentPanel : Panel , IControlBackground
	{
		/// <summary>
		/// Set the first time a parent implementing IControlBackground is found, and never reset.
		/// </summary>
		protected bool HasBackground = false;

		Bitmap off_screen = null;

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!HasBackground)
			{
				if (off_screen == null)
					off_screen = new Bitmap(ClientSize.Width, ClientSize.Height);

				using (var g = Graphics.FromImage(off_screen))
				{
					using (SolidBrush b = new SolidBrush(Parent.BackColor))
					{
						g.Clear(BackColor);
						g.FillRectangle(b, ClientRectangle);
					}
				}
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && off_screen != null)
				off_screen.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			IControlBackground parent = Parent as IControlBackground;

			if (parent == null)
			{
				base.OnPaintBackground(e);
				return;
			}

			HasBackground = true;

			// The image is drawn at the panel's origin, using the part of it that
			// TransparentHelper.FillBounds picks for this panel's Bounds.
			if (parent.BackgroundImage != null)
				e.Graphics.DrawImage(parent.BackgroundImage, 0, 0, TransparentHelper.FillBounds(this, Bounds), GraphicsUnit.Pixel);
			else
				base.OnPaintBackground(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			Invalidate();
		}

		/// <summary>
		/// Hides Panel.BackgroundImage and hands on the parent's image, so a panel nested in
		/// another panel can reach it.
		/// </summary>
		public Image BackgroundImage
		{
			get
			{
				if (Parent is IControlBackground)
					return (Parent as IControlBackground).BackgroundImage;
				else
					return null;
			}
		}
	}
}
