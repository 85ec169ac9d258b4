using System.IO;
using Xunit;

public class SessionToolsTests
{
    [Fact]
    public void IsSession0AnswersFromTheProcessSession()
    {
        // /proc/self/stat: "pid (comm) state ppid pgrp session ..."; the test process is not in session 0
        // unless its session leader lies outside its pid namespace.
        string stat = File.ReadAllText("/proc/self/stat");
        string session = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[3];
        Assert.Equal(session == "0", SessionTools.IsSession0);
    }
}
