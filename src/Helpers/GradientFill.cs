using System;
using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
  /// <summary>
  /// This class is used to Draw a gradient area using GDI32
  /// It calls functions of the Win32 API 
  /// </summary>
  public sealed class GradientFill
  {
    public enum FillDirection
    {
      /// <summary>
      /// These values are passed as the GDI gradient mode: 0 is a horizontal rectangle fill and 1
      /// is a vertical one.
      /// </summary>
      LeftToRight = 0,
      TopToBottom = 1
    }
    public static bool Fill(Graphics gr, Rectangle rc, Color startColor, Color endColor,
      FillDirection fillDir)
    {
      // The top-left vertex gets startColor and the bottom-right vertex gets endColor. The
      // rectangle mesh refers to them as indexes 0 and 1.
      Win32Helper.TRIVERTEX[] tva = new Win32Helper.TRIVERTEX[2];
      tva[0] = new Win32Helper.TRIVERTEX(rc.X, rc.Y, startColor);
      tva[1] = new Win32Helper.TRIVERTEX(rc.Right, rc.Bottom, endColor);

      Win32Helper.GRADIENT_RECT[] gra = new Win32Helper.GRADIENT_RECT[] {
				new Win32Helper.GRADIENT_RECT(0, 1)};

      IntPtr hdc = gr.GetHdc();
      bool b = Win32Helper.GradientFill(hdc, tva, (uint)tva.Length, gra, (uint)gra.Length, (uint)fillDir);
      gr.ReleaseHdc(hdc);

      // Returns the native result; false means nothing was drawn.
      return b;
    }
  }
}
