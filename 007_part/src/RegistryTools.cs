using System;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Win32;

public static class RegistryTools
{
    // Default suppression period for license expiry dialogs – used when no
    // valid stored value exists.
    public static readonly TimePeriod DefaultSuppression = new TimePeriod { Months = 12, Days = 0 };

    // Registry folder path below HKEY_CURRENT_USER where the suppression
    // information is stored, e.g. <base>\Warnings.
    public static readonly string[] SuppressFolderNames = { "Software", "DALRIREX", "Licenses", "Warnings" };

    public static readonly string AllProductsName = "AllProducts";

    // Reads the suppression period stored below HKEY_CURRENT_USER for `productName`.
    public static TimePeriod GetSuppressionPeriod(string productName, DateTime dtExpire)
    {
        // If the warnings folder does not exist, nothing has been stored
        // for this user at all.
        string baseKeyName = @"HKEY_CURRENT_USER\" + String.Join(@"\", SuppressFolderNames);

        // GetValue returns null only when the key is missing. An existing key without NeverWarn
        // yields the 0 default, so this only tests whether the warnings folder exists.
        if (Registry.GetValue(baseKeyName, "NeverWarn", 0) == null)
            return DefaultSuppression;

        string warnKeyName = baseKeyName + @"\" + productName;

        // The low part of the saved expiry date must be an integer value.
        // Any other type is invalid.

        object objLow = Registry.GetValue(warnKeyName, "ExpiryLow", String.Empty);

        // Null means the product key is missing. A missing ExpiryLow value yields String.Empty,
        // which fails the Int32 test below.
        if (objLow == null)
            return DefaultSuppression;

        int low; // the low part of the expiry date

        // Only a DWORD value reads back as Int32; any other value type falls back to the default.
        if (objLow is Int32)
            low = (Int32)objLow;
        else
            return DefaultSuppression;

        // Get the other part of the expiry date from the registry.
        // Invalid types are handled the same way as for the low part.

        object objHigh = Registry.GetValue(warnKeyName, "ExpiryHigh", String.Empty);

        int high; // the high part of the expiry date

        if (objHigh is Int32)
            high = (Int32)objHigh;
        else
            return DefaultSuppression;

        // Combine the date into one 64-bit value
        var fileTimeIsh = new FileTimeIsh(high, low);

        // Convert the date into .NET DateTime
        var saveddate = fileTimeIsh.AsDateTime;

        // Extend the saved date by one day to allow for differences
        // in the time of day.
        var saveddate_extended = saveddate + TimeSpan.FromDays(1);

        // If the license is going to expire later than the expiry time
        // that has been saved into the registry, the license has been
        // extended and the stored suppression is no longer valid.

        if (dtExpire >= saveddate_extended)
        {
            // Remove all values in the warnings folder.
            var warnKey = TryOpenKey(SuppressFolderNames, productName);

            // Reached when dtExpire is at least one day past the saved date. For example, saved 1
            // March 00:00 becomes 2 March 00:00: an expiry of 1 March 18:00 keeps the suppression,
            // 2 March or later clears it. A null key leaves the stale values in place.
            if (warnKey != null)
            {
                // Each delete ignores missing values and swallows errors, so all four are tried.
                // The product key itself is kept.
                SafeDeleteValue(warnKey, "Months");
                SafeDeleteValue(warnKey, "Days");
                SafeDeleteValue(warnKey, "ExpiryLow");
                SafeDeleteValue(warnKey, "ExpiryHigh");
            }

            // Anyway, we can return the default period.

            return DefaultSuppression;
        }

        // Read the stored number of months and days.

        var objMonths = Registry.GetValue(warnKeyName, "Months", String.Empty);
        var objDays = Registry.GetValue(warnKeyName, "Days", String.Empty);

        // If either value is missing or not a DWORD, the whole stored period is ignored.
        if (objMonths is Int32 && objDays is Int32)
        {
            int months = (int)objMonths;
            int days = (int)objDays;

            return new TimePeriod { Months = months, Days = days };
        }
        else
        {
            return DefaultSuppression;
        }
    }

    /// <summary>
    /// Opens the parents below HKEY_CURRENT_USER read-only and only the last folder writable.
    /// Returns null if any key is missing or cannot be opened.
    /// </summary>
    private static RegistryKey TryOpenKey(string[] parents, string folder)
    {
        RegistryKey key = Registry.CurrentUser;

        foreach (var parent in parents)
        {
            try
            {
                key = key.OpenSubKey(parent, writable: false);
            }
            catch (Exception)
            {
                key = null;
            }

            if (key == null)
                return null;
        }

        try
        {
            return key.OpenSubKey(folder, writable: true);
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static void SafeDeleteValue(RegistryKey key, string value)
    {
        try
        {
            key.DeleteValue(value, throwOnMissingValue: false);
        }
        catch (Exception)
        {
        }
    }
}
