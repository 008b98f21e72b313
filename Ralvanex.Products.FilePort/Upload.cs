/*
 * Uploads a list of local files and directories to an FTP server one item at a time, and reports
 * progress and messages through delegates supplied by the owning form. Start resets the counters
 * and calls PutFiles. Directory items are created synchronously. File items use an asynchronous
 * WebClient upload whose completion event decides whether to retry, advance or stop, then calls
 * UploadFinallize, which either starts the next item or reports the final status.
 * currentFileListIndex, errorCount and enabled are the shared state that steers this loop, and an
 * index of -1 means nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using Ralvanex.Utilities.Ftp;

namespace Ralvanex.Products.FilePort
{
    class Upload
    {
        /// <summary>
        /// Guards uploadLock so the re-entry check in Start and the release in UploadFinallize see
        /// a consistent value across threads.
        /// </summary>
        private object uploadLockObject = new object();
        private bool UploadLock
        {
            get
            {
                bool ret;
                lock (uploadLockObject)
                {
                    ret = this.uploadLock;
                }
                return ret;
            }
            set
            {
                lock (uploadLockObject)
                {
                    this.uploadLock = value;
                }
            }
        }
        private bool enabled = false;
        /// <summary>
        /// Cleared to stop the run. The progress handler then cancels the active transfer, the
        /// retry waits break early, and UploadFinallize reports Canceled instead of Completed.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Position of the item being processed in fileList. -1 means no item is pending, and
        /// UploadFinallize treats that as the end of the run.
        /// </summary>
        private int currentFileListIndex = -1;

        private AppConfig config;
        private List<FpUploadFileInfo> fileList;
        public List<FpUploadFileInfo> FileList
        {
            get { return fileList; }
            set { this.fileList = value; }
        }
        
        /// <summary>
        /// Not read by the upload path below; MD5 sidecar files depend on config.EnableCheckMD5
        /// instead.
        /// </summary>
        private bool createMD5;
        public bool CreateMD5
        {
            get { return createMD5; }
            set { createMD5 = value; }
        }


        private Log log;
        private NetworkCredential _networkCredential;
        private string currentTempFile = string.Empty;
        private string uploadBaseDirectory = string.Empty;
        public string UploadBaseDirectory
        {
            get { return uploadBaseDirectory; }
            set { this.uploadBaseDirectory = value; }
        }
        private string currentFileMD5 = string.Empty;
        /// <summary>
        /// Counts files given up on after exhausting retries, reset at each Start.
        /// </summary>
        private int _totalErrorFileCount = 0;
        public int TotalErrorFileCount
        {
            get { return _totalErrorFileCount; }
        }

        /// <summary>
        /// True while a run is in progress, so a second Start call returns without doing anything.
        /// </summary>
        private bool uploadLock = false;

        /// <summary>
        /// Byte totals used for progress: totalFileSize is the sum of all item sizes, and
        /// sentTotalFileSize adds each item's Size once it is finished or skipped.
        /// </summary>
        private long currentFileSize = 0;
        private long totalFileSize = 0;
        private long sentTotalFileSize = 0;

        private MyWebClient webClient = null;

        private FtpSimpleClient parForm;

        /// <summary>
        /// Start, PutFiles and UploadFinallize call several of these delegates without null checks,
        /// so they must be assigned before Start.
        /// </summary>
        public FtpSimpleClient.UploadCompletedDelegate UploadCompletedHandler;
        public FtpSimpleClient.SetMainMessageTitleDelegate SetMainMessageTitleHandler;
        public FtpSimpleClient.SetMessageToMainControlDelegate SetMessageToMainControlHandler;
        public FtpSimpleClient.SetProgressDelegate SetProgressHandler;
        public FtpSimpleClient.ShowErrorMessageDelegate SetErrorMessageHandler;
        public FtpSimpleClient.SetMessageToStatusLabelInfoDelegate SetMessageToStatusLabelInfoHandler;
        public FtpSimpleClient.SetMessageToStatusLabelAmountDelegate SetMessageToStatusLabelAmountHandler;
        public FtpSimpleClient.DoEventsDelegate DoEventsHandler;
        
        /// <summary>
        /// Consecutive failures of the current file; compared with config.RetryCount to decide
        /// between retrying and moving on.
        /// </summary>
        private int errorCount = 0;
        private string currentStatus = string.Empty;
        private string lastRequestError = string.Empty;
        /// <summary>
        /// Status code fields reused across items; currentStatus holds one of the Status string
        /// constants.
        /// </summary>
        private FtpStatusCode lastFtpStatusCode = FtpStatusCode.Undefined;

        #region ////////// コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="parForm"></param>
        public Upload(AppConfig appConfig, FtpSimpleClient parForm)
        {
            config = appConfig;
            // The log file is always named log.txt inside the configured log directory.
            this.log = new Log(appConfig.LogDir + "\\log.txt", appConfig.LogTerm);
            this.parForm = parForm;
            this.Constractor();
        }
        public Upload(AppConfig appConfig, Log log, FtpSimpleClient parForm)
        {
            this.config = appConfig;
            this.log = log;
            this.parForm = parForm;
            this.Constractor();
        }
        /// <summary>
        /// Shared setup for both constructors: builds the FTP credential from the configured login
        /// name and password when a config is present.
        /// </summary>
        private void Constractor()
        {
            if (this.config != null)
            {
                if (this.fileList != null && this.fileList.Count > 0)
                {
                    this.currentFileListIndex = 0;
                }
                this._networkCredential = new NetworkCredential(config.Server.LoginName, config.Server.LoginPassword);
            }
        }
        #endregion

        #region ////////// 開始処理
        /// <summary>
        /// アップロードの開始
        /// </summary>
        public void Start()
        {
            // 多重実行防止
            if (this.UploadLock)
            {
                return;
            }
            // The lock is set before the empty-list checks, so each early return must release it
            // again.
            this.UploadLock = true;
            this.enabled = true;

            string errorMsg = string.Empty;
            if (fileList == null)
            {
                errorMsg = "アップロード対象ファイルがないため、アップロードは実行されませんでした。";
                this.SetErrorMessageHandler(errorMsg);
                this.UploadLock = false;
                return;
            }
            if (fileList.Count < 1)
            {
                errorMsg = "アップロード対象ファイルがないため、アップロードは実行されませんでした。";
                this.SetErrorMessageHandler(errorMsg);
                this.UploadLock = false;
                return;
            }

            errorMsg = "アップロード中....";
            this.SetMainMessageTitleHandler(errorMsg);
            this.SetMessageToMainControlHandler(string.Empty);
            this.SetMessageToStatusLabelInfoHandler(errorMsg);
            this.SetMessageToStatusLabelAmountHandler(string.Format("合計：{0}項目", this.fileList.Count));
            this.SetProgressHandler(0);

            CreateWebClient();
            // Sums every item's Size up front so progress can be shown as a share of the whole run
            // rather than of one file.
            totalFileSize = this.GetTotalFileSize(this.fileList);
            this.sentTotalFileSize = 0;
            // Each run starts from the first item, whatever earlier runs left in the index.
            this.currentFileListIndex = 0;
            this._totalErrorFileCount = 0;
            // Returns after starting the first item; later items are chained from the completion
            // event.
            PutFiles();
        }

        /// <summary>
        /// Builds a fresh client for each run from the server settings. Keep-alive is on so
        /// consecutive uploads can reuse the control connection, and both event handlers are wired
        /// here.
        /// </summary>
        private void CreateWebClient()
        {
            webClient = new MyWebClient();
            if (this._networkCredential == null)
            {
                this._networkCredential = new NetworkCredential(config.Server.LoginName, config.Server.LoginPassword);
            }
            webClient.Credentials = _networkCredential;
            webClient.EnableSsl = config.Server.EnableSsl;
            webClient.CheckCert = config.Server.CheckCert;
            webClient.UsePassiveMode = config.Server.UsePassiveMode;
            webClient.KeepAlive = true;
            if (this.config.Server.NotUseSystemProxy) webClient.Proxy = null;
            webClient.UploadFileCompleted +=
                new UploadFileCompletedEventHandler(webClient_UploadFileCompleted);
            webClient.UploadProgressChanged +=
                new UploadProgressChangedEventHandler(webClient_UploadProgressChanged);
            // Certificate handling changes the process-wide ServicePointManager callback, not just
            // this client.
            if (config.Server.CheckCert) this.EnableCheckCert();
            else this.DisableCheckCert();
        }

        /// <summary>
        /// Processes the item at currentFileListIndex. The index must be valid on entry, because
        /// fileList is indexed without a range check.
        /// </summary>
        private void PutFiles()
        {
            string errorMsg;
            // 送信先のディレクトリがない場合は、作成する
            string destDir = this.fileList[this.currentFileListIndex].GetDestinationPath(this.uploadBaseDirectory);
            // Ensures the parent of the destination exists first. If creation fails, only an error
            // message and Error status are recorded, and the steps below still run.
            string topDir = Utilities.GetDirectoryFromPath(destDir, '/');
            if (!this.IsDirectoryExists(topDir))
            {
                if (!this.MakeDirectory(topDir))
                {
                    errorMsg = string.Format("\"{0}\"ディレクトリを作成できません。", topDir);
                    this.SetErrorMessageHandler(errorMsg);
                    this.currentStatus = Status.Error;
                }
            }

            // ファイル・フォルダの違いをみて、フォルダならディレクトリだけ作成する
            if (this.fileList[this.currentFileListIndex].FileType == FpUploadFileInfo.FileTypes.Directory)
            {
                if (!this.IsDirectoryExists(destDir))
                {
                    if (!this.MakeDirectory(destDir))
                    {
                        errorMsg = string.Format("\"{0}\"ディレクトリを作成できません。", destDir);
                        this.SetErrorMessageHandler(errorMsg);
                        this.currentStatus = Status.Error;
                    }
                    else
                    {
                        this.currentStatus = Status.Completed;
                    }
                }
                else
                {
                    this.currentStatus = Status.Completed;
                }
                this.MoveFileIndexToNext();
                this.UploadFinallize();
                return;
            }

            // 送信準備
            string srcPath = fileList[this.currentFileListIndex].Name;
            try
            {
                // フォームにメッセージを表示
                string srcFileName = System.IO.Path.GetFileName(srcPath);
                errorMsg = string.Format("{0} ({1}/{2}項目)", srcFileName, this.currentFileListIndex + 1, this.fileList.Count);
                this.SetMessageToMainControlHandler(errorMsg);

                string serverAddress = config.Server.HostName;
                // A non-default port is appended to the host, for example host:2121. Port 21 is
                // left implicit.
                if (config.Server.Port != 21) serverAddress += ":" + config.Server.Port.ToString();
                // The destination path is URI-encoded so names with spaces or non-ASCII characters
                // form a valid ftp URI.
                string destUri = string.Format("ftp://{0}/{1}", serverAddress, Utilities.GetUriEncordingPath(destDir));

                // Returns at once; the result arrives in webClient_UploadFileCompleted, which
                // continues the chain.
                webClient.UploadFileAsync(new Uri(destUri), srcPath);
            }
            catch (Exception ex)
            {
                string logMsg = string.Empty;
                // The inner exception's message is preferred because it usually carries the
                // underlying network or file error.
                if (ex.InnerException == null) logMsg = ex.Message;
                else logMsg = ex.InnerException.Message;
                errorMsg = string.Format("\"{0}\"をアップロード時にエラーが発生しました。{1}{2} ", srcPath, Environment.NewLine, logMsg);
                this.SetErrorMessageHandler(errorMsg);
                this.currentStatus = Status.Error;
                // A file that cannot even be started is skipped without retries, and
                // TotalErrorFileCount is not incremented for it.
                this.MoveFileIndexToNext();
                this.UploadFinallize();
            }
        }

        /// <summary>
        /// Treats an empty path or "/" as the always-present root. Otherwise it lists the parent
        /// directory and looks for an entry with the last path segment's name whose type is
        /// Directory. A failed listing returns false.
        /// </summary>
        private bool IsDirectoryExists(string destDir)
        {
            if (destDir == string.Empty || destDir == "/") return true;
            string parDir = Utilities.GetDirectoryFromPath(destDir, '/');
            List<FtpFileInfo> list = this.GetFtpFileList(parDir);
            if (list != null)
            {
                bool exists = false;
                foreach (FtpFileInfo info in list)
                {
                    if (info.Name == Utilities.GetNameFromSepalatedPath(destDir, '/') && info.FileType == FtpFileInfo.FileTypes.Directory)
                    {
                        exists = true;
                        break;
                    }
                }
                return exists;
            }
            return false;
        }

        #endregion

        #region ////////// webClient.UploadProgressChangedイベント
        private void webClient_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            try
            {
                // Clearing enabled from outside is turned into a cancellation here, so the
                // completion event then arrives with Cancelled set.
                if (!enabled)
                {
                    ((MyWebClient)sender).CancelAsync();
                    return;
                }
                long sentFileSize = e.BytesSent;
                int percentage = 0;
                if (sentFileSize > 0 && totalFileSize > 0)
                {
                    // Progress covers the whole run. For example, with 300 bytes already finished,
                    // 200 bytes of the current file sent and a 1000-byte total, (300 + 200) / 1000
                    // * 100 = 50.
                    percentage = (int)(((double)(this.sentTotalFileSize + sentFileSize) / this.totalFileSize) * 100.0d);
                }
                // Clamped because the byte counts can exceed the summed Size values.
                percentage = percentage > 100 ? 100 : percentage;
                if (this.SetProgressHandler != null) this.SetProgressHandler(percentage);
            }
            catch
            {
            }
        }
        #endregion

        #region ////////// webClient.UploadFileCompletedイベント
        private void webClient_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            // Captured first, because the retry/advance logic below may change
            // currentFileListIndex before the item's name is logged.
            int finishedFileIndex = currentFileListIndex;
            string finishedFilePath = "不明";
            bool cancelled;
            Exception error;
            try
            {
                cancelled = false;
                error = null;
                // Each property read is wrapped separately, so a throwing accessor leaves the
                // default value instead of aborting the handler.
                try { cancelled = e.Cancelled; }
                catch { }
                try { error = e.Error; }
                catch { }

                if (finishedFileIndex > -1) finishedFilePath = fileList[finishedFileIndex].Name;

                if (cancelled)
                {
                    // キャンセル
                    errorCount = 0;
                    this.currentStatus = Status.Canceled;
                }
                else if (error != null)
                {
                    FtpWebResponse ftpResponse = null;
                    // The cast fails for non-WebException errors or responses that are not FTP.
                    // ftpResponse then stays null and the error counts as an ordinary failure.
                    try { ftpResponse = (FtpWebResponse)((WebException)error).Response; }
                    catch { }
                    if (ftpResponse != null)
                    {
                        if (ftpResponse.StatusCode == FtpStatusCode.BadCommandSequence)
                        {
                            // BadCommandSequence replies are retried without raising errorCount,
                            // so they never use up config.RetryCount.
                            this.currentStatus = Status.SilentRetring;
                        }
                        else
                        {
                            errorCount++;
                            this.lastRequestError = error.Message;
                            this.currentStatus = Status.Error;
                        }
                    }
                    else
                    {
                        errorCount++;
                        this.lastRequestError = error.Message;
                        this.currentStatus = Status.Error;
                    }
                }
                else
                {
                    // 以下はアップロードが成功した場合の処理

                    // MD5の転送
                    if (this.AfterUploadProcess())
                    {
                        this.errorCount = 0;
                        this.currentStatus = Status.Completed;
                    }
                    else
                    {
                        this.errorCount = 0;
                        this.currentStatus = Status.Error;
                    }
                }
            }
            catch (Exception ex)
            {
                //アップロード後の処理の失敗は、そのファイルの失敗
                errorCount++;
                this.lastRequestError = ex.Message;
                this.currentStatus = Status.Error;
            }

            // 成功・失敗・リトライを問わず、ログ書き込みに成功と失敗を書き出しておく
            string logMessage = string.Empty;
            switch (this.currentStatus)
            {
                // Silent retries write no message.
                case Status.SilentRetring:
                    break;
                case Status.Canceled:
                    logMessage = string.Format("\"{0}\"のアップロードがキャンセルされました。", Path.GetFileName(finishedFilePath));
                    this.WriteMessageToControl(logMessage);
                    break;
                case Status.Error:
                    logMessage = string.Format("\"{0}\"のアップロード中にエラーが発生しました。{1}", Path.GetFileName(finishedFilePath), this.lastRequestError);
                    this.WriteMessageToControl(logMessage);
                    break;
                // Completed and any other status are reported as a finished upload.
                default:
                    logMessage = string.Format("\"{0}\"のアップロードが完了しました。", Path.GetFileName(finishedFilePath));
                    this.WriteMessageToControl(logMessage);
                    break;
            }

            if (this.enabled)
            {
                // Retry case: errorCount is 1 to RetryCount. The index is left unchanged, so after
                // the wait UploadFinallize uploads the same file again. With RetryCount 2,
                // failures 1 and 2 are retried and the third moves on.
                if (this.errorCount > 0 && this.errorCount <= config.RetryCount)
                {
                    // リトライインターバルを待つ
                    int endTick = Environment.TickCount + config.RetryInterval;
                    // Waits RetryInterval milliseconds while pumping window messages, so the form
                    // stays responsive and a cancel can clear enabled and end the wait early.
                    while (Environment.TickCount < endTick)
                    {
                        if (!this.enabled)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }
                }
                else if (this.currentStatus == Status.SilentRetring)
                {
                    // リトライインターバルを待つ
                    int endTick = Environment.TickCount + config.RetryInterval;
                    while (Environment.TickCount < endTick)
                    {
                        if (!this.enabled)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }
                }
                else
                {
                    // Reached after a success or after retries are exhausted: a file that ended
                    // with failures is counted once, and its Size is added to the progress base
                    // before advancing.
                    if (errorCount > 0) this._totalErrorFileCount++;
                    errorCount = 0;
                    if (finishedFileIndex > -1 && finishedFileIndex < this.fileList.Count)
                    {
                        this.sentTotalFileSize += this.fileList[finishedFileIndex].Size;
                    }
                    this.MoveFileIndexToNext();
                }
            }
            this.UploadFinallize();
        }

        /// <summary>
        /// Continues the chain: starts the next item while one remains and the run is enabled.
        /// Otherwise it reports Completed or Canceled to the form, releases the lock and issues a
        /// PWD over a new FtpCommand connection.
        /// </summary>
        private void UploadFinallize()
        {
            string message = string.Empty;
            if (this.currentFileListIndex > -1 && this.enabled)
            {
                PutFiles();
            }
            else
            {
                if (this.enabled)
                {
                    message = "アップロード処理が終了しました。";
                    this.WriteMessageToControl(message);
                    // Completed here only means the list was processed; failed files are reflected
                    // in TotalErrorFileCount.
                    this.UploadCompletedHandler(Status.Completed);
                }
                else
                {
                    message = "アップロードの処理をキャンセルしました。";
                    this.WriteMessageToControl(message);
                    this.UploadCompletedHandler(Status.Canceled);
                }
                this.UploadLock = false;
                FtpCommand fc = this.CreateFtpCommand();
                fc.Pwd();
            }
        }

        /// <summary>
        /// Runs after a successful file transfer, while currentFileListIndex still points at that
        /// file. Files already ending in .md5 are accepted as they are, and other files get a hash
        /// sidecar uploaded when config.EnableCheckMD5 is set.
        /// </summary>
        private bool AfterUploadProcess()
        {
            bool result = true;
            string srcName = this.fileList[this.currentFileListIndex].Name;
            string ext = System.IO.Path.GetExtension(srcName);
            if (string.Compare(ext, ".md5", true) == 0)
            {
                return result;
            }
            if (this.config.EnableCheckMD5)
            {
                string destPath = fileList[this.currentFileListIndex].GetDestinationPath(this.uploadBaseDirectory);
                string errMsg;
                result = this.PutMD5ValueToServerFile(this.webClient, destPath, srcName, out errMsg);
                if (!result) this.lastRequestError = "MD5ファイルアップロード失敗。" + errMsg;
            }
            return result;
        }

        #endregion //webClient.UploadFileCompletedイベント

        #region ////////// ファイルリスト上でのファイルインデックス移動
        /// <summary>
        /// Advances to the next item, or sets the index to -1 and returns false when the list is
        /// null, empty or finished, or the index is out of range. For example, index 2 in a
        /// three-item list becomes -1.
        /// </summary>
        private bool MoveFileIndexToNext()
        {
            // 異常なファイルindex/ファイルリストはネクストは無しなのでリセット
            if (this.fileList == null || this.fileList.Count < 1 || this.currentFileListIndex > this.fileList.Count - 1)
            {
                this.currentFileListIndex = -1;
                return false;
            }

            // 異常なファイルindexはネクストは無しなのでリセット
            if (this.currentFileListIndex < 0 || this.currentFileListIndex > this.fileList.Count - 1)
            {
                this.currentFileListIndex = -1;
                return false;
            }
            // リストはまだ最後まで到達していない＝ネクストあり
            if (this.currentFileListIndex < this.fileList.Count - 1)
            {
                this.currentFileListIndex++;
            }
            // リストは最後まで来た＝次のアイテム無し（処理完了）
            else
            {
                this.currentFileListIndex = -1;
                return false;
            }
            return true;
        }
        #endregion

        #region ////////// 文字コード変換

        /// <summary>
        /// Reads tmpFile with the source encoding, optionally strips every CR and LF, and rewrites
        /// localFile with the destination encoding. Any failure is rethrown as a single exception
        /// carrying the original message.
        /// </summary>
        private void ConvertTextEncoding(string tmpFile, string localFile)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                // 文字コード変換・ＣＲＬＦ除去処理
                sr = new StreamReader(
                        tmpFile,
                        Encoding.GetEncoding(this.config.SrcCharCode)
                        );
                string content = sr.ReadToEnd();
                if (this.config.RemoveCrLfCode) content = content.Replace("\n", string.Empty).Replace("\r", string.Empty);

                sw = new StreamWriter(
                    localFile,
                    false,
                    Encoding.GetEncoding(this.config.DestCharCode)
                    );
                sw.Write(content);
                sw.Flush();
            }
            catch (Exception ex)
            {
                throw new Exception("文字コード変換でエラーが発生しました。" + ex.Message);
            }
            finally
            {
                // Each Close is wrapped separately because either reader or writer may still be
                // null if opening failed.
                try { sr.Close(); }
                catch { }
                try { sw.Close(); }
                catch { }
            }
        }

        #endregion

        #region ////////// メッセージ書き込み
        internal void WriteMessageToControl(string message)
        {
            if (this.SetMessageToMainControlHandler != null) this.SetMessageToMainControlHandler(message);
        }
        #endregion

        #region ////////// スラッシュで区切られたパスから親ディレクトリを取得
        /// <summary>
        /// Returns every segment but the last, each followed by a slash. For example, "a/b/c" gives
        /// "a/b/", and a path with no slash gives "".
        /// </summary>
        private string GetDirectoryBySlashSeparator(string path)
        {
            string[] paths = path.Split('/');
            if (paths.Length < 2)
            {
                return "";
            }
            else
            {
                string dirs = "";
                for (int i = 0; i < paths.Length - 1; i++)
                {
                    dirs += paths[i] + "/";
                }
                return dirs;
            }
        }
        #endregion

        #region ////////// テキストファイルとして変換処理を行うファイルかどうか。
        /// <summary>
        /// Matches the extension case-insensitively against the comma-separated list in
        /// config.ConvertFileExtention. An empty entry, as in "txt,", matches files with no
        /// extension.
        /// </summary>
        private bool IsConvertTextFile(string targetFile)
        {
            string[] convertExts = config.ConvertFileExtention.Split(',');
            string ext = System.IO.Path.GetExtension(targetFile);
            foreach (string convertExt in convertExts)
            {
                if (ext == string.Empty && convertExt == string.Empty)
                {
                    return true;
                }
                if (string.Compare(ext, "." + convertExt, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region ////////// 証明書の有効性をチェックするかどうか
        private void EnableCheckCert()
        {
            // Restores default validation for every request in the process.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
        }

        private void DisableCheckCert()
        {
            // Installs the custom callback only when no callback is already set, so an existing
            // one is kept.
            if (System.Net.ServicePointManager.ServerCertificateValidationCallback == null)
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = RemoteCertificateValidationCallback;
            }
        }
        private static bool RemoteCertificateValidationCallback(
            object sender,
            X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Certificates without policy errors pass. Otherwise only requests to the host named
            // exactly "localhost" are accepted, and every other host is rejected.
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            {
                //検証に問題がなければ無条件にOK
                return true;
            }

            if (sender is WebRequest)
            {
                string host = ((WebRequest)sender).RequestUri.Host;
                if (host != null && host == "localhost")
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region ////////// MD5ファイルのFTPサイトへのアップロード(指定したパッチファイルをアップロードする時にしか使えないので注意）
        /// <summary>
        /// Uploads the file's MD5 string as ASCII to the destination path plus ".md5". It makes up
        /// to RetryCount + 1 attempts, waits RetryInterval between failures while pumping messages,
        /// and stops early when Enabled is cleared. errMsg holds the server reply text on success
        /// or the last exception message on failure.
        /// </summary>
        private bool PutMD5ValueToServerFile(MyWebClient client, string destPath, string fileName, out string errMsg)
        {
            string md5Path = destPath + ".md5";
            string checkSumResultString = Utilities.GetMD5FromFile(fileName);
            string serverAddress = config.Server.HostName;
            if (config.Server.Port != 21) serverAddress += ":" + config.Server.Port.ToString();
            string md5destUri = string.Format("ftp://{0}/{1}", serverAddress, Utilities.GetUriEncordingPath(md5Path));
            byte[] fileData = Encoding.ASCII.GetBytes(checkSumResultString);
            errMsg = string.Empty;
            bool result = true;

            for (int i = 0; i <= config.RetryCount; i++)
            {
                try
                {
                    byte[] resOutBin = client.UploadData(md5destUri, fileData);
                    errMsg = Encoding.ASCII.GetString(resOutBin);
                    result = true;
                }
                catch (System.Net.WebException wex)
                {
                    errMsg = wex.Message;
                    result = false;
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    result = false;
                }
                if (result) break;

                int startTick = Environment.TickCount;
                while (Environment.TickCount - startTick < config.RetryInterval)
                {
                    this.DoEventsHandler();
                    if (!this.Enabled) break;
                }
                if (!this.Enabled) break;
            }
            return result;
        }
        #endregion

        #region //// ＦＴＰユーティリティ ////

        /// <summary>
        /// Success is judged by LastFtpStatusCode still being Undefined after MkDir.
        /// </summary>
        private bool MakeDirectory(string path)
        {
            FtpCommand fc = this.CreateFtpCommand();
            fc.MkDir(path);
            if (fc.LastFtpStatusCode == FtpStatusCode.Undefined)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the parsed entries of a directory listing, or null when the LIST command fails.
        /// </summary>
        private List<FtpFileInfo> GetFtpFileList(string path)
        {
            FtpCommand fc = this.CreateFtpCommand();
            if (fc.List(path))
            {
                return fc.Files;
            }
            return null;
        }

        /// <summary>
        /// Each call opens a separate FtpCommand with keep-alive off, so these checks do not share
        /// the WebClient's connection. The credential is created lazily if a constructor did not
        /// build it.
        /// </summary>
        private FtpCommand CreateFtpCommand()
        {
            if (this._networkCredential == null)
            {
                this._networkCredential = new NetworkCredential(config.Server.LoginName, config.Server.LoginPassword);
            }
            FtpCommand fc = new FtpCommand(config.Server.HostName, config.Server.Port, this._networkCredential);
            fc.SslEnabled = this.config.Server.EnableSsl;
            fc.CheckCertEnable = this.config.Server.CheckCert;
            fc.UsePassiveMode = this.config.Server.UsePassiveMode;
            fc.Utf8Enabled = this.config.Server.EnableUtf8;
            fc.KeepAlive = false;
            fc.NotUseSystemProxy = config.Server.NotUseSystemProxy;
            return fc;
        }

        #endregion //ＦＴＰユーティリティ

        /// <summary>
        /// Directory items add their Size too, so the total relies on that value for them.
        /// </summary>
        private long GetTotalFileSize(List<FpUploadFileInfo> files)
        {
            long size = 0;
            foreach (FpUploadFileInfo info in files)
            {
                size += info.Size;
            }
            return size;
        }

        public int GetCurrentFileIndex()
        {
            return this.currentFileListIndex;
        }

        public int GetFileListCount()
        {
            return this.fileList.Count;
        }

        /// <summary>
        /// ステータス文字列の定義
        /// </summary>
        public class Status
        {
            public const string Prepare = "準備中";
            public const string Started = "開始";
            public const string Uploadding = "アップロード中";
            public const string Canceled = "キャンセル";
            public const string Error = "エラー";
            public const string Retry = "リトライ";
            public const string SilentRetring = "メッセージなしのリトライ中";
            public const string PostProcess = "後処理中";
            public const string Completed = "完了";
        }
    }


}
