/*
 * Checks that disposing a ParseStateHandle disposes its wrapper exactly once, and that a handle
 * made with null disposes without throwing.
 */
using msclr;
using Xunit;
using ZALTALIN.FormulaNET;

public class HandleTests
{
    class CountingWrapper : ParseStateWrapper
    {
        public int Disposed;
        public override void Dispose() { Disposed++; }
    }

    [Fact]
    public void HandleDisposesItsWrapperAndSkipsNull()
    {
        var wrapper = new CountingWrapper();
        new ParseStateHandle(wrapper).Dispose();
        Assert.Equal(1, wrapper.Disposed);
        new ParseStateHandle(null).Dispose();
    }
}
