/*
 * A radio button that can take a push-button look: choosing the Button appearance ORs the native
 * BS_PUSHLIKE bit into the control's window style through GetWindowLong and SetWindowLong from
 * Coredll.dll, then repaints it. Appearance only records a value after that style has been
 * applied. Data and Image are plain properties that travel with the control, so a handler can
 * recover the object the button stands for.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using HWND = System.IntPtr;
using WPARAM = System.IntPtr;
using LPARAM = System.IntPtr;
using LRESULT = System.IntPtr;
namespace Prise_de_commande_PRIVIVAN.Controls
{
    public class PRIVIVANRadioButton : RadioButton,IEBPButton
    {
        #region Fields
        /// <summary>
        /// Index -16 tells GetWindowLong and SetWindowLong to read or write the window style word.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int BS_MULTILINE = 0x00002000;
        private const int BS_CENTER = 0x00000300;
        private const int BS_VCENTER = 0x00000C00;
        private const int BS_PUSHLIKE = 0x00001000;

        private Form.Appearance appearance;
        [DllImport("Coredll.dll")]
         static extern HWND GetCapture();
        [DllImport("Coredll.dll")]
            static extern int GetWindowLong(HWND hWnd, int nIndex);
            [DllImport("Coredll.dll")]
            static extern int SetWindowLong(HWND hWnd, int nIndex, int dwNewLong);
        #endregion
        #region Constructors
        public PRIVIVANRadioButton()
        {
            
        }
        #endregion
        #region acccessors
        public Form.Appearance Appearance
        {
            get
            {
                return this.appearance;
            }
            set
            {
                // Only Button is acted on: any other value leaves both the native style and the
                // stored appearance as they were, because styles are only ever added here.
                if (value == Form.Appearance.Button)
                {
                    SetButtonStyles(BS_PUSHLIKE);
                    this.appearance = Form.Appearance.Button;
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Merges newStyle into the current style with OR, so bits are added and never cleared;
        /// reading Handle creates the native window if it does not exist yet.
        /// </summary>
        public void SetButtonStyles(int newStyle)
        {
            HWND myHandle = this.Handle;
            int style = GetWindowLong(myHandle, GWL_STYLE);
            SetWindowLong(myHandle, GWL_STYLE, style | newStyle);
            // The new style only shows after a repaint.
            this.Refresh();
        }
        #endregion
       
        /// <summary>
        /// Donnée affecté au fonctionnement retourné lors des évènements
        /// </summary>
        public Object Data { get; set; }
        public Image Image { get; set; }
    }
}
