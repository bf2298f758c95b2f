/*
 * Callers fill TRIVERTEX entries with positions and colours, pair vertex indices in GRADIENT_RECT
 * entries, and pass both arrays with their counts and a mode to GradientFill. Sequential layout
 * keeps the fields in the order the native structures expect.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
    /// <summary>
    /// Windows CE declarations for GradientFill.
    /// </summary>
    public sealed class Win32Helper
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct TRIVERTEX
        {
            public int x;
            public int y;
            public ushort Red;
            public ushort Green;
            public ushort Blue;
            public ushort Alpha;

            /// <summary>
            /// The colour channels are 16 bits wide, with the 8-bit value in the high byte.
            /// </summary>
            public TRIVERTEX(int x, int y, Color color)
            {
                this.x = x;
                this.y = y;
                // A red value of 200 becomes 200 << 8 = 51200, leaving the low byte zero.
                Red = (ushort)(color.R << 8);
                Green = (ushort)(color.G << 8);
                Blue = (ushort)(color.B << 8);
                Alpha = (ushort)(color.A << 8);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct GRADIENT_RECT
        {
            /// <summary>
            /// Indices into the TRIVERTEX array passed in the same call, not coordinates.
            /// </summary>
            public uint UpperLeft;
            public uint LowerRight;

            public GRADIENT_RECT(uint upperLeft, uint lowerRight)
            {
                UpperLeft = upperLeft;
                LowerRight = lowerRight;
            }
        }

        /// <summary>
        /// SetLastError lets a false return be followed by Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true, EntryPoint = "GradientFill")]
        public static extern bool GradientFill(System.IntPtr hdc, TRIVERTEX[] pVertex, uint dwNumVertex,
            GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);
    }
}
