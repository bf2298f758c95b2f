using System;
using System.Runtime.InteropServices;

namespace Microsoft.Drawing
{
    /// <summary>
    /// Field order and types must match the native layout, because LockBits fills this struct
    /// through interop.
    /// </summary>
    public struct BitmapData
    {
        public uint Width;
        public uint Height;
        /// <summary>
        /// Byte distance from one row to the next. Step rows with this, not with Width.
        /// </summary>
        public int Stride;
        public PixelFormatID PixelFormat;
        public IntPtr Scan0;
        public IntPtr Reserved;
    }

    public enum BlendFlags : byte
    {
        Zero = 0,// This member can be specified to have the parameter flags zeroed.
    }

    public enum BlendOperation : byte
    {
        AC_SRC_OVER = 0x00, // Blend operation because blend is applied when source and destination are blended together
    }

    public enum AlphaFormat : byte
    {
        AC_SRC_ALPHA = 0x01  // Blend is applied based upon per-pixel alpha values
    }

    /// <summary>
    /// Four single bytes in this order form the native blend function. The enums below supply the
    /// values.
    /// </summary>
    public struct BlendFunction
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

    public enum SourceConstantAlpha : byte // Use a per-pixel alpha value not Constant.  
    {
        Transparent = 0x00, // Fully transparent
        Opaque = 0xFF, // Fully opaque
    }

    /// <summary>
    /// Method order must match the native vtable, since reordering calls the wrong slot.
    /// PreserveSig returns raw HRESULTs instead of throwing.
    /// </summary>
    [ComImport, Guid("327ABDA9-072B-11D3-9D7B-0000F81EF32E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IImage
    {
        [PreserveSig]
        uint GetPhysicalDimension(out System.Drawing.Size size);

        [PreserveSig]
        uint GetImageInfo(out ImageInfo info);

        [PreserveSig]
        uint SetImageFlags(uint flags);

        [PreserveSig]
        uint Draw(IntPtr hdc, ref System.Drawing.Rectangle dstRect, IntPtr NULL);

        [PreserveSig]
        uint PushIntoSink();

        [PreserveSig]
        uint GetThumbnail(uint thumbWidth, uint thumbHeight, out IImage thumbImage);
    }

    public enum BufferDisposalFlag : int
    {
        BufferDisposalFlagNone = 0, // Do Nothing
        BufferDisposalFlagGlobalFree = 1, // call "GlobalFree" to release memory of the buffer
        BufferDisposalFlagCoTaskMemFree = 2, // call "CoTaskMemFree" to release memory of the buffer
        BufferDisposalFlagUnmapView = 3 // call "UnmapViewOfFile" to release memory of the buffer
    }

    public enum InterpolationHint : int
    {
        InterpolationHintDefault = 0, // Default (equivalent to InterpolationHintBilinear)
        InterpolationHintNearestNeighbor = 1, // Nearest neighbor
        InterpolationHintBilinear = 2, // Bilinear interpolation
        InterpolationHintAveraging = 3, // Averaging interpolation
        InterpolationHintBicubic = 4, // Bicubic filtering
    }

    /// <summary>
    /// Method order must match the native vtable. Results come back as raw HRESULT codes.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisibleAttribute(true)]
    [Guid("327ABDAA-072B-11D3-9D7B-0000F81EF32E")]
    public interface IBitmapImage
    {
        [PreserveSig]
        UInt32 GetSize(out System.Drawing.Size size);

        [PreserveSig]
        UInt32 GetPixelFormatID(out PixelFormatID pixelFormat);

        [PreserveSig]
        UInt32 LockBits(
            ref System.Drawing.Rectangle rect,
            UInt32 flags,
            PixelFormatID pixelFormat,
            out BitmapData lockedBitmapData);

        /// <summary>
        /// Each successful LockBits must be paired with UnlockBits on the same BitmapData.
        /// </summary>
        [PreserveSig]
        UInt32 UnlockBits(ref BitmapData lockedBitmapData);

        [PreserveSig]
        UInt32 GetPalette();

        [PreserveSig]
        UInt32 SetPalette();
    }
}
