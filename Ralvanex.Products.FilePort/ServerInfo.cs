/*
 * Holds the connection settings for one FTP server and turns them into an FtpCommand. The
 * constructor fills every field through SetDefaultValue, which overrides the ConfigData member.
 * CreateFtpCommand copies the host, port, login and the SSL, certificate, passive, UTF-8 and proxy
 * flags onto a new command. BaseURI and Interval are not passed to the command. Copy gives an
 * independent duplicate, so settings can be edited without touching the original.
 */
using System;
using Ralvanex.Utilities.Ftp;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// サーバー情報
    /// </summary>
    public class ServerInfo : ConfigData
    {
        private string hostName;
        /// <summary>ホスト名</summary>
        public string HostName
        {
            get { return this.hostName; }
            set { this.hostName = value; }
        }

        /// <summary>
        /// Defaults to empty, and CreateFtpCommand does not read it.
        /// </summary>
        private string baseURI;
        /// <summary>サーバー側の基準ディレクトリ</summary>
        public string BaseURI
        {
            get { return this.baseURI; }
            set { this.baseURI = value; }
        }

        private string loginName;
        /// <summary>ログイン名</summary>
        public string LoginName
        {
            get { return this.loginName; }
            set { this.loginName = value; }
        }

        /// <summary>
        /// Stored as given and passed unchanged to the FtpCommand constructor.
        /// </summary>
        private string loginPassword;
        /// <summary>ログインパスワード</summary>
        public string LoginPassword
        {
            get { return this.loginPassword; }
            set { this.loginPassword = value; }
        }

        private int port;
        /// <summary>ポート番号</summary>
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        /// Not copied to the FtpCommand. Its default comes from AppConfig.DefaultServerInterval.
        /// </summary>
        private int interval;
        /// <summary>サーバーチェック間隔（ミリ秒）</summary>
        public int Interval
        {
            get { return this.interval; }
            set { this.interval = value; }
        }

        private bool usePassiveMode;
        /// <summary>パッシブモードを使用するか</summary>
        public bool UsePassiveMode
        {
            get { return this.usePassiveMode; }
            set { this.usePassiveMode = value; }
        }

        private bool enableSsl;
        /// <summary>SSLを使用するか</summary>
        public bool EnableSsl
        {
            get { return this.enableSsl; }
            set { this.enableSsl = value; }
        }

        private bool checkCert;
        /// <summary>サーバー証明書をチェックするか</summary>
        public bool CheckCert
        {
            get { return this.checkCert; }
            set { this.checkCert = value; }
        }

        private bool enableUtf8;
        /// <summary>UTF-8を使用するか</summary>
        public bool EnableUtf8
        {
            get { return this.enableUtf8; }
            set { this.enableUtf8 = value; }
        }

        private bool notUseSystemProxy;
        /// <summary>システムのプロキシ設定を使用しないか</summary>
        public bool NotUseSystemProxy
        {
            get { return this.notUseSystemProxy; }
            set { this.notUseSystemProxy = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ServerInfo()
        {
            // Calling the override here means a new instance never holds null strings. Each string
            // field starts as string.Empty.
            SetDefaultValue();
        }

        /// <summary>
        /// 既定値を設定する
        /// </summary>
        public override void SetDefaultValue()
        {
            this.hostName = string.Empty;
            this.baseURI = string.Empty;
            this.loginName = string.Empty;
            this.loginPassword = string.Empty;
            // 21 is the standard FTP control port. It stays 21 even when enableSsl is turned on,
            // unless Port is set.
            this.port = 21;
            this.interval = AppConfig.DefaultServerInterval;
            // Passive mode and certificate checking start on, while SSL, UTF-8 and bypassing the
            // system proxy start off.
            this.usePassiveMode = true;
            this.enableSsl = false;
            this.checkCert = true;
            this.enableUtf8 = false;
            this.notUseSystemProxy = false;
        }

        /// <summary>
        /// このサーバーの設定でFtpCommandを作成する
        /// </summary>
        public FtpCommand CreateFtpCommand()
        {
            // Every call builds a new FtpCommand. Later changes to this object do not affect
            // commands already created.
            FtpCommand ftp = new FtpCommand(this.hostName, this.port, this.loginName, this.loginPassword);
            ftp.SslEnabled = this.enableSsl;
            ftp.CheckCertEnable = this.checkCert;
            ftp.UsePassiveMode = this.usePassiveMode;
            ftp.Utf8Enabled = this.enableUtf8;
            ftp.NotUseSystemProxy = this.notUseSystemProxy;
            return ftp;
        }

        /// <summary>
        /// 複製を作成する
        /// </summary>
        public ServerInfo Copy()
        {
            // MemberwiseClone copies every field. All fields are strings or value types, so
            // changing a property on the copy leaves the original as it was.
            return (ServerInfo)this.MemberwiseClone();
        }
    }
}
