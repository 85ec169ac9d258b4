using System;

namespace ZALTALIN.Conversion
{
    internal static class ManHelper
    {
        // The Unix epoch, from which ToUnixSeconds counts.
        internal static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }

    // Native tag type, passed only by pointer.
    internal struct Saturate { }
}
