/*
 * Holds a count of 100-nanosecond ticks since Epoch as two signed 32-bit halves, and converts it
 * to and from Int64 and DateTime. Comparisons treat the value as unsigned 64 bits.
 */
using System;

public struct FileTimeIsh
{
    public Int32 HighPart;

    public Int32 LowPart;

    public FileTimeIsh(Int32 highPart, Int32 lowPart)
    {
        HighPart = highPart;
        LowPart = lowPart;
    }

    public static FileTimeIsh FromDateTime(DateTime value)
    {
        // The initializer runs the AsDateTime setter, which fills both halves through AsInt64.
        return new FileTimeIsh { AsDateTime = value };
    }

    /// <summary>
    /// Wikipedia references this epoch as the advised epoch for FILETIME-esque things (guaranteed
    /// representable by FILETIME)
    /// </summary>
    public static readonly DateTime Epoch = new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public Int64 AsInt64
    {
        get
        {
            // The UInt32 cast keeps LowPart's sign bit from spreading into the high word; HighPart
            // 1 with LowPart -1 gives 0x1FFFFFFFF.
            return (Int64)HighPart << 32 | (UInt32)LowPart;
        }
        set
        {
            var ticks = value;
            var low = (UInt32)(ticks & UInt32.MaxValue);
            var high = (UInt32)(ticks >> 32);
            HighPart = (Int32)high;
            LowPart = (Int32)low;
        }
    }

    public DateTime AsDateTime
    {
        get
        {
            // A negative AsInt64 yields a date before Epoch.
            return Epoch + TimeSpan.FromTicks(AsInt64);
        }
        set
        {
            var span = value - Epoch;
            AsInt64 = span.Ticks;
        }
    }

    public static bool operator <(FileTimeIsh a, FileTimeIsh b)
    {
        var aHigh = (UInt32)a.HighPart;
        var aLow = (UInt32)a.LowPart;
        var bHigh = (UInt32)b.HighPart;
        var bLow = (UInt32)b.LowPart;
        // Both halves compare unsigned, so a negative AsInt64 orders above every non-negative one.
        return aHigh < bHigh ||
            aHigh == bHigh && aLow < bLow;
    }

    public static bool operator >(FileTimeIsh a, FileTimeIsh b)
    {
        var aHigh = (UInt32)a.HighPart;
        var aLow = (UInt32)a.LowPart;
        var bHigh = (UInt32)b.HighPart;
        var bLow = (UInt32)b.LowPart;
        return aHigh > bHigh ||
            aHigh == bHigh && aLow > bLow;
    }

    public static bool operator <=(FileTimeIsh a, FileTimeIsh b)
    {
        // Built on the other operators, so all four share one ordering.
        return !(a > b);
    }

    public static bool operator >=(FileTimeIsh a, FileTimeIsh b)
    {
        return !(a < b);
    }
}
