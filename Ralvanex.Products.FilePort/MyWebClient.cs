/*
 * Extends WebClient so every FTP request it builds takes its SSL, passive-mode and keep-alive
 * settings from this object's properties, and FTP downloads are wrapped so asynchronous calls run
 * the blocking GetResponse on a task. GetWebRequest reads the properties when each request is
 * created, so a change affects only later transfers. Non-FTP requests pass through untouched.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// FTPの要求にSSL、証明書のチェック、パッシブモード、KeepAliveの設定を反映するWebClient
    /// </summary>
    /// <remarks>FTPのダウンロードの応答は、非同期のダウンロードでも別スレッドで同期的に取得する</remarks>
    public class MyWebClient : WebClient
    {
        private bool enableSsl;
        /// <summary>SSLを使用するか</summary>
        public bool EnableSsl
        {
            get { return this.enableSsl; }
            set { this.enableSsl = value; }
        }

        /// <summary>
        /// By default certificate checking and passive mode are on, and SSL and keep-alive are off.
        /// </summary>
        private bool checkCert = true;
        /// <summary>SSLでサーバー証明書をチェックするか</summary>
        public bool CheckCert
        {
            get { return this.checkCert; }
            set { this.checkCert = value; }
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
                if (this.enableSsl && !this.checkCert)
                {
                    Ralvanex.Utilities.Ftp.FtpCommand.DisableCheckCert(ftpRequest);
                }
                // Only downloads are wrapped; uploads, listings and other FTP methods keep the
                // plain request and its own asynchronous path.
                if (ftpRequest.Method == WebRequestMethods.Ftp.DownloadFile)
                {
                    return new SyncResponseRequest(ftpRequest);
                }
            }
            return request;
        }

        /// <summary>
        /// 応答を同期的に取得する要求（非同期の取得は別スレッドで行う）
        /// </summary>
        /// <remarks>
        /// Monoの非同期のFtpWebRequestは、転送がすぐに終わるとデータストリームが設定される前の応答を返すことがあり、
        /// そのときダウンロードしたファイルはエラーなしで空になるため
        /// </remarks>
        private class SyncResponseRequest : WebRequest
        {
            private readonly WebRequest request;

            public SyncResponseRequest(WebRequest request)
            {
                this.request = request;
            }

            public override Uri RequestUri
            {
                get { return this.request.RequestUri; }
            }

            public override WebResponse GetResponse()
            {
                return this.request.GetResponse();
            }

            public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
            {
                // The state object is passed to StartNew so the returned task's AsyncState is the
                // caller's state, and the task itself serves as the IAsyncResult.
                Task<WebResponse> task = Task.Factory.StartNew(s => this.request.GetResponse(), state);
                if (callback != null)
                {
                    // The callback receives the finished task, which EndGetResponse later casts
                    // back; it runs whether GetResponse succeeded or threw.
                    task.ContinueWith(t => callback(t));
                }
                return task;
            }

            public override WebResponse EndGetResponse(IAsyncResult asyncResult)
            {
                try
                {
                    // Result blocks until the task ends and wraps any failure in
                    // AggregateException; the inner exception is rethrown so callers see the
                    // original exception type.
                    return ((Task<WebResponse>)asyncResult).Result;
                }
                catch (AggregateException ex)
                {
                    throw ex.InnerException;
                }
            }

            public override void Abort()
            {
                // Forwards to the wrapped request, which is the one actually doing the transfer.
                this.request.Abort();
            }
        }
    }
}
