namespace AxOPC4ZALTALIN
{

    /// <summary>
    /// Argument of _IServerBrowserEvents_HostChangedEventHandler. Nothing reads a member of it,
    /// and the code does not name its field, so it declares none.
    /// </summary>
    public class _IServerBrowserEvents_HostChangedEvent
    {
    }
}
