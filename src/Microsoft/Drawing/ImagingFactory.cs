/*
 * Creates the imaging factory COM object from its class ID on the first GetImaging call and
 * returns that cached instance on every later call.
 */
using System;

namespace Microsoft.Drawing
{
    public static class ImagingFactory
    {
        static IImagingFactory factory;

        public static IImagingFactory GetImaging()
        {
            if (factory == null)
            {
                factory = (IImagingFactory)Activator.CreateInstance(
                Type.GetTypeFromCLSID(new Guid("327ABDA8-072B-11D3-9D7B-0000F81EF32E")));
            }
            return factory;
        }
    }
}
