using System;
using System.Net;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// FTPの要求にSSL、パッシブモード、KeepAliveの設定を反映するWebClient
    /// </summary>
    public class MyWebClient : WebClient
    {
        private bool enableSsl;
        /// <summary>SSLを使用するか</summary>
        public bool EnableSsl
        {
            get { return this.enableSsl; }
            set { this.enableSsl = value; }
        }

        private bool usePassiveMode = true;
        /// <summary>パッシブモードを使用するか</summary>
        public bool UsePassiveMode
        {
            get { return this.usePassiveMode; }
            set { this.usePassiveMode = value; }
        }

        private bool keepAlive;
        /// <summary>接続を維持するか</summary>
        public bool KeepAlive
        {
            get { return this.keepAlive; }
            set { this.keepAlive = value; }
        }

        /// <summary>
        /// 要求を作成し、FTPの要求なら設定を反映する
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            FtpWebRequest ftpRequest = request as FtpWebRequest;
            if (ftpRequest != null)
            {
                ftpRequest.EnableSsl = this.enableSsl;
                ftpRequest.UsePassive = this.usePassiveMode;
                ftpRequest.KeepAlive = this.keepAlive;
            }
            return request;
        }
    }
}
