/*
 * Checks how ModuleLoadExceptionHandlerException prints and serializes the two exceptions it
 * carries. One test checks the ToString layout, where the primary exception and the nested
 * exception each sit between start and end marker lines. The other test runs a BinaryFormatter
 * round trip and checks that the message, the inner exception and the nested exception all
 * survive.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CrtImplementationDetails;
using Xunit;

public class ModuleLoadExceptionTests
{
    [Fact]
    public void ToStringPrintsPrimaryAndNestedSections()
    {
        // The second argument comes back as InnerException and the third as NestedException, as
        // the serialization test confirms.
        var e = new ModuleLoadExceptionHandlerException("load failed", new InvalidOperationException("primary"), new FormatException("nested"));
        string text = e.ToString();
        // The output starts with a newline, then the type and message, then the full primary
        // section.
        Assert.StartsWith("\nCrtImplementationDetails.ModuleLoadExceptionHandlerException: load failed\n--- Start of primary exception ---\nSystem.InvalidOperationException: primary\n--- End of primary exception ---\n", text);
        // Contains is used because the nested section's position is only known to follow the
        // primary section.
        Assert.Contains("\n--- Start of nested exception ---\nSystem.FormatException: nested\n--- End of nested exception ---\n", text);

        // With both exceptions null, the marker lines are still printed, with an empty line
        // between each pair.
        string empty = new ModuleLoadExceptionHandlerException("m", null, null).ToString();
        Assert.Equal("\nCrtImplementationDetails.ModuleLoadExceptionHandlerException: m\n--- Start of primary exception ---\n\n--- End of primary exception ---\n\n--- Start of nested exception ---\n\n--- End of nested exception ---\n", empty);
    }

    [Fact]
    public void SerializationKeepsInnerAndNestedExceptions()
    {
        var e = new ModuleLoadExceptionHandlerException("load failed", new InvalidOperationException("primary"), new FormatException("nested"));
        var formatter = new BinaryFormatter();
        var stream = new MemoryStream();
        formatter.Serialize(stream, e);
        // The stream must be rewound first, otherwise Deserialize would start reading at the end
        // of the written data.
        stream.Position = 0;
        var copy = (ModuleLoadExceptionHandlerException)formatter.Deserialize(stream);
        Assert.Equal("load failed", copy.Message);
        Assert.Equal("primary", copy.InnerException.Message);
        // This checks that the nested exception keeps its runtime type and not just its message.
        Assert.IsType<FormatException>(copy.NestedException);
        Assert.Equal("nested", copy.NestedException.Message);
    }
}
