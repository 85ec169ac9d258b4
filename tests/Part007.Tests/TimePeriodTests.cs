using System;
using Xunit;

public class TimePeriodTests
{
    [Fact]
    public void Smoke()
    {
        Assert.True(true);
    }
}
