// Stand-in for the handheld's Microsoft.WindowsCE.Forms library (Pocket PC platform):
// only the members the program calls, answering as a Pocket PC with its input panel closed.
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public enum WinCEPlatform
    {
        Unknown,
        PocketPC,
        Smartphone,
        WinCEGeneric
    }

    public static class SystemSettings
    {
        public static WinCEPlatform Platform
        {
            get { return WinCEPlatform.PocketPC; }
        }
    }

    public class InputPanel
    {
        public bool Enabled { get; set; }

        public Rectangle VisibleDesktop
        {
            get { return new Rectangle(0, 0, 240, 320); }
        }
    }
}
