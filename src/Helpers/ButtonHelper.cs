/*
 * Static button helpers: they add native style bits to any control through Coredll, swap a
 * standard button for a gradient button at the same place, and unpack a packed integer into a
 * Color.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Prise_de_commande_PRIVIVAN.Controls;
using System.Drawing;
using ZaltaNo;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
    public static class ButtonHelper
    {
        
        #region Dll Import
        const int GWL_STYLE = -16;
        [DllImport("Coredll.dll")]
        private static extern IntPtr GetCapture();

        [DllImport("Coredll.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("Coredll.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion

        public const int BS_MULTILINE = 0x2000;
        public const int BS_CENTER = 0x300;
        public const int BS_VCENTER = 0xc00;

        public static void SetButtonStyles(int newStyle, Control control)
        {
            IntPtr buttonHandle = control.Handle;

            // Existing style bits are kept because newStyle is only ORed in, and Refresh then
            // redraws the control.
            int set = GetWindowLong(buttonHandle, GWL_STYLE);
            SetWindowLong(buttonHandle, GWL_STYLE, set | newStyle);

            control.Refresh();
        }

        /// <summary>
        /// Copies text, size and position to dest, then replaces its colors with a fixed dark
        /// gradient and white text. Source is disposed, so callers must use the returned control.
        /// </summary>
        public static Control ReplaceButton(Button source, GradientFilledButton dest)
        {
            dest.Text           = source.Text;
            dest.Size           = new Size(source.Width, source.Height);
            dest.Location       = new Point(source.Location.X, source.Location.Y);
            dest.ForeColor      = source.ForeColor; 
            dest.BackColor      = source.BackColor; 
            
            dest.ForeColor      = Color.White;
            dest.FillDirection  = GradientFill.FillDirection.TopToBottom;
            dest.StartColor     = Color.FromArgb(0x61, 0x61, 0x61);
            dest.EndColor       = Color.FromArgb(0x00, 0x00, 0x00);
            dest.StartOffset    = 5;
            dest.EndOffset      = 5;

            source.Dispose();

            return dest;
        }

        /// <summary>
        /// The low byte becomes red, the next byte green and the third byte blue, and the top byte
        /// is ignored. For example, 0x00FF8000 gives red 0x00, green 0x80 and blue 0xFF.
        /// </summary>
        public static Color GetColorFromInt(int nColor)
        {
            return Color.FromArgb(nColor & 0x00FF,
                                (nColor >> 8) & 0x00FF,
                                    (nColor >> 16) & 0x00FF);
        }
    }
}
