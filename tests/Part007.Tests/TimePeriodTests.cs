/*
 * Tests three things. TimePeriod.FromTimeDifference gives months and days from the earlier date to
 * the later one, borrowing the length of the month before the later date when the days go below
 * zero. The comparison operators on TimePeriod compare months first. FileTimeIsh stores ticks
 * since its Epoch as two 32-bit halves, round-trips a DateTime and orders its low half as
 * unsigned.
 */
using System;
using Xunit;

public class TimePeriodTests
{
    static void AssertPeriod(int months, int days, TimePeriod p)
    {
        Assert.Equal(months, p.Months);
        Assert.Equal(days, p.Days);
    }

    [Fact]
    public void FromTimeDifferenceBorrowsTheMonthBeforeTheLaterDate()
    {
        // 5 March minus 20 January is 2 months and -15 days. Borrowing February turns this into 1
        // month and 29 - 15 = 14 days in a leap year, or 13 when February has 28 days. That is why
        // 1900 gives 13 and 2000 gives 14.
        AssertPeriod(1, 14, TimePeriod.FromTimeDifference(new DateTime(2024, 3, 5), new DateTime(2024, 1, 20)));
        AssertPeriod(1, 13, TimePeriod.FromTimeDifference(new DateTime(2023, 3, 5), new DateTime(2023, 1, 20)));
        AssertPeriod(1, 13, TimePeriod.FromTimeDifference(new DateTime(1900, 3, 5), new DateTime(1900, 1, 20)));
        AssertPeriod(1, 14, TimePeriod.FromTimeDifference(new DateTime(2000, 3, 5), new DateTime(2000, 1, 20)));
        // January borrows December of the year before.
        AssertPeriod(1, 16, TimePeriod.FromTimeDifference(new DateTime(2024, 1, 5), new DateTime(2023, 11, 20)));
        // January 2024 to March 2025 is 14 months, and 23 - 20 gives 3 days with nothing to
        // borrow.
        AssertPeriod(14, 3, TimePeriod.FromTimeDifference(new DateTime(2025, 3, 23), new DateTime(2024, 1, 20)));
        // With the dates reversed, both parts come out negative.
        AssertPeriod(-1, -14, TimePeriod.FromTimeDifference(new DateTime(2024, 1, 20), new DateTime(2024, 3, 5)));
    }

    [Fact]
    public void MonthsDecideBeforeDays()
    {
        var month = new TimePeriod { Months = 1, Days = 0 };
        var days31 = new TimePeriod { Months = 0, Days = 31 };
        // 31 days is less than one month, because months are compared before days.
        Assert.True(days31 < month && month > days31);
        Assert.False(month < days31 || days31 > month);
        Assert.True(new TimePeriod { Months = 1, Days = 2 } > month);
        Assert.True(month <= new TimePeriod { Months = 1 } && month >= new TimePeriod { Months = 1 });
        Assert.False(month <= days31);
        Assert.True(new TimePeriod { Days = -1 } <= TimePeriod.Zero);
    }

    [Fact]
    public void FileTimeIshRoundTripsAndOrdersUnsigned()
    {
        var moment = new DateTime(2031, 7, 15, 13, 45, 30, DateTimeKind.Utc).AddTicks(1234567);
        var ft = FileTimeIsh.FromDateTime(moment);
        Assert.Equal(moment, new FileTimeIsh(ft.HighPart, ft.LowPart).AsDateTime);
        Assert.Equal((moment - FileTimeIsh.Epoch).Ticks, ft.AsInt64);

        // The low half carries its top bit without sign extension, both ways.
        var split = FileTimeIsh.FromDateTime(FileTimeIsh.Epoch.AddTicks(0x180000000L));
        Assert.Equal(1, split.HighPart);
        Assert.Equal(int.MinValue, split.LowPart);
        // A low half of -1 is read as 0xFFFFFFFF, so (1, -1) is 0x1FFFFFFFF.
        Assert.Equal(0x1FFFFFFFFL, new FileTimeIsh(1, -1).AsInt64);

        // -1 is the largest low half, above 1 but below any value whose high half is larger.
        Assert.True(new FileTimeIsh(0, 1) < new FileTimeIsh(0, -1));
        Assert.True(new FileTimeIsh(0, -1) < new FileTimeIsh(1, 0));
        Assert.True(new FileTimeIsh(1, 0) > new FileTimeIsh(0, -1));
        Assert.True(new FileTimeIsh(1, 5) <= new FileTimeIsh(1, 5) && new FileTimeIsh(1, 5) >= new FileTimeIsh(1, 5));
        Assert.False(new FileTimeIsh(0, -1) <= new FileTimeIsh(0, 1));
        Assert.True(FileTimeIsh.FromDateTime(moment) < FileTimeIsh.FromDateTime(moment.AddSeconds(1)));
    }
}
