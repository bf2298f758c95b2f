using System;
using System.Runtime.InteropServices;

namespace Microsoft.Drawing
{
    /// <summary>
    /// Windows CE imaging factory (COM). The program only creates it, so no method is declared.
    /// </summary>
    [ComImport, Guid("327ABDA7-072B-11D3-9D7B-0000F81EF32E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IImagingFactory
    {
    }

    /// <summary>
    /// Windows CE imaging pixel format identifiers.
    /// </summary>
    public enum PixelFormatID : int
    {
        PixelFormatDontCare = 0
    }

    /// <summary>
    /// Field order and types match the native ImageInfo layout filled by IImage.GetImageInfo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ImageInfo
    {
        public Guid RawDataFormat;
        public PixelFormatID PixelFormat;
        public uint Width;
        public uint Height;
        public uint TileWidth;
        public uint TileHeight;
        public double Xdpi;
        public double Ydpi;
        public uint Flags;
    }
}
