namespace GARTEFEN.WildRose.DICOM.Module;

/// <summary>
/// The peer (AE title, host, port) and our own AE title for one association.
/// </summary>
public class WD_ConnectionInfo
{
    public string RemoteAE { get; set; } = string.Empty;
    public string RemoteHost { get; set; } = string.Empty;
    public int RemotePort { get; set; }
    public string LocalAE { get; set; } = string.Empty;

    public WD_ConnectionInfo() { }

    public WD_ConnectionInfo(string remoteAE, string remoteHost, int remotePort, string localAE)
    {
        RemoteAE = remoteAE;
        RemoteHost = remoteHost;
        RemotePort = remotePort;
        LocalAE = localAE;
    }
}
