using System.Reflection;
using System.ServiceProcess;
using System.Xml;
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Modality;
using GARTEFEN.WildRose.Gateway.Receiver;
using GARTEFEN.WildRose.Imaging.Magick;
using GARTEFEN.WildRose.License;
using GARTEFEN.WildRose.WLogging;
using Microsoft.Extensions.Logging;
using RENROTEC.Share;

namespace RENROTEC.Service;

/// <summary>
/// Runs the one gateway whose config is Gateway\&lt;service name&gt;.xml. The service name is the
/// first argument, or else this program's own file name (RENROTEC.Service.&lt;name&gt;.exe).
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        Magick_Native.LoadFirst();
        DM_Common.License = WL_License.Validate(DM_Common.SerialInfo);
        string serviceName = args.Length > 0 ? args[0] : Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly()!.Location);
        var gateway = new ServiceGateway(serviceName);

        // The trial keeps service mode off, as FormSetting does.
        if (DM_Config.Load().IsServiceMode && !DM_Common.IsTrial)
        {
            ServiceBase.Run(new GatewayService(gateway, serviceName));
            return 0;
        }

        if (!gateway.Start()) return 1;

        // Console mode: Ctrl+C or the end of standard input stops the gateway.
        using var stop = new ManualResetEvent(false);
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
        stop.WaitOne();

        gateway.Stop();
        return 0;
    }
}

/// <summary>
/// The gateway of one service with its loggers and its backup cleaner.
/// </summary>
public sealed class ServiceGateway(string serviceName)
{
    private ILoggerFactory? _LoggerFactory;
    private IWGR_Receiver? _Receiver;
    private DM_Cleaner? _Cleaner;

    /// <summary>
    /// False once the receiver has stopped, also when it stopped itself (folder missing, port in use).
    /// </summary>
    public bool IsRunning => (_Receiver as WGR_Receiver)?.IsRunning ?? false;

    public bool Start()
    {
        DM_Config conf = DM_Config.Load();
        string configPath = DM_Convension.GetServiceConfigFilePath(serviceName);

        // The gateway's name (for its log and backup folders) is read from its config first.
        WGC_Basic basic = new();
        try
        {
            XmlDocument xml = new();
            xml.Load(configPath);
            basic.ReadFromXml(xml.DocumentElement!);
            basic.EnsureConfig();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Cannot read gateway config {configPath}: {ex.Message}");
            return false;
        }

        WGM_Global.BackupRootFolder = conf.BackupFolder;

        WL_LoggerFilter filter = new() { MinLevel = conf.LogLevel };
        _LoggerFactory = new LoggerFactory(
        [
            new WL_ConsoleLoggerProvider(filter),
            new WL_FileLoggerProvider(DM_Convension.GetServiceLogFolder(serviceName, basic.Name), serviceName, filter)
        ]);
        ILogger logger = _LoggerFactory.CreateLogger(serviceName);

        RegisterModalities();

        var result = WGM_ModalityFactory.LoadGateway(configPath, _LoggerFactory, out _Receiver);
        if (result.IsFailed || _Receiver == null)
        {
            logger.LogError("Failed to load gateway {Config}: {Error}", configPath, result.ErrorMessage);
            return false;
        }

        // Sources are backed up into this service's subfolder of the backup root, the one its
        // cleaner cleans.
        ((WGR_Receiver)_Receiver).Parser.BackupSubFolder = DM_Convension.GetServiceSubFolderName(serviceName, basic.Name);
        _Receiver.StartGateway(null);

        _Cleaner = new DM_Cleaner(serviceName, basic.Name, basic.BackupPeriod, logger);
        _Cleaner.StartThread();

        logger.LogInformation("Service {Service} started: {Gateway}", serviceName, basic.Name);
        return true;
    }

    public void Stop()
    {
        _Receiver?.StopGateway();
        _Cleaner?.StopThread();
        _LoggerFactory?.Dispose();
    }

    /// <summary>
    /// Every modality plug-in registers its models with the factory before a gateway is loaded.
    /// </summary>
    public static void RegisterModalities()
    {
        GARTEFEN.WildRose.Gateway.MIBEMEX.MIBEMEX.RegisterAll();
        GARTEFEN.WildRose.Gateway.PT001.PT001.RegisterAll();
        GARTEFEN.WildRose.Gateway.AE001.AE001.RegisterAll();
    }
}

/// <summary>
/// The same gateway when the service manager starts the program.
/// </summary>
internal sealed class GatewayService : ServiceBase
{
    private readonly ServiceGateway _Gateway;

    public GatewayService(ServiceGateway gateway, string serviceName)
    {
        _Gateway = gateway;
        ServiceName = serviceName;
    }

    protected override void OnStart(string[] args)
    {
        if (!_Gateway.Start()) Stop();
    }

    protected override void OnStop() => _Gateway.Stop();
}
