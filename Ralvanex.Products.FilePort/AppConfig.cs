/*
 * Holds the settings of one download site and moves them between memory, an XML config file and
 * per-process lock files. A constructor picks the site folder and config path, builds the encoding
 * list, makes sure a server object exists, and then applies defaults when the file is missing or
 * reads the file when it exists. Reading walks an XmlReader from the root element named after the
 * application and hands each element to ReadXmlNode, whose text values pass through
 * SetXmlElementValueToPropaty and SetValueToPropatyFromString, while WriteDataToXml writes the
 * same element names back. Lock files named by process id sit beside the config file and are
 * matched against running processes to tell whether another instance is using that site.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Diagnostics;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// Field initializers give the starting values, and SetDefaultValue overrides only part of
    /// them. When a config file exists SetDefaultValue is not run, so every field the file leaves
    /// out keeps its initializer, which is 0 for logTerm, retryInterval and retryCount and null for
    /// defaultDestDir and files.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// アプリケーション名
        /// </summary>
        public const string ApplicationName = "FilePort";
        /// <summary>
        /// 作成者
        /// </summary>
        public const string Distributer = "Ralvanex";
        /// <summary>
        /// デフォルトのログファイル保持日数
        /// </summary>
        public const int DefaultLogTerm = 5;
        /// <summary>
        /// デフォルトのリトライ間隔（ミリ秒）
        /// </summary>
        public const int DefaultRetryInterval = 3000;
        /// <summary>
        /// デフォルトのリトライ回数
        /// </summary>
        public const int DefaultRetryCount = 3;
        /// <summary>
        /// デフォルトのサーバチェック間隔（ミリ秒）
        /// </summary>
        public const int DefaultServerInterval = 60000;
        /// <summary>
        /// デフォルトの設定ファイル名
        /// </summary>
        public const string DefaultConfigFileName = "FilePort.config";
        public const string DefaultSiteNameString = "<デフォルト>";
        /// <summary>
        /// Name of the folder under the user data root that holds the default site's config file
        /// and, by default, its Download and Log folders.
        /// </summary>
        public const string DefaultSiteDirectoryName = "DefaultSite";

        /// <summary>
        /// 設定ファイルのパス
        /// </summary>
        private string configFilePath;
        /// <summary>
        /// Set only by the constructor. Its folder is where WriteDataToXml saves and where the lock
        /// files are created and scanned.
        /// </summary>
        public string ConfigFilePath
        {
            get
            {
                return this.configFilePath;
            }
        }
        /// <summary>
        /// ユーザーデータルートディレクトリ 
        /// </summary>
        private string userDataDirectory = null;
        /// <summary>
        /// サイトディレクトリ
        /// </summary>
        private string siteDirectory = null;

        /// <summary>
        /// WriteDataToXml is the only writer. A folder failure replaces it with that message;
        /// otherwise it is cleared and then gets one line per write error, so it is empty after a
        /// successful save.
        /// </summary>
        private string errorMessage = "";
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
        }


        /// <summary>
        /// サーバ情報
        /// </summary>
        private ServerInfo server = null;
        /// <summary>
        /// The constructor always leaves a ServerInfo here. WriteDataToXml and Copy read its
        /// members directly, and ReadXmlNode creates a new one if it is null when a Server element
        /// appears.
        /// </summary>
        public ServerInfo Server
        {
            get
            {
                return this.server;
            }
            set
            {
                this.server = value;
            }
        }


        /// <summary>
        /// デバッグモードフラグ
        /// </summary>
        private bool debug = false;
        /// <summary>
        /// Read from and written to the top-level Debug element; SetDefaultValue sets it back to
        /// false.
        /// </summary>
        public bool Debug
        {
            get
            {
                return this.debug;
            }
            set
            {
                this.debug = value;
            }
        }


        /// <summary>
        /// 保存先ディレクトリ
        /// </summary>
        private string defaultDestDir;
        /// <summary>
        /// Defaults to the Download folder under the site folder, and is stored in the Dir
        /// attribute of the DefaultDestination element rather than as element text.
        /// </summary>
        public string DefaultDestDir
        {
            get
            {
                return this.defaultDestDir;
            }
            set
            {
                this.defaultDestDir = value;
            }
        }


        /// <summary>
        /// ログディレクトリ
        /// </summary>
        private string logDir = "";
        /// <summary>
        /// Defaults to the Log folder under the site folder, and is stored as the Dir child of the
        /// Log element.
        /// </summary>
        public string LogDir
        {
            get
            {
                return this.logDir;
            }
            set
            {
                this.logDir = value;
            }
        }


        /// <summary>
        /// ログ保持日数
        /// </summary>
        private int logTerm;
        /// <summary>
        /// Defaults to 5 in SetDefaultValue and is stored as the Term child of the Log element; a
        /// Term that is not a whole number is skipped and the current value kept.
        /// </summary>
        public int LogTerm
        {
            get
            {
                return this.logTerm;
            }
            set
            {
                this.logTerm = value;
            }
        }


        /// <summary>
        /// リトライ間隔(ミリ秒)
        /// </summary>
        private int retryInterval;
        /// <summary>
        /// Default 3000 ms; stored as Interval under Retry, which is a different element from the
        /// Interval under Server.
        /// </summary>
        public int RetryInterval
        {
            get
            {
                return this.retryInterval;
            }
            set
            {
                this.retryInterval = value;
            }
        }


        /// <summary>
        /// リトライ回数
        /// </summary>
        private int retryCount;
        /// <summary>
        /// Default 3; stored as the Count child of the Retry element.
        /// </summary>
        public int RetryCount
        {
            get 
            {
                return this.retryCount;
            }
            set 
            {
                this.retryCount = value;
            }
        }


        /// <summary>
        /// ファイル情報
        /// </summary>
        private GetFileInfo files;
        /// <summary>
        /// Null until SetDefaultValue or a FileList element creates it, so after reading a file
        /// that has no FileList this returns null.
        /// </summary>
        public GetFileInfo Files
        {
             get
             {
                 return this.files;
             }
             set
             {
                 this.files = value;
             }
        }


        /// <summary>
        /// 起動時にフォームを表示するか
        /// </summary>
        private bool showWindowWhenStartup = true;
        public bool ShowWindowWhenStartup
        {
            get
            {
                return this.showWindowWhenStartup;
            }
            set
            {
                this.showWindowWhenStartup = value;
            }
        }


        /// <summary>
        /// 起動時、すぐ処理を開始するか
        /// </summary>
        private bool doProcessSoon = true;
        public bool DoProcessSoon
        {
            get
            {
                return this.doProcessSoon;
            }
            set
            {
                this.doProcessSoon = value;
            }
        }


        /// <summary>
        /// ＦＴＰサーバの210/226の返事をチェックし、サーバからの応答が確認できた時点でダウンロード処理を終了するか？
        /// </summary>
        private bool checkFtpStrAndEnd = false;
        /// <summary>
        /// Not reset by SetDefaultValue, so it keeps its false initializer unless the config file
        /// sets it.
        /// </summary>
        public bool CheckFtpStrAndEnd
        {
            get
            {
                return this.checkFtpStrAndEnd;
            }
            set
            {
                this.checkFtpStrAndEnd = value;
            }
        }


        /// <summary>
        /// Read from the SrcCharCode attribute of ConvertTextFileEncoding, which sets it to null
        /// when that attribute is missing; the built-in choices are in CharCodeList.
        /// </summary>
        private string srcCharCode = "shift_jis";
        public string SrcCharCode
        {
            get
            {
                return this.srcCharCode;
            }
            set
            {
                this.srcCharCode = value;
            }
        }


        /// <summary>
        /// Handled like SrcCharCode, through the DestCharCode attribute of the same element.
        /// </summary>
        private string destCharCode = "utf-8";
        public string DestCharCode
        {
            get
            {
                return this.destCharCode;
            }
            set
            {
                this.destCharCode = value;
            }
        }


        /// <summary>
        /// Not stored in the config file. SetCharCodeList fills it with four encoding names
        /// whenever an instance is built, and Copy gives the copy a fresh built-in list rather than
        /// this one.
        /// </summary>
        private List<string> charCodeList;
        public List<string> CharCodeList
        {
            get
            {
                return this.charCodeList;
            }
            set
            {
                this.charCodeList = value;
            }
        }


        /// <summary>
        /// Stored as the IsConvert attribute; a ConvertTextFileEncoding element that has other
        /// attributes but no IsConvert turns it off.
        /// </summary>
        private bool convertTextEncoding = false;
        public bool ConvertTextEncoding
        {
            get
            {
                return this.convertTextEncoding;
            }
            set
            {
                this.convertTextEncoding = value;
            }
        }


        /// <summary>
        /// 拡張子 
        /// </summary>
        private string convertFileExtention = "txt";
        /// <summary>
        /// Stored as the Extention attribute, spelled the same way in reader and writer, so
        /// renaming it on one side only would stop saved files from loading this value.
        /// </summary>
        public string ConvertFileExtention
        {
            get
            {
                return this.convertFileExtention;
            }
            set
            {
                this.convertFileExtention = value;
            }
        }


        /// <summary>
        /// 改行コードを除去するか
        /// </summary>
        private bool removeCrLfCode = false;
        /// <summary>
        /// Stored as the RemoveCrLfCode attribute of ConvertTextFileEncoding and not reset by
        /// SetDefaultValue.
        /// </summary>
        public bool RemoveCrLfCode
        {
            get
            {
                return this.removeCrLfCode;
            }
            set
            {
                this.removeCrLfCode = value;
            }
        }

        /// <summary>
        /// ＭＤ５チェックするか
        /// </summary>
        private bool enableCheckMD5 = false;
        /// <summary>
        /// Top-level EnableCheckMD5 element; SetDefaultValue leaves it as it is.
        /// </summary>
        public bool EnableCheckMD5
        {
            get
            {
                return this.enableCheckMD5;
            }
            set
            {
                this.enableCheckMD5 = value;
            }
        }


        /// <summary>
        /// サーバのＭＤ５チェックするか
        /// </summary>
        private bool preCheckServerMD5 = false;
        /// <summary>
        /// Top-level PreCheckServerMD5 element; SetDefaultValue leaves it as it is.
        /// </summary>
        public bool PreCheckServerMD5
        {
            get
            {
                return this.preCheckServerMD5;
            }
            set
            {
                this.preCheckServerMD5 = value;
            }
        }


        /// <summary>
        /// ＭＤ５ファイルを取得するか
        /// </summary>
        private bool includeMD5File = false;
        /// <summary>
        /// Top-level IncludeMD5File element; SetDefaultValue leaves it as it is.
        /// </summary>
        public bool IncludeMD5File
        {
            get
            {
                return this.includeMD5File;
            }
            set
            {
                this.includeMD5File = value;
            }
        }


        /// <summary>
        /// 「閉じる」ボタンクリックで通知領域に格納するか
        /// </summary>
        private bool onClickCloseButtonToDispose = true;
        public bool OnClickCloseButtonToDispose
        {
            get
            {
                return this.onClickCloseButtonToDispose;
            }
            set
            {
                this.onClickCloseButtonToDispose = value;
            }
        }


        /// <summary>
        /// 自動でダウンロードを開始する
        /// </summary>
        private bool autoDownload = false;
        /// <summary>
        /// Reset to false by SetDefaultValue and stored as a top-level element.
        /// </summary>
        public bool AutoDownload
        {
            get
            {
                return this.autoDownload;
            }
            set
            {
                this.autoDownload = value;
            }
        }


        /// <summary>
        /// ダウンロード後に自動で終了する
        /// </summary>
        private bool exitWhenDownloaded = false;
        /// <summary>
        /// Not reset by SetDefaultValue, so only the file or a setter changes it from false.
        /// </summary>
        public bool ExitWhenDownloaded
        {
            get
            {
                return this.exitWhenDownloaded;
            }
            set
            {
                this.exitWhenDownloaded = value;
            }
        }


        /// <summary>
        /// The empty path makes the constructor use the default site folder and config file under
        /// the user's Documents folder.
        /// </summary>
        public AppConfig()
            : this("")
        {
        }


        /// <summary>
        /// Any non-empty path is taken as the config file itself, and its folder becomes the site
        /// folder, whether or not the file exists yet.
        /// </summary>
        public AppConfig(string filePath)
        {
            Constractor(filePath);
        }


        /// <summary>
        /// Per-user data root: Documents\Ralvanex\FilePort. The folder is not created here.
        /// </summary>
        public static string GetDefaultUserDataDirectory()
        {
            // The distributer and application names are joined into one relative folder, which is
            // then placed under the Documents folder; GetDefaultSiteDirectory and
            // GetDefaultConfigFile build on this result.
            string distDir = Path.Combine(AppConfig.Distributer, AppConfig.ApplicationName);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), distDir);
        }


        /// <summary>
        /// Appends "DefaultSite" to the user data root; IsDefaultConfig compares config folders
        /// against exactly this string.
        /// </summary>
        public static string GetDefaultSiteDirectory()
        {
            string appDataDir = AppConfig.GetDefaultUserDataDirectory();
            return Path.Combine(appDataDir, AppConfig.DefaultSiteDirectoryName);
        }


        /// <summary>
        /// Appends "FilePort.config" to the default site folder, the path used when the constructor
        /// gets an empty string.
        /// </summary>
        public static string GetDefaultConfigFile()
        {
            string siteDir = AppConfig.GetDefaultSiteDirectory();
            return Path.Combine(siteDir, AppConfig.DefaultConfigFileName);
        }


        /// <summary>
        /// アプリケーション設定クラスのコンストラクタ
        /// ユーザディレクトリ、サイト別ディレクトリの設定を行う
        /// 指定したconfigファイルがない場合はデフォルト値を設定する
        /// </summary>
        /// <param name="filePath">設定ファイルのパス</param>
        private void Constractor(string filePath)
        {
            // Always the Documents-based root, even when a custom config path is given.
            this.userDataDirectory = AppConfig.GetDefaultUserDataDirectory();

            // Only an exact empty string picks the default. A null filePath goes to the else
            // branch.
            if (filePath == string.Empty)
            {
                this.siteDirectory = AppConfig.GetDefaultSiteDirectory();
                this.configFilePath = AppConfig.GetDefaultConfigFile();
            }
            else
            {
                // For a bare file name such as "FilePort.config", GetDirectoryName returns an
                // empty string, so the site folder is empty and the Download and Log defaults
                // become the relative paths "Download" and "Log".
                this.siteDirectory = Path.GetDirectoryName(filePath);
                this.configFilePath = filePath;
            }

            // Built before any reading so the list exists whichever branch follows.
            SetCharCodeList();

            // Ensures a server object exists even when the file has no Server element or is
            // missing.
            if (this.server == null)
            {
                this.server = new ServerInfo();
            }

            // A missing file gets the defaults and is not created here; writing it is left to
            // WriteDataToXml.
            if (File.Exists(this.configFilePath) == false)
            {
                SetDefaultValue();
                return;
            }

            // No defaults are applied first on this path. If parsing stops on an error, elements
            // read before it stay applied and the rest keep their initializer values.
            ReadConfigFile();
        }


        /// <summary>
        /// アプリケーション設定のデフォルト値を設定
        /// </summary>
        public void SetDefaultValue()
        {
            //server information
            if (this.server == null)
            {
                this.server = new ServerInfo();
            }

            this.server.SetDefaultValue();
            // Overrides the value given by the server's own SetDefaultValue with the
            // application-wide default of 60000 ms.
            this.server.Interval = AppConfig.DefaultServerInterval;

            // An existing file list is kept with its entries; only a missing container is created.
            if (files == null)
            {
                files = new GetFileInfo();
            }

            // Only debug and the fields set after it are reset; checkFtpStrAndEnd,
            // exitWhenDownloaded, the three MD5 flags and the encoding settings keep their current
            // values.
            this.debug = false;
            // The Download and Log defaults sit under the site folder, so each site keeps its own
            // copies.
            this.defaultDestDir = Path.Combine(this.siteDirectory, "Download");
            this.logTerm = AppConfig.DefaultLogTerm;
            this.logDir = Path.Combine(this.siteDirectory, "Log");
            this.retryInterval = AppConfig.DefaultRetryInterval;
            this.retryCount = AppConfig.DefaultRetryCount;
            this.showWindowWhenStartup = true;
            this.doProcessSoon = true;
            this.onClickCloseButtonToDispose = true;
            this.autoDownload = false;
        }


        /// <summary>
        /// 指定されたパスのコンフィグファイルを読み込む
        /// このメソッドを実行するとき以前に読み込んだファイルから、設定された情報はクリアされない
        /// </summary>
        public bool ReadConfigFile()
        {
            // Reads the file this instance was built with; the constructor calls it when that file
            // exists.
            return ReadConfigFile(this.configFilePath);
        }


        /// <summary>
        /// 指定されたパスのコンフィグファイルを読み込む
        /// このメソッドを実行するとき以前に読み込んだファイルから、設定された情報はクリアされない
        /// </summary>
        /// <param name="cfgPath">読み込むコンフィグファイルのパス</param>
        public bool ReadConfigFile(string cfgPath)
        {
            // A missing file returns false and changes nothing.
            if (File.Exists(cfgPath) == false)
            {
                return false;
            }

            // Comments and whitespace-only nodes are dropped, so a single Read from a start tag
            // lands directly on its text or end tag, which SetXmlElementValueToPropaty relies on.
            XmlReaderSettings xs = new XmlReaderSettings();
            xs.IgnoreComments = true;
            xs.IgnoreWhitespace = true;
            XmlReader xml = null;

            try
            {
                //ファイルを読み込む
                xml = XmlReader.Create(cfgPath, xs);
                // Only elements inside the root element named after the application are applied,
                // and any other root is skipped without error. Values already set on this object
                // stay as they are unless the file replaces them.
                while (xml.Read())
                {
                    // The comparison is case-sensitive, so a root spelled "fileport" is not read.
                    // Once the root start tag is found, the inner loop reads to the end of the
                    // document, so the outer loop ends right after.
                    if (string.Compare(xml.LocalName, AppConfig.ApplicationName) == 0)
                    {
                        //xml タグ読み込み開始
                        while (xml.Read())
                        {
                            // Only element nodes are dispatched. Each ReadXmlNode case consumes
                            // its own children and end tag where it has them, and anything else at
                            // this level, such as text or end tags, is passed over.
                            if (xml.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                ReadXmlNode(xml);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception from the reader, such as malformed XML, returns false; values
                // applied before the error are not undone.
                return false;
            }
            finally
            {
                try
                {
                    // xml is null when XmlReader.Create throws, and the empty catch absorbs the
                    // resulting exception.
                    xml.Close();
                }
                catch
                {
                }
            }

            // True means the file opened and was read to the end, even if it had no FilePort root
            // and nothing was applied.
            return true;
        }


        /// <summary>
        /// Called with the reader on a start tag. Names not listed here do nothing, and their child
        /// elements then come back to the caller's loop and are dispatched by name too, so a known
        /// element nested inside an unknown one is still applied.
        /// </summary>
        private void ReadXmlNode(XmlReader xml)
        {
            string localName = xml.LocalName;

            switch (localName)
            {
                case "Debug":
                    // Pattern used for every scalar below: the value stays null when the element
                    // is empty or its text does not parse, and the field is then left alone. For
                    // bool targets any text other than "true" in any case gives false, so "yes"
                    // turns the flag off.
                    object debugObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref debugObj, typeof(bool));
                    if (debugObj != null)
                    {
                        this.debug = (bool)debugObj;
                    }
                    break;

                case "Server":
                    // Created here as well, so a Server element is applied even after Server was
                    // set to null.
                    if (this.server == null)
                    {
                        this.server = new ServerInfo();
                    }
                    // Server is read as a flat sequence of child elements up to its end tag, so
                    // its children may come in any order. Children with unknown names are passed
                    // over.
                    while (xml.Read())
                    {
                        localName = xml.LocalName;
                        // After a child's text is converted the reader sits on a text node whose
                        // name is empty, so no case matches. The next Read reaches the child's end
                        // tag, whose name does match, but SetXmlElementValueToPropaty returns at
                        // once for end tags and the value stays null, so nothing is assigned
                        // twice.
                        switch (localName)
                        {
                            case "HostName":
                                object hostObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref hostObj, typeof(string));
                                {
                                    // Because empty content leaves the value null, an empty
                                    // HostName element keeps the current host name instead of
                                    // clearing it.
                                    if (hostObj == null)
                                        break;
                                    this.server.HostName = (string)hostObj;
                                }
                                break;

                            case "BaseURI":
                                object baseObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref baseObj, typeof(string));
                                {
                                    if (baseObj == null)
                                        break;
                                    this.server.BaseURI = (string)baseObj;
                                }
                                break;

                            case "LoginName":
                                object userNameObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref userNameObj, typeof(string));
                                {
                                    if (userNameObj == null)
                                        break;
                                    this.server.LoginName = (string)userNameObj;
                                }
                                break;

                            case "LoginPassword":
                                object passwordObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref passwordObj, typeof(string));
                                {
                                    if (passwordObj == null)
                                        break;
                                    this.server.LoginPassword = (string)passwordObj;
                                }
                                break;

                            // Inside Server this Interval goes to the server; the Interval under
                            // Retry is read by a separate loop, so the two never mix.
                            case "Interval":
                                object intervalObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref intervalObj, typeof(int));
                                {
                                    if (intervalObj == null)
                                        break;
                                    // Text such as "60s" fails to parse, and the server keeps its
                                    // current interval.
                                    this.server.Interval = (int)intervalObj;
                                }
                                break;

                            case "EnableSsl":
                                object enableSslObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref enableSslObj, typeof(bool));
                                {
                                    if (enableSslObj == null)
                                        break;
                                    this.server.EnableSsl = (bool)enableSslObj;
                                }
                                break;

                            case "EnableUtf8":
                                object enableUtf8Obj = null;
                                this.SetXmlElementValueToPropaty(xml, ref enableUtf8Obj, typeof(bool));
                                {
                                    if (enableUtf8Obj == null)
                                        break;
                                    this.server.EnableUtf8 = (bool)enableUtf8Obj;
                                }
                                break;

                            case "CheckCert":
                                object checkCertObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref checkCertObj, typeof(bool));
                                {
                                    if (checkCertObj == null)
                                        break;
                                    this.server.CheckCert = (bool)checkCertObj;
                                }
                                break;

                            case "UsePassiveMode":
                                object usePassiveModeObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref usePassiveModeObj, typeof(bool));
                                {
                                    if (usePassiveModeObj == null)
                                        break;
                                    this.server.UsePassiveMode = (bool)usePassiveModeObj;
                                }
                                break;

                            // Text such as "21" becomes 21; text that is not a whole number or is
                            // outside the int range leaves the port unchanged.
                            case "Port":
                                object portObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref portObj, typeof(int));
                                {
                                    if (portObj == null)
                                        break;
                                    this.server.Port = (int)portObj;
                                }
                                break;

                            case "NotUseSystemProxy":
                                object notSysPrxObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref notSysPrxObj, typeof(bool));
                                if (notSysPrxObj != null)
                                {
                                    this.server.NotUseSystemProxy = (bool)notSysPrxObj;
                                }
                                break;
                        }

                        // The loop stops only at the matching end tag. If the file is cut short,
                        // reading runs to end of file and the outer loop then ends as well.
                        if (xml.NodeType == XmlNodeType.EndElement && xml.LocalName == "Server")
                        {
                            break;
                        }
                    }
                    break;

                case "DefaultDestination":
                    // An element with no attributes, as in <DefaultDestination/>, leaves the
                    // current folder unchanged.
                    if (xml.HasAttributes)
                    {
                        // GetAttribute returns null when "Dir" is absent, which overwrites any
                        // earlier value with null.
                        this.defaultDestDir = xml.GetAttribute("Dir");
                    }
                    break;

                case "Log":
                    // Same loop shape as Server: children may come in any order, unknown names are
                    // passed over, and reading stops at the Log end tag.
                    while (xml.Read())
                    {
                        switch (xml.LocalName)
                        {
                            // Dir is matched only inside Log, so the Dir attribute of
                            // DefaultDestination is never taken for it.
                            case "Dir":
                                object logDirObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref logDirObj, typeof(string));
                                if (logDirObj != null)
                                {
                                    this.logDir = (string)logDirObj;
                                }
                                break;

                            // Term text such as "7" sets 7; text that does not parse keeps the
                            // current term.
                            case "Term":
                                object logTermObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref logTermObj, typeof(int));
                                if (logTermObj != null)
                                {
                                    this.logTerm = (int)logTermObj;
                                }
                                break;
                        }

                        if (xml.NodeType == XmlNodeType.EndElement && xml.LocalName == "Log")
                        {
                            break;
                        }
                    }
                    break;

                case "Retry":
                    // Reads Retry children in any order up to the Retry end tag.
                    while (xml.Read())
                    {
                        switch (xml.LocalName)
                        {
                            // Example: <Interval>3000</Interval> here sets retryInterval to 3000
                            // and leaves the server interval alone.
                            case "Interval":
                                object intervalObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref intervalObj, typeof(int));
                                if (intervalObj != null)
                                {
                                    this.retryInterval = (int)intervalObj;
                                }
                                break;

                            // Count text such as "3" sets 3; text that does not parse keeps the
                            // current count.
                            case "Count":
                                object countObj = null;
                                this.SetXmlElementValueToPropaty(xml, ref countObj, typeof(int));
                                if (countObj != null)
                                {
                                    this.retryCount = (int)countObj;
                                }
                                break;
                        }

                        if (xml.NodeType == XmlNodeType.EndElement && xml.LocalName == "Retry")
                        {
                            break;
                        }
                    }
                    break;

                // The top-level flags from here on each follow the Debug pattern and can appear in
                // any order.
                case "ShowWindowWhenStartup":
                     object showWindowWhenStartupObj = null;
                     this.SetXmlElementValueToPropaty(xml, ref showWindowWhenStartupObj, typeof(bool));
                     if (showWindowWhenStartupObj != null)
                     {
                         this.showWindowWhenStartup = (bool)showWindowWhenStartupObj;
                     }
                     break;

                case "AutoDownload":
                    object autoDownloadObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref autoDownloadObj, typeof(bool));
                    if (autoDownloadObj != null)
                    {
                        this.autoDownload = (bool)autoDownloadObj;
                    }
                    break;

                case "ExitWhenDownloaded":
                    object exitWhenDownloadedObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref exitWhenDownloadedObj, typeof(bool));
                    if (exitWhenDownloadedObj != null)
                    {
                        this.exitWhenDownloaded = (bool)exitWhenDownloadedObj;
                    }
                    break;

                case "DoProcessSoon":
                    object doProcessSoonObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref doProcessSoonObj, typeof(bool));
                    if (doProcessSoonObj != null)
                    {
                        this.doProcessSoon = (bool)doProcessSoonObj;
                    }
                    break;

                case "OnClickCloseButtonToDispose":
                    object onClickCloseButtonToDisposeObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref onClickCloseButtonToDisposeObj, typeof(bool));
                    if (onClickCloseButtonToDisposeObj != null)
                    {
                        this.onClickCloseButtonToDispose = (bool)onClickCloseButtonToDisposeObj;
                    }
                    break;

                case "CheckFtpStrAndEnd":
                    object checkFtpStrAndEndObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref checkFtpStrAndEndObj, typeof(bool));
                    if (checkFtpStrAndEndObj != null)
                    {
                        this.checkFtpStrAndEnd = (bool)checkFtpStrAndEndObj;
                    }
                    break;

                case "IncludeMD5File":
                    object includeMD5FileObj = null;
                    this.SetXmlElementValueToPropaty(xml, ref includeMD5FileObj, typeof(bool));
                    if (includeMD5FileObj != null)
                    {
                        this.includeMD5File = (bool)includeMD5FileObj;
                    }
                    break;

                case "EnableCheckMD5":
                    object enableCheckMD5Obj = null;
                    this.SetXmlElementValueToPropaty(xml, ref enableCheckMD5Obj, typeof(bool));
                    if (enableCheckMD5Obj != null)
                    {
                        this.enableCheckMD5 = (bool)enableCheckMD5Obj;
                    }
                    break;

                case "PreCheckServerMD5":
                    object preCheckServerMD5Obj = null;
                    this.SetXmlElementValueToPropaty(xml, ref preCheckServerMD5Obj, typeof(bool));
                    if (preCheckServerMD5Obj != null)
                    {
                        this.preCheckServerMD5 = (bool)preCheckServerMD5Obj;
                    }
                    break;

                case "ConvertTextFileEncoding":
                    //encoding
                    if (xml.HasAttributes)
                    {
                        object isConvertObj;
                        // A missing IsConvert gives a null string, which the bool conversion turns
                        // into false, so isConvertObj is never null and conversion is switched
                        // off.
                        this.SetValueToPropatyFromString(xml.GetAttribute("IsConvert"), out isConvertObj, typeof(bool));
                        if (isConvertObj != null)
                        {
                            this.convertTextEncoding = (bool)isConvertObj;
                        }

                        // Any of these attributes that is missing sets its field to null rather
                        // than keeping the default.
                        this.convertFileExtention = xml.GetAttribute("Extention");
                        this.srcCharCode = xml.GetAttribute("SrcCharCode");
                        this.destCharCode = xml.GetAttribute("DestCharCode");

                        object removeCrLFCodeObj;
                        this.SetValueToPropatyFromString(xml.GetAttribute("RemoveCrLfCode"), out removeCrLFCodeObj, typeof(bool));
                        // The break skips only the RemoveCrLfCode assignment. The bool conversion
                        // never yields null, so this branch is not taken in practice.
                        if (removeCrLFCodeObj == null)
                            break;
                        this.removeCrLfCode = (bool)removeCrLFCodeObj;
                    }
                    break;

                // ReadFileList consumes the File entries up to the FileList end tag.
                case "FileList":
                    this.ReadFileList(xml);
                    break;
            }
        }


        private void ReadFileList(XmlReader xml)
        {
            // The container and its list are both created on demand so that Add below always has a
            // target.
            if (this.files == null)
            {
                this.files = new GetFileInfo();
            }
            if (this.files.FileList == null)
            {
                this.files.FileList = new List<FpDownloadFileInfo>();
            }
            // File entries are appended to the existing list, so reading twice without clearing it
            // duplicates the entries.
            while (xml.Read())
            {
                // Only File nodes are handled; other names inside FileList are passed over.
                switch (xml.LocalName)
                {
                    case "File":
                        {
                            // The end tag of a File element shares the name "File" and must not
                            // produce a second entry.
                            if (xml.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            FpDownloadFileInfo dfi = new FpDownloadFileInfo();
                            // Type goes through GetFileTypeFromString, the counterpart of
                            // GetStringFromFileType used when writing.
                            dfi.FileType = FpDownloadFileInfo.GetFileTypeFromString(xml.GetAttribute("Type"));
                            // Missing Name, DestDir or DestName attributes leave these properties
                            // null.
                            dfi.Name = xml.GetAttribute("Name");
                            dfi.DestinationDirectory = xml.GetAttribute("DestDir");
                            dfi.DestinationName = xml.GetAttribute("DestName");

                            {
                                // A missing Recursive attribute gives false, since the bool
                                // conversion never returns null.
                                string rec = xml.GetAttribute("Recursive");
                                object recObj = null;
                                this.SetValueToPropatyFromString(rec, out recObj, typeof(bool));
                                if (recObj != null)
                                {
                                    dfi.Recursive = (bool)recObj;
                                }
                            }

                            {
                                // The Remove attribute maps to RemoveDestinationFile; a missing
                                // one gives false.
                                string rem = xml.GetAttribute("Remove");
                                object remObj = null;
                                this.SetValueToPropatyFromString(rem, out remObj, typeof(bool));
                                if (remObj != null)
                                {
                                    dfi.RemoveDestinationFile = (bool)remObj;
                                }
                            }

                            {
                                // A missing CreateDirectory attribute gives false.
                                string createDir = xml.GetAttribute("CreateDirectory");
                                object createDirObj = null;
                                this.SetValueToPropatyFromString(createDir, out createDirObj, typeof(bool));
                                if (createDirObj != null)
                                {
                                    dfi.CreateDirectory = (bool)createDirObj;
                                }
                            }
                            
                            try
                            {
                                {
                                    string addExtensionName = xml.GetAttribute("AddExtensionName");
                                    // A missing or empty attribute is stored as an empty string,
                                    // not null, so files from before this attribute existed still
                                    // load.
                                    dfi.AddExtensionName = string.IsNullOrEmpty(addExtensionName) ? string.Empty : addExtensionName;
                               
                                    // A missing AddExtensionOnlyError attribute gives false.
                                    string addExtensionOnlyError = xml.GetAttribute("AddExtensionOnlyError");
                                    object addExtensionOnlyErrorObj = null;
                                    this.SetValueToPropatyFromString(addExtensionOnlyError, out addExtensionOnlyErrorObj, typeof(bool));
                                    if (addExtensionOnlyErrorObj != null)
                                    {
                                        dfi.AddExtensionOnlyError = (bool)addExtensionOnlyErrorObj;
                                    }
                                }
                            }
                            catch { }
                            // Each File start tag or self-closing File element adds exactly one
                            // entry, in file order.
                            this.files.FileList.Add(dfi);
                        }
                        break;
                }
                // Stops at the FileList end tag so the caller's loop resumes with the next
                // top-level element.
                if (xml.NodeType == XmlNodeType.EndElement && xml.LocalName == "FileList")
                {
                    break;
                }
            }
        }


        public bool ReadDataFromXml(string data)
        {
            return false;
        }


        /// <summary>
        /// 指定されたパスに設定をXMLファイル書き込む
        /// </summary>
        public bool WriteDataToXml()
        {
            // Creates the folder first so the writer can open the file. A failure here returns
            // false and leaves the message in ErrorMessage.
            string dir = ConfigData.GetDirectoryFromFilePath(this.configFilePath);
            // A missing folder is created so the writer can create the file inside it.
            if (Directory.Exists(dir) == false)
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception e)
                {
                    this.errorMessage = e.Message;
                    return false;
                }
            }

            // Cleared only after the folder step succeeds, so a folder failure leaves just that
            // message.
            this.errorMessage = "";
            XmlTextWriter xml = null;
            try
            {
                FileAttributes fa;
                //読み取り専用属性をはずす
                if (File.Exists(this.configFilePath))
                {
                    // Only an existing file can carry the read-only flag; a new file skips this
                    // step.
                    fa = File.GetAttributes(this.configFilePath);
                    // A read-only config file would make the writer fail, so the read-only flag is
                    // cleared before overwriting the file.
                    if ((int)(fa & FileAttributes.ReadOnly) > 0)
                    {
                        File.SetAttributes(this.configFilePath, fa & (~FileAttributes.ReadOnly));
                    }
                }

                // The writer creates or truncates the file, so the previous contents are gone once
                // this line runs; an error after it leaves a partly written file.
                xml = new XmlTextWriter(this.configFilePath, System.Text.Encoding.UTF8);
                // Indented output puts each element on its own line.
                xml.Formatting = Formatting.Indented;

                // The argument true writes standalone="yes" in the XML declaration.
                xml.WriteStartDocument(true);
                // The root name must equal ApplicationName because ReadConfigFile reads only
                // inside an element of that name.
                xml.WriteStartElement(AppConfig.ApplicationName);
                // Writes the number 1.8 through ToString, so the text of the version depends on
                // the current culture's decimal separator.
                xml.WriteAttributeString("Version", 1.8.ToString());
                //serverinformation
                xml.WriteStartElement("Server");
                // Server children are written in a fixed order but read in any order.
                xml.WriteElementString("HostName", this.server.HostName);
                xml.WriteElementString("LoginName", this.server.LoginName);
                xml.WriteElementString("LoginPassword", this.server.LoginPassword);
                xml.WriteElementString("BaseURI", this.server.BaseURI);
                // Bools are written in lower case so they match the reader's case-insensitive
                // "true" comparison.
                xml.WriteElementString("UsePassiveMode", this.server.UsePassiveMode.ToString().ToLower());
                // Numbers are written with ToString and read back with int.TryParse.
                xml.WriteElementString("Port", this.server.Port.ToString());
                xml.WriteElementString("EnableUtf8", this.server.EnableUtf8.ToString().ToLower());
                xml.WriteElementString("EnableSsl", this.server.EnableSsl.ToString().ToLower());
                xml.WriteElementString("CheckCert", this.server.CheckCert.ToString().ToLower());
                // This is the server Interval; the Retry Interval is written further down under
                // its own element.
                xml.WriteElementString("Interval", this.server.Interval.ToString());
                xml.WriteElementString("NotUseSystemProxy", this.server.NotUseSystemProxy.ToString().ToLower());
                xml.WriteEndElement();
                //default destination
                xml.WriteStartElement("DefaultDestination");
                // Written as an attribute because the DefaultDestination case reads only the Dir
                // attribute.
                xml.WriteAttributeString("Dir", this.defaultDestDir);
                xml.WriteEndElement();
                //log information
                xml.WriteStartElement("Log");
                // Dir and Term are children of Log, matching the Log loop in ReadXmlNode.
                xml.WriteElementString("Dir", this.logDir);
                xml.WriteElementString("Term", this.logTerm.ToString());
                xml.WriteEndElement();
                //retry information
                xml.WriteStartElement("Retry");
                xml.WriteElementString("Interval", this.retryInterval.ToString());
                xml.WriteElementString("Count", this.retryCount.ToString());
                xml.WriteEndElement();
                // These flags are written at top level, and the reader does not depend on their
                // order.
                xml.WriteElementString("ShowWindowWhenStartup", this.showWindowWhenStartup.ToString().ToLower());
                xml.WriteElementString("AutoDownload", this.autoDownload.ToString().ToLower());
                xml.WriteElementString("ExitWhenDownloaded", this.exitWhenDownloaded.ToString().ToLower());
                xml.WriteElementString("DoProcessSoon", this.doProcessSoon.ToString().ToLower());
                xml.WriteElementString("OnClickCloseButtonToDispose", this.onClickCloseButtonToDispose.ToString().ToLower());
                xml.WriteElementString("CheckFtpStrAndEnd", this.checkFtpStrAndEnd.ToString().ToLower());
                //encoding
                xml.WriteStartElement("ConvertTextFileEncoding");
                // Attribute names here must match the GetAttribute names in the
                // ConvertTextFileEncoding case, including the spelling of Extention.
                xml.WriteAttributeString("IsConvert", this.convertTextEncoding.ToString().ToLower());
                xml.WriteAttributeString("Extention", this.convertFileExtention);
                xml.WriteAttributeString("SrcCharCode", this.srcCharCode);
                xml.WriteAttributeString("DestCharCode", this.destCharCode);
                xml.WriteAttributeString("RemoveCrLfCode", this.removeCrLfCode.ToString().ToLower());
                xml.WriteEndElement();

                // Debug is written as "true" or "false" for the Debug case.
                xml.WriteElementString("Debug", this.debug.ToString().ToLower());

                xml.WriteElementString("IncludeMD5File", this.includeMD5File.ToString().ToLower());
                xml.WriteElementString("EnableCheckMD5", this.enableCheckMD5.ToString().ToLower());
                xml.WriteElementString("PreCheckServerMD5", this.preCheckServerMD5.ToString().ToLower());

                // Nothing is written for an empty list, and reading such a file leaves the list at
                // whatever it already holds.
                if (this.files != null && this.files.FileList.Count > 0)
                {
                    // FileList holds one File element per entry, in list order.
                    xml.WriteStartElement("FileList");
                    for (int i = 0; i < this.files.FileList.Count; i++)
                    {
                        FpDownloadFileInfo dfi = this.files.FileList[i];
                        xml.WriteStartElement("File");
                        xml.WriteAttributeString("Name", dfi.Name);
                        // Written as a string by GetStringFromFileType so GetFileTypeFromString
                        // can read it back.
                        xml.WriteAttributeString("Type", FpDownloadFileInfo.GetStringFromFileType(dfi.FileType));
                        xml.WriteAttributeString("DestDir", dfi.DestinationDirectory);
                        xml.WriteAttributeString("DestName", dfi.DestinationName);
                        // RemoveDestinationFile is written as "Remove", the name ReadFileList
                        // reads.
                        xml.WriteAttributeString("Remove", dfi.RemoveDestinationFile.ToString().ToLower());
                        xml.WriteAttributeString("Recursive", dfi.Recursive.ToString().ToLower());
                        xml.WriteAttributeString("CreateDirectory", dfi.CreateDirectory.ToString().ToLower());
                        // AddExtensionName is written as is; ReadFileList turns a missing or empty
                        // value into an empty string.
                        xml.WriteAttributeString("AddExtensionName", dfi.AddExtensionName);
                        xml.WriteAttributeString("AddExtensionOnlyError", dfi.AddExtensionOnlyError.ToString().ToLower());
                        // A File element with only attributes is written self-closing, which
                        // ReadFileList handles without needing its end-tag check.
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                }

                // Closes the root element named after the application.
                xml.WriteEndElement();
                xml.WriteEndDocument();
                xml.Flush();
                // Closing releases the file; on this path ErrorMessage stays empty.
                xml.Close();
            }
            catch (Exception e)
            {
                // Write errors only add to ErrorMessage, and the method still returns true, so
                // callers must check ErrorMessage to detect a failed save.
                this.errorMessage += (e.Message + "\r\n");
                //書き込み途中のファイルを閉じる
                try { if (xml != null) xml.Close(); }
                catch { }
            }

            // Reached after both a successful save and a write error.
            return true;
        }


        /// <summary>
        /// The list is rebuilt from scratch on every call, so repeated calls do not add duplicate
        /// entries.
        /// </summary>
        private void SetCharCodeList()
        {
            //エンコード方法
            this.charCodeList = new List<string>();
            // The order here is the order callers see; it includes the default values of both
            // SrcCharCode and DestCharCode.
            this.charCodeList.Add("utf-8");
            this.charCodeList.Add("shift_jis");
            this.charCodeList.Add("euc-jp");
            this.charCodeList.Add("iso-2022-jp");
        }


        /// <summary>
        /// Builds a new instance from the same path, which reads the file from disk again, and then
        /// overwrites fields from memory. Files is null in the copy when it is null here (a file
        /// saved with an empty list). Server must not be null.
        /// </summary>
        public AppConfig Copy()
        {
            // Building from the same path reruns the constructor, which reads the saved file or
            // applies defaults; the settings below are then overwritten from this instance, so the
            // copy reflects memory, not disk.
            AppConfig copyCfg = new AppConfig(this.configFilePath);
            // Gives the copy the four built-in names again, so entries added to this instance's
            // CharCodeList are not carried over.
            copyCfg.SetCharCodeList();

            copyCfg.CheckFtpStrAndEnd = this.checkFtpStrAndEnd;
            copyCfg.ConvertFileExtention = this.convertFileExtention;
            copyCfg.ConvertTextEncoding = this.convertTextEncoding;
            copyCfg.Debug = this.debug;
            copyCfg.DestCharCode = this.destCharCode;
            copyCfg.DoProcessSoon = this.doProcessSoon;
            copyCfg.EnableCheckMD5 = this.enableCheckMD5;
            // Whatever list the constructor read from disk is replaced by one made with
            // GetFileInfo.Copy.
            copyCfg.Files = (this.files == null) ? null : this.files.Copy();
            copyCfg.LogDir = this.logDir;
            copyCfg.LogTerm = this.logTerm;
            copyCfg.PreCheckServerMD5 = this.preCheckServerMD5;
            copyCfg.DefaultDestDir = this.defaultDestDir;
            copyCfg.RemoveCrLfCode = this.removeCrLfCode;
            copyCfg.RetryCount = this.retryCount;
            copyCfg.RetryInterval = this.retryInterval;
            // The copy gets its own ServerInfo from ServerInfo.Copy.
            copyCfg.Server = this.server.Copy();
            copyCfg.ShowWindowWhenStartup = this.showWindowWhenStartup;
            copyCfg.SrcCharCode = this.srcCharCode;
            copyCfg.AutoDownload = this.autoDownload;
            copyCfg.ExitWhenDownloaded = this.exitWhenDownloaded;
            copyCfg.IncludeMD5File = this.includeMD5File;
            copyCfg.OnClickCloseButtonToDispose = this.onClickCloseButtonToDispose;

            return copyCfg;
        }


        /// <summary>
        /// 文字列で取得したプロパティ値を、propVal(引数で渡したobject)にtypeで指定した型で代入する
        /// </summary>
        /// <param name="str">取得した文字列</param>
        /// <param name="propVal">setする参照の引数</param>
        /// <param name="type">propValのデータ型</param>
        private void SetValueToPropatyFromString(string str, out object propVal, Type type)
        {
            // For bool, anything other than "true" in any letter case, including null, becomes
            // false rather than null. For int, double and byte, a failed parse leaves null, so
            // callers keep their current value.
            propVal = null;
            if (type == typeof(bool))
            {
                // Example: "True" and "TRUE" give true, while "1", "yes", "" and null give false.
                propVal = (string.Compare(str, "true", true) == 0);
            }
            else if (type == typeof(string))
            {
                // Strings pass through unchanged, so a string target is null only when the text
                // itself is null.
                propVal = str;
            }
            else if (type == typeof(double))
            {
                double d;
                // double.TryParse uses the current culture here, so "1.5" does not parse under a
                // culture whose decimal separator is a comma.
                if (double.TryParse(str, out d))
                {
                    propVal = d;
                }
            }
            else if (type == typeof(int))
            {
                int i;
                // Example: "3000" gives 3000, while "3,000" or "3000ms" fail and leave null.
                if (int.TryParse(str, out i))
                {
                    propVal = i;
                }
            }
            else if (type == typeof(byte))
            {
                byte b;
                // A byte holds 0 to 255, so "256" fails and leaves null.
                if (byte.TryParse(str, out b))
                {
                    propVal = b;
                }
            }
        }


        /// <summary>
        /// Reads the text content of the element the reader is on and converts it. propVal is left
        /// unchanged for an end tag, an empty element such as &lt;Dir/&gt;, or content that is not
        /// plain text. Every path moves the reader past the start tag, and the caller's loop
        /// depends on that.
        /// </summary>
        private void SetXmlElementValueToPropaty(XmlReader xml, ref object propVal, Type type)
        {
            // The Server, Log and Retry loops call this on their children's end tags too, because
            // those share the child's name; returning here makes those calls do nothing.
            if (xml.NodeType == XmlNodeType.EndElement)
                return;
            // A self-closing element has no text; the reader stays on it and the caller's next
            // Read moves past it.
            if (xml.IsEmptyElement)
                return;

            // Moves from the start tag to its first content node.
            if (xml.Read())
            {
                // An element written as <Dir></Dir> reaches its end tag here, so the value stays
                // unset.
                if (xml.NodeType == XmlNodeType.EndElement)
                    return;
                // A child element in place of text, as in <Dir><X/></Dir>, is not converted.
                if (xml.IsEmptyElement)
                    return;
                // Only plain text is converted; a CDATA section is a different node type and is
                // left unconverted.
                if (xml.NodeType == XmlNodeType.Text)
                {
                    // The reader is left on the text node, and the caller's next Read reaches the
                    // end tag.
                    this.SetValueToPropatyFromString(xml.Value, out propVal, type);
                }
            }
        }


        /// <summary>
        /// Scans the config file's folder for "_*.lock" files and matches them against lock names
        /// built from every running process with this process's name. Returns true when a lock
        /// belongs to another running instance. When remove is true, lock files that match no
        /// running instance are deleted, and a failed delete is ignored.
        /// </summary>
        public bool LockFileExist(bool remove)
        {
            // The lock folder is the config file's folder, the same one CreateLockFile writes to.
            string dir = Path.GetDirectoryName(this.configFilePath);
            Process curProc = System.Diagnostics.Process.GetCurrentProcess();
            string curLockFileName = this.GetCurrentLockFileName();

            DirectoryInfo di = new DirectoryInfo(dir);
            // Every file matching "_*.lock" is examined whatever follows the underscore, and one
            // that matches no process name counts as unused.
            FileInfo[] lockFiles = di.GetFiles("_*.lock", SearchOption.TopDirectoryOnly);
            // The list is taken once, so an instance that starts during the scan is not seen.
            Process[] procs = AppConfig.GetApplicationProcesses(curProc);

            bool ret = false;

            // Example: with this process at id 100 and another instance at 200, the files
            // _fileport_100.lock, _fileport_200.lock and _fileport_300.lock give 100 in use, 200
            // in use with the result true, and 300 unused and deleted when remove is true.
            foreach (FileInfo fi in lockFiles)
            {
                //起動中のアプリケーションでロックファイルを使っているかチェック
                bool fileUsed = false;
                foreach (Process p in procs)
                {
                    string fileName = this.GetLockFileName(p);
                    // This process's own lock counts as in use but does not set the result, so
                    // only other instances make this method return true. The check does not depend
                    // on p, so it gives the same answer on every pass of the inner loop.
                    if (string.Compare(curLockFileName, fi.Name, true) == 0)
                    {
                        fileUsed = true;
                    }
                    else if (string.Compare(fileName, fi.Name, true) == 0)
                    {
                        ret = true;
                        fileUsed = true;
                    }
                }

                //使われていないロックファイルは消す
                if (!fileUsed)
                {
                    // With remove false the method only reports and deletes nothing.
                    if (remove)
                    {
                        try
                        {
                            fi.Delete();
                        }
                        catch { }
                    }
                }
            }


            // False when only this process's own lock, or no lock, matches a running instance.
            return ret;
        }


        /// <summary>
        /// Reports whether any lock file in the given folder matches a running process with this
        /// process's name, and the current process is included. Unlike LockFileExist, it never
        /// deletes anything.
        /// </summary>
        public bool UseConfigFile(string directory)
        {
            DirectoryInfo di = new DirectoryInfo(directory);
            FileInfo[] lockFiles = di.GetFiles("_*.lock", SearchOption.TopDirectoryOnly);
            Process curProc = System.Diagnostics.Process.GetCurrentProcess();
            Process[] procs = AppConfig.GetApplicationProcesses(curProc);
            bool ret = false;

            // Example: if the folder holds only this process's own lock file the result is true,
            // since the current process is among the matched processes.
            foreach (FileInfo fi in lockFiles)
            {
                foreach (Process p in procs)
                {
                    string fileName = this.GetLockFileName(p);
                    if (string.Compare(fileName, fi.Name, true) == 0)
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// 起動中のアプリケーションのプロセスを取得する
        /// </summary>
        /// <remarks>
        /// Monoでは他のプロセスの名前がランタイムの名前(mono-sgen等)になるため、
        /// コマンドラインに実行ファイル名を含むプロセスも加える。
        /// </remarks>
        private static Process[] GetApplicationProcesses(Process curProc)
        {
            // The current process normally has its own name, so it is part of this list and the
            // inner loops of the lock methods run at least once.
            List<Process> procs = new List<Process>(Process.GetProcessesByName(curProc.ProcessName));
            // The Mono.Runtime type is looked up to detect the Mono runtime, where process names
            // may be the runtime's own.
            if (Type.GetType("Mono.Runtime") != null)
            {
                foreach (Process p in Process.GetProcesses())
                {
                    try
                    {
                        // /proc/<pid>/cmdline holds the command line with NUL separators, so
                        // Contains finds "FilePort.exe" anywhere in it. Processes whose file
                        // cannot be read, such as ones that have exited, are skipped by the empty
                        // catch. A process already found by name may be added twice, which the
                        // lock checks do not mind.
                        if (File.ReadAllText(string.Format("/proc/{0}/cmdline", p.Id)).Contains(AppConfig.ApplicationName + ".exe"))
                        {
                            procs.Add(p);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Returned as an array so callers can loop over it more than once.
            return procs.ToArray();
        }


        public string GetLockFileName(Process proc)
        {
            // Lock names have the form "_fileport_<pid>.lock" with the application name
            // lower-cased, for example "_fileport_4120.lock" for process id 4120. The "_*.lock"
            // search pattern in the lock methods relies on this prefix and extension.
            return string.Format("_{0}_{1}.lock", AppConfig.ApplicationName.ToLower(), proc.Id.ToString());
        }


        /// <summary>
        /// The current process is queried on each call; its id, and so this name, stays the same
        /// for the life of the process.
        /// </summary>
        public string GetCurrentLockFileName()
        {
            Process curProc = System.Diagnostics.Process.GetCurrentProcess();
            return this.GetLockFileName(curProc);
        }


        public string GetCurrntLockFilePath()
        {
            string lockFileName = this.GetCurrentLockFileName();
            string dir = Path.GetDirectoryName(this.configFilePath);
            // Example: for a config file in a DefaultSite folder and process id 4120, the path is
            // that folder plus _fileport_4120.lock.
            return Path.Combine(dir, lockFileName);
        }


        /// <summary>
        /// Creates an empty lock file named for this process next to the config file, overwriting
        /// any existing one. Returns false if the write fails.
        /// </summary>
        public bool CreateLockFile()
        {
            string lockFilePath = this.GetCurrntLockFilePath();

            try
            {
                // The false argument opens the file for overwrite, so an existing file of this
                // name is emptied.
                using (StreamWriter sw = new StreamWriter(lockFilePath,false))
                {
                    sw.Write("");
                    sw.Flush();
                }
            }
            catch
            {
                // Any failure, such as a missing folder or denied access, returns false with no
                // message kept.
                return false;
            }

            return true;
        }


        /// <summary>
        /// File.Delete does not throw for a missing file, so this also returns true when no lock
        /// file exists.
        /// </summary>
        public bool RemoveLockFile()
        {
            string lockFilePath = this.GetCurrntLockFilePath();

            try
            {
                // Removes only this process's own lock; locks of other instances are left to
                // LockFileExist.
                File.Delete(lockFilePath);
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// A config is treated as the default one when its folder matches the default site folder,
        /// ignoring letter case, whatever the file name is.
        /// </summary>
        public static bool IsDefaultConfig(string configFilePath)
        {
            // Example: a path ending in DefaultSite\Other.config counts as default, while a
            // relative path to the same folder does not, because the two folders are compared as
            // text without being normalized.
            string configDir = Path.GetDirectoryName(configFilePath);
            string defaultDir = AppConfig.GetDefaultSiteDirectory();
            if (string.Compare(configDir, defaultDir, true) == 0)
            {
                return true;
            }
            return false;
        }

    }
}
