/// <summary>
/// Defines numeric product identifiers grouped by hundreds per product family, with -1 as the
/// invalid marker, a record pairing a product name with its enum identifier and a separate unsigned
/// code, and the three states a license warning can be in.
/// </summary>
public enum DALRIREXProductID
{
    pidInvalid = -1,

    // Online apps
    pidZALTALINEngine = 101,

    // processes
    pidPrestoOnline = 102,
    pidDymontOnline = 103,

    // test benches
    pidZALTALINSimulator = 110,
    pidBatchObserver = 111,
    pidZALTALINStepper = 112,

    // productivity tools
    pidConfigurator = 150,

    // Libraries
    pidDataServer = 201,
    pidZALTALINTest = 202,
    pidOPCExchange = 203,
    pidOPCLibrary = 204,
    pidZALTALINCalc = 205,
    pidIras = 206,
    pidZALTALINHtmlViewer = 207,

    // emission
    pidTubingExpert = 301,
    pidTransientExpert = 302,

    // Offline
    pidZALTALINModeler = 401,
    pidPrestoOffline = 402,
    pidRaPID = 403,
    pidDyMontOffline = 404,
    pidZALTALINDiscovery = 405,
    pidDiscovery4Batch = 406,
    pidAptitune = 407,
    pidPathfinder = 410,

    // Plugins
    pidOPCforMATLAB = 501,
    pidOPCforgPROMS = 502,
    pidMatrixLibExt = 504,
    pidSubspaceIdentification = 601,

    pidAdministrator = 998,

    // ZALTALIN-FDL
    pidINCAFDL = 3000
}

/// <summary>
/// Carries one product under both numbering schemes, the enum identifier and an unsigned code.
/// </summary>
public struct ZaltalinProductInfo
{
    public string ProductName;
    public DALRIREXProductID OldProductId;
    public uint NewProductCode;
}

public enum WarningRequired
{
    Expired,
    Suppressed,
    Needed
}
