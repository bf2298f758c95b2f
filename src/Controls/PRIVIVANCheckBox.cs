/*
 * A checkbox whose native window style bits are changed through Win32 calls. Construction always
 * adds the multiline style so the text can wrap. Setting Appearance to Button also adds the
 * push-like style. Data and Image satisfy IEBPButton, so views can attach an object and a picture
 * to the control.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Appearance = Prise_de_commande_PRIVIVAN.Controls.Form.Appearance;

namespace Prise_de_commande_PRIVIVAN.Controls
{
  /// <summary>
  /// Allow Wordwarp in radio buttons and checkboxes
  /// </summary>
  internal class PRIVIVANCheckBox : CheckBox, IEBPButton
  {
    // PInvoke declarations
    [DllImport("Coredll.dll")]
    private static extern IntPtr GetCapture();

    [DllImport("Coredll.dll")]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("Coredll.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex,
             int dwNewLong);

    // Constants for setting window style 
    private const int GWL_STYLE = -16;
    private const int BS_MULTILINE = 0x00002000;
    private const int BS_CENTER = 0x00000300;
    private const int BS_VCENTER = 0x00000C00;
    private const int BS_PUSHLIKE = 0x00001000;

    // Override the Appearance property
    private Appearance appearance;

    public Appearance Appearance
    {
      get { return appearance; }
      set
      {
        // Only Button is acted on; any other value leaves the field as it was, so a control built
        // with pushButtonLike false keeps the field's default value.
        if (value == Appearance.Button)
        {
          SetButtonStyles(BS_PUSHLIKE);
          appearance = Appearance.Button;
        }
      }
    }

    // Constructors
    public PRIVIVANCheckBox() :
      this(false)
    { }

    public PRIVIVANCheckBox(bool pushButtonLike)
    {
      // Enable multiline for all variations 
      SetButtonStyles(BS_MULTILINE);
      // This runs after SetButtonStyles, so a push-like control ends up with both the multiline
      // and the push-like bits.
      Appearance = pushButtonLike ? Appearance.Button : Appearance.Normal;
    }

    public void SetButtonStyles(int newStyle)
    {
      // Reading Handle creates the native window if it does not exist yet, so this can be called
      // from the constructor.
      IntPtr hWnd = this.Handle;
      int oldStyle = GetWindowLong(hWnd, GWL_STYLE);
      // The new bits are ORed into the current style, so earlier styles stay set; nothing here
      // ever clears a style bit.
      SetWindowLong(hWnd, GWL_STYLE, oldStyle | newStyle);
      // Refresh repaints the control so the changed style is shown at once.
      this.Refresh();
    }

    public object Data { get; set; }
    public System.Drawing.Image Image { get; set; }
  }
}
