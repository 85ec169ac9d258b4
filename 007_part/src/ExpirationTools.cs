/*
 * Maps the running executable to product information and decides whether an expiration warning
 * should be shown. GetProductInfoFromExe takes the entry assembly's file path, keeps only the file
 * name and looks it up in KnownExes. Any miss falls back to UnknownProduct. NeedExpirationWarning
 * compares the time left before expiry with the shorter of two suppression periods read through
 * RegistryTools: one for the named product and one for all products. The result is one of the
 * WarningRequired values. Pair and Triple are small generic holders; Pair is also used by IniFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Collections;

/// <summary>
/// Groups three values of any types in public, writable fields, with no equality or validation.
/// </summary>
internal class Triple<T1, T2, T3>
{
    public T1 First;
    public T2 Second;
    public T3 Third;

    /// <summary>
    /// Stores the arguments as given, including nulls.
    /// </summary>
    public Triple(T1 First, T2 Second, T3 Third)
    {
        this.First = First;
        this.Second = Second;
        this.Third = Third;
    }
}

/// <summary>
/// Two-value holder. IniFile uses it for key/value entries and for category/entry-list pairs.
/// </summary>
internal class Pair<T1, T2>
{
    public T1 First;
    public T2 Second;

    public Pair(T1 First, T2 Second)
    {
        this.First = First;
        this.Second = Second;
    }
}
/// <summary>
/// Static helpers that identify the product from the host executable and judge how close a given
/// expiry is.
/// </summary>
public static class ExpirationTools
 {
    /// <summary>
    /// Every constant in this group is 0, so their values cannot tell products apart.
    /// </summary>
    public const int c_ZaltalinAptiTunePi = 0;
    public const int c_ZaltalinArchitectPi = 0;
    public const int c_ZaltalinCalcPi = 0;
    public const int c_ZaltalinConfiguratorPi = 0;
    public const int c_ZaltalinDataserverPi = 0;
    public const int c_ZaltalinDiscoveryPi = 0;
    public const int c_ZaltalinGenericPi = 0;
    public const int c_ZaltalinMpcPi = 0;
    public const int c_ZaltalinMpcSimulatorPi = 0;
    public const int c_ZaltalinOpcExchangePi = 0;
    public const int c_ZaltalinPidTunerPi = 0;
    public const int c_ZaltalinRtMgrPi = 0;
    public const int c_ZaltalinSensorOfflinePi = 0;
    public const int c_ZaltalinSensorOnlinePi = 0;
    public const int c_ZaltalinTestPi = 0;
    public const int c_ZaltalinViewPi = 0;
    public const int c_ZaltalinViewerPi = 0;

    // This method returns the full path of the executable
    public static string GetMainAssemblyName()
    {
        // GetEntryAssembly can return null, for example when the process was started from
        // unmanaged code. The null check below returns null in that case rather than throwing.
        Assembly a = Assembly.GetEntryAssembly();
        if (a == null)
            return null;

        // ManifestModule is the module that holds the assembly manifest, so this gives the full
        // path of the entry executable's file.
        return a.ManifestModule.FullyQualifiedName;
    }
    /// <summary>
    /// Never returns null. Either a KnownExes entry or UnknownProduct comes back.
    /// </summary>
    public static ZaltalinProductInfo GetProductInfoFromExe()
    {
        string exePath = GetMainAssemblyName();
        // A missing entry assembly is treated as an unknown product rather than as an error.
        if (string.IsNullOrEmpty(exePath))
            return UnknownProduct;

        // Only the file name is compared, so the install folder does not matter. Both
        // "…\Bin\PIDTuner.exe" and "…\Other\PIDTuner.exe" look up "PIDTuner.exe".
        string exeName = Path.GetFileName(exePath);

        ZaltalinProductInfo productInfo;

        // The dictionary's comparer ignores case, so differently cased file names still match. Any
        // name not listed falls back to UnknownProduct.
        return KnownExes.TryGetValue(exeName, out productInfo) ? productInfo : UnknownProduct;
    }

    /// <summary>
    /// Matching ignores case, so "aptitune.EXE" finds the "AptiTune.exe" entry. OldProductId is not
    /// unique. Configurator.exe and ZALTALINArchitect.exe share pidConfigurator, and the two
    /// simulators, PID tuners, OPC exchanges and online sensors also share ids, so only ProductName
    /// tells them apart. w3wp.exe is the IIS worker process, so any application hosted there is
    /// reported as MPC Viewer.
    /// </summary>
    public static readonly IDictionary<string, ZaltalinProductInfo> KnownExes =
        new Dictionary<string, ZaltalinProductInfo>(StringComparer.InvariantCultureIgnoreCase)
        {
            {
                "AptiTune.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "PID Optimizer",
                    OldProductId = DALRIREXProductID.pidAptitune, 
                    NewProductCode = 0u
                }
            },
            {
                "Configurator.exe",
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Configurator",
                    OldProductId = DALRIREXProductID.pidConfigurator,
                    NewProductCode = 0u
                }
            },
            {
                "DataServer.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC DataServer",
                    OldProductId = DALRIREXProductID.pidDataServer, 
                    NewProductCode = 0u
                }
            },
            {
                "Discovery.exe",
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Discovery",
                    OldProductId = DALRIREXProductID.pidZALTALINDiscovery, 
                    NewProductCode = 0u
                } 
            },
            { 
                "ZALTALINArchitect.exe",  
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Architect", 
                    OldProductId = DALRIREXProductID.pidConfigurator, 
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINCalc.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "Calculator Classic",
                    OldProductId = DALRIREXProductID.pidZALTALINCalc,
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINEngine.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC", 
                    OldProductId = DALRIREXProductID.pidZALTALINEngine, 
                    NewProductCode = 0u
                }
            },
            { 
                "INCAPIDTuner.exe",
                new ZaltalinProductInfo
                {
                    ProductName = "PID Tuner Classic",
                    OldProductId = DALRIREXProductID.pidRaPID,
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINSensor.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "Virtual Sensor (offline)",
                    OldProductId = DALRIREXProductID.pidPrestoOffline, 
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINSimulator.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Simulator Classic",
                    OldProductId = DALRIREXProductID.pidZALTALINSimulator,
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINSimulator2.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Simulator",
                    OldProductId = DALRIREXProductID.pidZALTALINSimulator,
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINTest.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Test Classic",
                    OldProductId = DALRIREXProductID.pidZALTALINTest, 
                    NewProductCode = 0u
                }
            },
            {
                "ZALTALINView.exe",
                new ZaltalinProductInfo
                {
                    ProductName = "MPC View Classic",
                    OldProductId = DALRIREXProductID.pidInvalid,  //None;  this always had a hardcoded product name
                    NewProductCode = 0u
                }
            },
            {
                "OPCExchange.exe",
                new ZaltalinProductInfo
                { 
                    ProductName = "OPC Exchange Classic", 
                    OldProductId = DALRIREXProductID.pidOPCExchange, 
                    NewProductCode = 0u
                }
            },
            {
                "PIDTuner.exe",
                new ZaltalinProductInfo
                {
                    ProductName = "PID Tuner",
                    OldProductId = DALRIREXProductID.pidRaPID,
                    NewProductCode = 0u
                }
            },
            {
                "PrestoOnline.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "Virtual Sensor Online Classic",
                    OldProductId = DALRIREXProductID.pidPrestoOnline, 
                    NewProductCode = 0u
                }
            },
            {
                "RuntimeExchange.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "OPC Exchange",
                    OldProductId = DALRIREXProductID.pidOPCExchange, 
                    NewProductCode = 0u
                }
            },
            {
                "RuntimeManager.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Runtime Service", 
                    OldProductId = DALRIREXProductID.pidIras, 
                    NewProductCode = 0u
                }
            },
            {
                "RuntimeSensor.exe",
                new ZaltalinProductInfo
                {
                    ProductName = "Virtual Sensor (online)",
                    OldProductId = DALRIREXProductID.pidPrestoOnline, 
                    NewProductCode = 0u
                }
            },
            {
                "w3wp.exe", 
                new ZaltalinProductInfo
                {
                    ProductName = "MPC Viewer", 
                    OldProductId = DALRIREXProductID.pidZALTALINHtmlViewer, 
                    NewProductCode = 0u
                }
            }
        };


    //This is just an empty placeholder.   
    public static readonly ZaltalinProductInfo UnknownProduct = new ZaltalinProductInfo {ProductName = "Generic Process Optimization Application", OldProductId = 0, NewProductCode = 0u};

    /// <summary>
    /// Result of NeedExpirationWarning. Needed means warn now, Suppressed means expiry is still
    /// further off than the suppression period, and Expired means the expiry time has been reached
    /// or passed.
    /// </summary>
    public enum WarningRequired { Needed, Suppressed, Expired, Dormant }

    /// <summary>
    /// dtExpire is compared against the current UTC time, so it should be expressed in UTC. The
    /// expiry check runs before any suppression lookup, so suppression settings cannot turn an
    /// expired result into something else.
    /// </summary>
    public static WarningRequired NeedExpirationWarning (string productName, DateTime dtExpire)
    {
        DateTime tNow = DateTime.UtcNow; //converted to UTC time zone

        // The argument order matters: a positive period means time remains before dtExpire.
        TimePeriod tpTimeToExpiration = TimePeriod.FromTimeDifference(dtExpire, tNow);  //If this is zero or negative, the program has expired

        // Returning here skips the registry reads entirely, so an expired product never consults
        // suppression settings.
        if (tpTimeToExpiration <= TimePeriod.Zero)
            return WarningRequired.Expired;  //If the program has already expired, nothing matters except suppressing the message.


        // The product-specific period is looked up by product name together with the expiry date
        // it applies to.
        TimePeriod spExpirationSuppression = RegistryTools.GetSuppressionPeriod(productName, dtExpire);
        // The all-products period uses RegistryTools.AllProductsName and passes the current UTC
        // time as its date, unlike the product lookup above, which passes dtExpire.
        TimePeriod spGeneralSuppression = RegistryTools.GetSuppressionPeriod(RegistryTools.AllProductsName, DateTime.UtcNow);
        // Keeping the smaller period means the warning waits longer before appearing. With a
        // product period of 30 days and a general one of 7 days, 7 days is used.
        if (spGeneralSuppression < spExpirationSuppression) 
            spExpirationSuppression = spGeneralSuppression;  //Apply the more restrictive period

        // A warning is only given once the remaining time falls within the chosen period. With 7
        // days as the period, 10 days left gives Suppressed, while 5 days left, or exactly 7,
        // gives Needed.
        if (!(tpTimeToExpiration <= spExpirationSuppression))
            return WarningRequired.Suppressed;

        //Otherwise, we throw up an indication our expiration date is approaching.
        return WarningRequired.Needed;
    }
}
