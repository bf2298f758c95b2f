/*
 * Windows Forms button that adds multiline and centered-text styles to its native window through
 * Coredll calls when it is built, and carries an arbitrary Data object.
 */
using Prise_de_commande_PRIVIVAN.Controls;
using Prise_de_commande_PRIVIVAN.Helpers;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace Prise_de_commande_PRIVIVAN.Controls
{
    public interface IEBPButton
    {
        object Data { get; set; }
        Image Image { get; set; }
    }

    public class PRIVIVANButton : Button, IEBPButton
    {
        const int GWL_STYLE = -16;

        const int BS_MULTILINE = 0x2000;
        const int BS_CENTER = 0x300;
        const int BS_VCENTER = 0xc00;

        #region Dll Import
        [DllImport("Coredll.dll")]
        private static extern IntPtr GetCapture();

        [DllImport("Coredll.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("Coredll.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        public PRIVIVANButton()
        {
            SetButtonStyles(BS_MULTILINE | BS_CENTER | BS_VCENTER);
        }

        public void SetButtonStyles(int newStyle)
        {
            // Reading Handle creates the native window if it does not exist yet, so this call
            // works from the constructor.
            IntPtr buttonHandle = this.Handle;

            int set = GetWindowLong(buttonHandle, GWL_STYLE);
            // The new bits are ORed into the current style, so existing styles stay set and this
            // method can add styles but never clear them.
            SetWindowLong(buttonHandle, GWL_STYLE, set | newStyle);

            this.Refresh();
        }

        /// <summary>
        /// Free-form object attached to the button; nothing in this class reads it.
        /// </summary>
        public object Data
        {
            get;
            set;
        }

        [ObsoleteAttribute("Image never used in this case")]
        public Image Image { get; set; }
    }
}
