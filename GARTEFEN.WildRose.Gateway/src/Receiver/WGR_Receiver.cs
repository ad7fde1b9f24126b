/*
 * Base for gateway receivers that run on a parameterized thread whose parameter is their own
 * ConfigContainer. Each receiver collects its settings objects into that container, saves and
 * loads them together as one XML file rooted at GARTEFENGatewayConfig, and forwards received items
 * to an optional parser. SetParser gives the parser the same container. StartGateway starts the
 * thread with that container, and StopGateway cancels the parser before stopping the thread.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Gateway.Model;
using GARTEFEN.WildRose.WClass;
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace GARTEFEN.WildRose.Gateway.Receiver
{
    public abstract class WGR_Receiver : WC_ParameterizedThread<WGC_ConfigContainer>, IWGR_Receiver, IW_FileOpenSave, IW_XmlReadWrite
    {
        /// <summary>
        /// Every use is null-conditional, so without a parser Parsing silently does nothing.
        /// </summary>
        protected IWG_Parser _Parser;
        public IWG_Parser Parser => _Parser;
        public WGC_ConfigContainer ConfigContainer { get; } = new WGC_ConfigContainer();
        public WGC_Basic BasicConfig { get; set; } = new WGC_Basic();
        
        public WGR_Receiver(ILogger logger) : base(logger) 
        {
            // The base constructor runs before a subclass constructor, so BasicConfig is the first
            // entry in the container and is written first to XML.
            this.ConfigContainer.Add(this.BasicConfig);
        }

        public void SetParser(IWG_Parser parset)
        {
            _Parser = parset;
            // The parser receives the container itself, so it sees the same settings objects the
            // receiver reads.
            _Parser?.InjectConfigContainer(this.ConfigContainer);
        }

        public void Parsing(object source)
        {
            // Accepts any object: the HTTP receiver passes a WGM_FileCollection and the meta
            // receiver a WGM_BundleSource.
            _Parser?.AddSource(source);
        }

        public void WriteToXml(XmlDocument doc, XmlNode node)
        {
            foreach (var config in this.ConfigContainer)
            {
                // Each settings object writes its own nodes under the same parent, in container
                // order.
                config.WriteToXml(doc, node);
            }
        }
        public void ReadFromXml(XmlNode node)
        {
            foreach (var config in this.ConfigContainer)
            {
                config.ReadFromXml(node);
            }
        }
        public WC_Result SaveAsFile(string saveFilePath, bool deleteOnFailure = true)
        {
            bool saveStarted = false;
            try
            {
                if (!WC_Func.EnsureFilePath(saveFilePath))
                {
                    throw new ArgumentException("Invalid file path", nameof(saveFilePath));
                }

                var doc = new XmlDocument();
                var decl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(decl);

                var root = doc.CreateElement("GARTEFENGatewayConfig");
                doc.AppendChild(root);

                // 현재 인스턴스가 가진 설정들을 루트에 기록
                this.WriteToXml(doc, root);

                // Set just before Save, so a failure while building the document never deletes a
                // file that already exists at that path; only a failure during the save itself
                // does.
                saveStarted = true;
                doc.Save(saveFilePath);
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                /// 필요시 파일 삭제
                if (deleteOnFailure && saveStarted && File.Exists(saveFilePath))
                {
                    File.Delete(saveFilePath);
                }

                return WC_Result.Fail(ex);
            }
        }

        public WC_Result OpenFromFile(string openFilePath)
        {
            try
            {
                if (!File.Exists(openFilePath))
                {
                    throw new FileNotFoundException("File not found", openFilePath);
                }

                var doc = new XmlDocument();
                doc.Load(openFilePath);

                var root = doc.DocumentElement;
                // A document with any other root element is rejected as an XmlException and
                // returned as a failure.
                if (root == null || root.LocalName != "GARTEFENGatewayConfig")
                {
                    throw new XmlException("Expected <GARTEFENGatewayConfig> element.");
                }
                this.ReadFromXml(root);
                // EnsureAll runs after every settings object has been read, with this receiver
                // passed in.
                this.EnsureConfig();
                return WC_Result.Ok();
            }
            catch (Exception ex)
            {
                return WC_Result.Fail(ex);
            }
        }

        protected override void ThreadProc(object threadParam)
        {
            this.Logger?.LogInformation("[{Receiver}] started.", this.BasicConfig.Name);
            // The start and stop log lines surround the whole thread run and are labeled with
            // BasicConfig.Name.
            base.ThreadProc(threadParam);
            this.Logger?.LogInformation("[{Receiver}] stopped.", this.BasicConfig.Name);
        }
        public void EnsureConfig()
        {
            this.ConfigContainer.EnsureAll(this);
        }
        public void StartGateway(CancellationToken? externalToken)
        {
            this.StartThread(ConfigContainer, externalToken);
        }

        public void StopGateway()
        {
            // The parser is cancelled before the receiver thread is stopped.
            _Parser?.Cancel();
            StopThread();
        }

        /// <summary>
        /// Connects the polled share with its credentials (a local folder needs none); a failure
        /// is logged as a warning and returned.
        /// </summary>
        protected WC_Result ConnectShare(string uncPath, string userId, string password)
        {
            WC_Result connect = WIN_NetDrive.Connect(uncPath, userId, password);
            if (connect.IsFailed)
            {
                Logger?.LogWarning(connect.Error, "Failed to connect to {UNC}: {error}", uncPath, connect.ErrorMessage);
            }
            return connect;
        }

        /// <summary>
        /// 디버깅 텍스트 출력 (EnableDebug 설정 시에만 출력)
        /// </summary>
        /// <param name="message"></param>
        protected void DebugLog(string message)
        {
            if (this.BasicConfig.EnableDebug)
            {
                // Logged at Debug level, so the logger's own level filter also has to let it
                // through.
                this.Logger?.LogDebug("#DEBUG# {Message}", message);
            }
        }

    }
}
