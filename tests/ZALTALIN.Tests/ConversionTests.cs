/*
 * Checks the static conversions of Module1. They map ValueType to ISVariant.Type and ProgramMode
 * to FactoryFactory.Type, turn a UTC DateTime into Unix seconds, and cap an unsigned value at
 * int.MaxValue.
 */
using System;
using Xunit;
using ZALTALIN.Formula;
using ZALTALIN.FormulaNET;
using ValueType = ZALTALIN.FormulaNET.ValueType;

public class ConversionTests
{
    [Fact]
    public void ToVariantTypeMapsEachValueTypeAndRejectsOthers()
    {
        Assert.Equal(ISVariant.Type.REAL, Module1.ToVariantType(ValueType.Real));
        Assert.Equal(ISVariant.Type.INTEGER, Module1.ToVariantType(ValueType.Integer));
        Assert.Equal(ISVariant.Type.DIGITAL, Module1.ToVariantType(ValueType.String));
        Assert.Equal(ISVariant.Type.LIST, Module1.ToVariantType(ValueType.Vector));
        Assert.Equal(ISVariant.Type.REF, Module1.ToVariantType(ValueType.Signal));
        Assert.Equal(ISVariant.Type.REF2, Module1.ToVariantType(ValueType.Tag));
        // A cast value that names none of the six mapped members must throw ArgumentException. The
        // mode mapping throws ArgumentOutOfRangeException instead.
        Assert.Throws<ArgumentException>(() => Module1.ToVariantType((ValueType)99));
    }

    [Fact]
    public void ToFactoryTypeMapsEachModeAndRejectsOthers()
    {
        Assert.Equal(FactoryFactory.Type.OFFLINE, Module1.ToFactoryType(ProgramMode.Offline));
        Assert.Equal(FactoryFactory.Type.ONLINE, Module1.ToFactoryType(ProgramMode.Online));
        Assert.Equal(FactoryFactory.Type.CONFIG, Module1.ToFactoryType(ProgramMode.Config));
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.ToFactoryType((ProgramMode)99));
    }

    [Fact]
    public void ToUnixSecondsCountsFromTheEpochKeepingFractions()
    {
        // One day is 86400 s and the 500 ms is kept as 0.5, which gives 86400.5.
        Assert.Equal(86400.5, Module1.ToUnixSeconds(new DateTime(1970, 1, 2, 0, 0, 0, 500, DateTimeKind.Utc)));
    }

    [Fact]
    public unsafe void SaturateToIntCapsAtIntMaxValue()
    {
        Assert.Equal(5, Module1.SaturateToInt(5u, null));
        // 2147483648 is int.MaxValue + 1, the smallest value that does not fit, so the result is
        // capped at int.MaxValue.
        Assert.Equal(int.MaxValue, Module1.SaturateToInt(2147483648u, null));
    }
}
