/*
 * Tests the registry-stored suppression of expiry warnings. Store writes a product's Months and
 * Days, plus the expiry split into the low and high halves of a FileTimeIsh. GetSuppressionPeriod
 * returns those values only while they are well-typed and match the expiry asked about, and
 * otherwise gives DefaultSuppression. NeedExpirationWarning turns the expiry and the shorter
 * stored period into Expired, Suppressed or Needed. The last test compiles a small executable to
 * show that GetProductInfoFromExe goes by the executable's file name.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;
using Microsoft.Win32;
using Xunit;

// The registry values live under HKEY_CURRENT_USER (per user under ~/.mono/registry on Mono); the
// tests in this class run one after another and remove Software\DALRIREX before and after each.
public class ExpiryTests : IDisposable
{
    const string Product = "Part007TestProduct";
    /// <summary>
    /// Joins SuppressFolderNames with backslashes into the key path under HKEY_CURRENT_USER where
    /// each product's subkey lives.
    /// </summary>
    static readonly string Warnings = string.Join(@"\", RegistryTools.SuppressFolderNames);

    /// <summary>
    /// xUnit builds a new instance for each test, so clearing here removes anything a run that
    /// stopped early left behind.
    /// </summary>
    public ExpiryTests() { Dispose(); }

    public void Dispose()
    {
        // Passing false means a missing key is not an error.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\DALRIREX", false);
    }

    /// <summary>
    /// Returns the key still open so a caller can add or overwrite values; callers close or dispose
    /// it.
    /// </summary>
    static RegistryKey Store(string product, object months, object days, DateTime expiry)
    {
        var ft = FileTimeIsh.FromDateTime(expiry);
        var key = Registry.CurrentUser.CreateSubKey(Warnings + @"\" + product);
        key.SetValue("Months", months);
        key.SetValue("Days", days);
        key.SetValue("ExpiryLow", ft.LowPart);
        key.SetValue("ExpiryHigh", ft.HighPart);
        return key;
    }

    static void AssertPeriod(TimePeriod expected, TimePeriod actual)
    {
        Assert.Equal(expected.Months, actual.Months);
        Assert.Equal(expected.Days, actual.Days);
    }

    [Fact]
    public void GetSuppressionPeriodReadsStoredValuesOrGivesTheDefault()
    {
        var expiry = new DateTime(2030, 3, 1, 0, 0, 0, DateTimeKind.Utc);
        // Before anything is stored, the default period is returned.
        AssertPeriod(RegistryTools.DefaultSuppression, RegistryTools.GetSuppressionPeriod(Product, expiry));

        Store(Product, 2, 5, expiry).Close();
        AssertPeriod(new TimePeriod { Months = 2, Days = 5 }, RegistryTools.GetSuppressionPeriod(Product, expiry));
        // An expiry 23 hours after the stored one still matches the stored values.
        AssertPeriod(new TimePeriod { Months = 2, Days = 5 }, RegistryTools.GetSuppressionPeriod(Product, expiry.AddHours(23)));
        AssertPeriod(RegistryTools.DefaultSuppression, RegistryTools.GetSuppressionPeriod("OtherProduct", expiry));

        // Months stored as a string instead of a number makes the stored values count as absent; a
        // string in ExpiryHigh does the same.
        Store(Product, "2", 5, expiry).Close();
        AssertPeriod(RegistryTools.DefaultSuppression, RegistryTools.GetSuppressionPeriod(Product, expiry));
        using (var key = Store(Product, 2, 5, expiry))
            key.SetValue("ExpiryHigh", "0");
        AssertPeriod(RegistryTools.DefaultSuppression, RegistryTools.GetSuppressionPeriod(Product, expiry));
    }

    [Fact]
    public void ALaterExpiryClearsTheStoredSuppression()
    {
        var expiry = new DateTime(2030, 3, 1, 0, 0, 0, DateTimeKind.Utc);
        // Other stands for an unrelated value, so the test can check that clearing leaves it
        // alone.
        using (var key = Store(Product, 2, 5, expiry))
            key.SetValue("Other", 1);

        // Asking about an expiry one day after the stored one gives the default period and deletes
        // Months, Days, ExpiryLow and ExpiryHigh, keeping only Other.
        AssertPeriod(RegistryTools.DefaultSuppression, RegistryTools.GetSuppressionPeriod(Product, expiry.AddDays(1)));
        using (var key = Registry.CurrentUser.OpenSubKey(Warnings + @"\" + Product))
            Assert.Equal(new[] { "Other" }, key.GetValueNames());
    }

    [Fact]
    public void NeedExpirationWarningUsesTheDefaultPeriod()
    {
        var now = DateTime.UtcNow;
        // With nothing stored, an expiry 3 days past is Expired. One 13 months away is Suppressed,
        // while 12 months or 2 days away is Needed.
        Assert.Equal(ExpirationTools.WarningRequired.Expired, ExpirationTools.NeedExpirationWarning(Product, now.AddDays(-3)));
        Assert.Equal(ExpirationTools.WarningRequired.Suppressed, ExpirationTools.NeedExpirationWarning(Product, now.AddMonths(13)));
        Assert.Equal(ExpirationTools.WarningRequired.Needed, ExpirationTools.NeedExpirationWarning(Product, now.AddMonths(12)));
        Assert.Equal(ExpirationTools.WarningRequired.Needed, ExpirationTools.NeedExpirationWarning(Product, now.AddDays(2)));
    }

    [Fact]
    public void NeedExpirationWarningAppliesTheShorterPeriod()
    {
        var now = DateTime.UtcNow;
        var expiry = now.AddDays(10);
        // With 1 month for this product and 7 days for all products, an expiry 10 days away is
        // Suppressed. Under the month it would be Needed, so the 7-day period is the one applied.
        // Swapping the two values below gives the same results.
        Store(Product, 1, 0, expiry).Close();
        Store(RegistryTools.AllProductsName, 0, 7, expiry).Close();
        Assert.Equal(ExpirationTools.WarningRequired.Suppressed, ExpirationTools.NeedExpirationWarning(Product, expiry));
        Assert.Equal(ExpirationTools.WarningRequired.Needed, ExpirationTools.NeedExpirationWarning(Product, now.AddDays(7)));

        Store(Product, 0, 7, expiry).Close();
        Store(RegistryTools.AllProductsName, 1, 0, expiry).Close();
        Assert.Equal(ExpirationTools.WarningRequired.Suppressed, ExpirationTools.NeedExpirationWarning(Product, expiry));
        Assert.Equal(ExpirationTools.WarningRequired.Needed, ExpirationTools.NeedExpirationWarning(Product, now.AddDays(7)));
    }

    [Fact]
    public void GetProductInfoFromExeMatchesTheExecutableName()
    {
        // The Guid makes a fresh folder for each run.
        string dir = Path.Combine(Path.GetTempPath(), "Part007Exe" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // The assembly under test is copied beside the executable so that the new AppDomain
            // can load it.
            string part = typeof(ExpirationTools).Assembly.Location;
            File.Copy(part, Path.Combine(dir, Path.GetFileName(part)));
            // The executable references the assembly under test. Its Main stores the reported
            // ProductName in the AppDomain data under "product".
            var parameters = new CompilerParameters(new[] { part }, Path.Combine(dir, "aptitune.EXE")) { GenerateExecutable = true };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "class P { static void Main() { System.AppDomain.CurrentDomain.SetData(\"product\", ExpirationTools.GetProductInfoFromExe().ProductName); } }");
            Assert.Empty(result.Errors);
            // The same bytes under another file name.
            File.Copy(parameters.OutputAssembly, Path.Combine(dir, "Renamed.exe"));

            // Only the file name differs between the two runs, yet only aptitune.EXE is
            // recognised; any other name gives UnknownProduct.
            Assert.Equal("PID Optimizer", RunExe(dir, "aptitune.EXE"));
            Assert.Equal(ExpirationTools.UnknownProduct.ProductName, RunExe(dir, "Renamed.exe"));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Runs the named executable in a separate AppDomain whose base folder is dir, reads back what
    /// it stored, and always unloads the domain.
    /// </summary>
    static string RunExe(string dir, string name)
    {
        var domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = dir });
        try
        {
            domain.ExecuteAssembly(Path.Combine(dir, name));
            return (string)domain.GetData("product");
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }
}
