/*
 * Downloads a list of files from an FTP server one at a time and reports status, progress, sizes
 * and messages to the main form through delegate callbacks. Start configures an asynchronous web
 * client and calls GetFiles, which creates directory entries, runs the pre-checks and starts the
 * transfer into a temporary file. webClient_DownloadFileCompleted then runs the post-checks, moves
 * the temporary file into place, advances currentFileListIndex and calls DownloadFinallize.
 * DownloadFinallize either loops back into GetFiles or, once the index is -1, removes local files
 * that are not in the list and reports completion. The callbacks must be assigned before Start,
 * because most of them are called without a null check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;


namespace Ralvanex.Products.FilePort
{
    #region Downloadクラス

    /// <summary>
    /// ダウンロードクラス
    /// </summary>
    /// <remarks>
    /// ダウンロード処理を開始するマネージャーから呼び出しされ
    /// ファイルリストに指定されたファイルのダウンロードを続ける。
    /// </remarks>
    class Download
    {
        #region ステータス

        /// <summary>
        /// ダウンロードの状態.
        /// </summary>
        public class Status
        {
            /// <summary>コピー準備中</summary>
            public const string Prepare = "準備中";
            /// <summary>ダウンロード開始</summary>
            public const string Started = "開始";
            /// <summary>ダウンロード中</summary>
            public const string Downloadding = "ダウンロード中";
            /// <summary>ダウンロードが中断された</summary>
            public const string Canceled = "キャンセル";
            /// <summary>ダウンロードでエラーが発生した</summary>
            public const string Error = "エラー";
            /// <summary>ダウンロードをリトライ中</summary>
            public const string Retry = "リトライ";
            /// <summary>サーバー側から応答がなかったのでリトライ中</summary>
            public const string SilentRetring = "メッセージなしのリトライ中";
            /// <summary>ダウンロード後の処理中</summary>
            public const string PostProcess = "後処理中";
            /// <summary>ダウンロードの完了</summary>
            public const string Completed = "完了";
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// Application settings for server access, destination paths, retry counts and intervals,
        /// checks and text conversion; nearly every method reads them.
        /// </summary>
        AppConfig config;

        /// <summary>
        /// Holds both file and directory entries; each entry carries ParentIndex and
        /// LastSameParentFile, which are used to finish the status of parent directories.
        /// </summary>
        List<FpDownloadFileInfo> fileList;

        Log log;

        /// <summary>
        /// 実行/中断フラグ
        /// </summary>
        bool enabled;

        Control messageControl;

        /// <summary>
        /// Server size of the current file, taken from the list entry or from an FTP SIZE query; a
        /// negative value means unknown, and the progress handler then falls back to the client's
        /// own percentage.
        /// </summary>
        long currentFileSize  = 0;

        /// <summary>
        /// Index of the entry being processed; -1 means the list is exhausted, which
        /// DownloadFinallize treats as the end of the run.
        /// </summary>
        int currentFileListIndex = -1;

        /// <summary>
        /// Path created by BeforeDownloadProcess for each file; the transfer writes here and
        /// AfterDownloadProcess moves it to the destination.
        /// </summary>
        string currentTempFile = string.Empty;

        /// <summary>DownloadFinallizeからGetFilesを実行中か</summary>
        bool gettingFiles;
        /// <summary>実行中のGetFilesが戻ったら次のファイルを処理するか</summary>
        bool getFilesAgain;

        /// <summary>
        /// Created in Start and shared by the asynchronous file transfer and by the synchronous
        /// DownloadData calls for the marker and MD5 files.
        /// </summary>
        MyWebClient webClient;
        /// <summary>
        /// FtpStr content read before the transfer; AfterDownloadProcess compares it with a fresh
        /// read to detect a marker change during the download; it stays "-1" when no matching pair
        /// was read.
        /// </summary>
        string beforeFtpChkString = string.Empty;

        /// <summary>
        /// MD5 text fetched before the transfer; an empty value makes AfterDownloadProcess skip
        /// verification of the downloaded file.
        /// </summary>
        string currentServerMD5 = string.Empty;

        /// <summary>ファイルのダウンロード処理を許可するかどうか</summary>
        public bool Enabled
        {
            // Clearing this flag stops the run: the progress handler cancels the transfer, the
            // completion handler stops advancing, and DownloadFinallize reports a stop instead of
            // completion.
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
        /// <summary>ダウンロードするファイルのリスト</summary>
        public List<FpDownloadFileInfo> FileList
        {
            // Must be set before Start; it is indexed by currentFileListIndex and walked again by
            // RemoveNonExistFiles at the end.
            get
            {
                return fileList;
            }
            set
            {
                fileList = value;
            }
        }

        /// <summary>ダウンロード処理の完了コールバック先</summary>
        public MainForm.DownloadCompletedDelegate DownloadCompletedHandler;
        /// <summary>メッセージ出力コールバック先</summary>
        public MainForm.WriteMessageToControlDelegate WriteMessageToControlHandler;
        /// <summary>ファイル名出力コールバック先</summary>
        public MainForm.SetFileNameToControlDelegate SetFileNameToControlHandler;
        /// <summary>プログレス表示コールバック先</summary>
        public MainForm.SetProgressDelegate SetProgressHandler;
        /// <summary>ファイルサイズ表示コールバック先</summary>
        public MainForm.SetFileSizeToControlDelegate SetFileSizeToControlHandler;
        /// <summary>ダウンロード状態表示コールバック先</summary>
        public MainForm.SetDownloadStatusDelegate SetDownloadStatusHandler;
        /// <summary>ダウンロード処理停止コールバック先</summary>
        public MainForm.StopManagerDelegate StopManagerHandler;
        /// <summary>ダウンロード処理中フラグ出力コールバック先</summary>
        public MainForm.SetManagerFlagDelegate SetManagerFlagHandler;
        /// <summary>メッセージ処理イベントコールバック先</summary>
        public MainForm.DoEventsDelegate DoEventsHandler;
        /// <summary>
        /// Built from the configured login in Start; CreateFtpCommand builds it itself when Start
        /// has not run yet.
        /// </summary>
        NetworkCredential _networkCredential = null;
        /// <summary>アクセス用のユーザー情報</summary>
        public NetworkCredential NetworkCredential
        {
            get { return _networkCredential; }
            set { _networkCredential = value; }
        }
        MainForm mainForm;

        #endregion

        #region 変更

        /// <summary>
        /// Counts transfer errors on the current file; while it is between 1 and RetryCount the
        /// same index is retried. With RetryCount 2, errors one and two retry, and the third moves
        /// to the next file and resets the counter.
        /// </summary>
        int errorCount = 0;
        /// <summary>
        /// Holds one of the Status strings for the last processed file; the completion handler
        /// switches on it to pick the message and the retry path.
        /// </summary>
        string currentStatus = string.Empty;
        /// <summary>
        /// Text appended to the error message that the completion handler writes when a file fails.
        /// </summary>
        string lastRequestError = string.Empty;
        FtpStatusCode lastFtpStatusCode;

        #endregion



        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="appConfig">アプリケーション環境データ</param>
        /// <param name="control">メッセージ出力対象コントロール</param>
        public Download(AppConfig appConfig, System.Windows.Forms.Control control, MainForm mainForm)
        {
            config = appConfig;
            // Log file named log.txt under LogDir, with LogTerm passed to the logger.
            log = new Log(appConfig.LogDir + @"\log.txt", appConfig.LogTerm);
            messageControl = control;
            this.mainForm = mainForm;
            // Both constructors end here, so the destination folder is created, or an exception is
            // thrown, before any download can start.
            Constractor();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="appConfig">アプリケーション環境データ</param>
        /// <param name="log">ロガー</param>
        /// <param name="control">メッセージ出力対象コントロール</param>
        public Download(AppConfig appConfig, Log log, System.Windows.Forms.Control control, MainForm mainForm)
        {
            // Shares a logger supplied by the caller instead of opening a new one.
            config = appConfig;
            this.log = log;
            messageControl = control;
            this.mainForm = mainForm;
            Constractor();
        }

        /// <summary>
        /// 共通初期化
        /// </summary>
        private void Constractor()
        {
            //フォルダーが存在しなかったら作成を試みる
            if (!Directory.Exists(config.DefaultDestDir))
            {
                try
                {
                    // Only runs when DefaultDestDir is missing; an existing folder is left
                    // untouched.
                    Directory.CreateDirectory(config.DefaultDestDir);
                    if (config != null && fileList != null && fileList.Count > 0)
                    {
                        //初期化
                        currentFileListIndex = 0;
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and rethrown as a new Exception that carries only the
                    // message, so constructing a Download fails when the folder cannot be created.
                    log.Write(Log.Types.E, "ファイルの保存先フォルダが存在しません。フォルダの作成にも失敗しました。" + ex.Message);
                    throw new Exception(ex.Message);
                }
            }
        }
        #endregion

        #region Start()
        /// <summary>
        /// ダウンロード処理開始
        /// </summary>
        public void Start()
        {
            //有効にする
            enabled = true;

            //ダウンロードファイルリストがnullだったら何もしない
            if (fileList == null)
            {
                // With no list, nothing is downloaded: the manager flag is cleared and the manager
                // is stopped, and DownloadCompletedHandler is not called.
                string message = @"取得対象ファイルリストが設定されていないため、ダウンロードは実行されませんでした。";
                log.Write(Log.Types.N, message);
                WriteMessageToControl(message);
                //停止
                SetManagerFlagHandler(false);
                StopManagerHandler();
                return;
            }
            //リストの件数が０だったら何もしない
            if (fileList.Count < 1)
            {
                // An empty list is handled exactly like a null list.
                string message = @"取得対象ファイルリストが設定されていないため、ダウンロードは実行されませんでした。";
                log.Write(Log.Types.N, message);
                WriteMessageToControl(message);
                //停止
                SetManagerFlagHandler(false);
                StopManagerHandler();
                return;
            }

            //初期化
            webClient = new MyWebClient();
            // Credentials are rebuilt from the configuration on every Start, replacing any value
            // set through the NetworkCredential property.
            _networkCredential = new NetworkCredential(config.Server.LoginName, config.Server.LoginPassword);
            webClient.Credentials = _networkCredential;
            webClient.EnableSsl = config.Server.EnableSsl;
            webClient.CheckCert = config.Server.CheckCert;
            webClient.UsePassiveMode = config.Server.UsePassiveMode;

            //KeepAliveを有効にする
            webClient.KeepAlive = true;

            //システムのプロキシサーバー設定を参照しないオプションの代入
            if (config.Server.NotUseSystemProxy)
            {
                // A null Proxy makes the client connect directly instead of through the system
                // proxy settings.
                webClient.Proxy = null;
            }

            //ダウンロード完了イベントのイベントハンドラを登録
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
            //ダウンロード中のイベントハンドラを登録
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);

            //サーバー証明書のチェックをするかどうか
            if (config.Server.CheckCert)
            {
                // Both methods change the process-wide ServicePointManager validation callback, so
                // the choice also applies to every other TLS connection in the process.
                EnableCheckCert();
            }
            else
            {
                DisableCheckCert();
            }


            //ダウンロードスタート
            currentFileListIndex = 0;
            // GetFiles only starts the first transfer and returns; the remaining files are driven
            // from the completion event.
            GetFiles();
        }
        #endregion

        #region GetFiles()
        /// <summary>
        /// ファイルリストのダウンロード処理を実行する
        /// </summary>
        private void GetFiles()
        {
            string message;

            // Requires a valid currentFileListIndex. Directory entries are walked over here, each
            // one created when flagged and its status updated, until a file entry is reached or
            // the list runs out.
            while (fileList[currentFileListIndex].FileType == FpDownloadFileInfo.FileTypes.Directory)
            {
                //フォルダの定義なので、フォルダの作成だけを行う
                //フォルダの作成
                if (fileList[currentFileListIndex].CreateDirectory)
                {
                    string destinationDir = fileList[currentFileListIndex].GetDestinationPath(config.DefaultDestDir);
                    try
                    {
                        // A failed creation is logged and shown, and the walk continues with the
                        // next entry.
                        Directory.CreateDirectory(destinationDir);
                    }
                    catch (Exception ex)
                    {
                        message = destinationDir + @"の作成に失敗しました。" + ex.Message;
                        log.Write(Log.Types.I, message);
                        WriteMessageToControl(message);
                    }
                }

                //親ディレクトリのインデックスを保持する
                int beforeParentIndex = fileList[currentFileListIndex].ParentIndex;

                // Marks the directory entry as in progress before its final status is known.
                SetDownloadStatusHandler(Status.Downloadding, currentFileListIndex);

                //対象のディレクトリを閉じる
                if (fileList[currentFileListIndex].LastSameParentFile)
                {
                    // When this directory is the last child of its parent, its own status is
                    // settled now: Error if its listing had failed earlier
                    // (PreDownloadProcessError), otherwise Completed.
                    if (fileList[currentFileListIndex].PreDownloadProcessError)
                    {
                        SetDownloadStatusHandler(Status.Error, currentFileListIndex);
                        message = string.Format("\"{0}\"ディレクトリ内のリスト取得ができないため、スキップします。", fileList[currentFileListIndex].Name);
                        log.Write(Log.Types.E, message);
                        WriteMessageToControl(message);
                    }
                    else
                    {
                        SetDownloadStatusHandler(Status.Completed, currentFileListIndex);
                    }
                }

                //インデックスを次に進める(リストの上限を越えた場合はダウンロード処理を終了する)
                MoveFileIndexToNext();
                // After the move, -1 means the list ended on directory entries; the last entry's
                // status is settled and DownloadFinallize reports the end of the run.
                if (currentFileListIndex < 0 || currentFileListIndex > (fileList.Count - 1))
                {
                    if (fileList[fileList.Count - 1].PreDownloadProcessError)
                    {
                        SetDownloadStatusHandler(Status.Error, fileList.Count - 1);
                        message = string.Format("\"{0}\"ディレクトリ内のリスト取得ができないため、スキップします。", fileList[fileList.Count - 1].Name);
                        log.Write(Log.Types.E, message);
                        WriteMessageToControl(message);
                    }
                    else
                    {
                        SetDownloadStatusHandler(Status.Completed, fileList.Count - 1);
                    }
                    DownloadFinallize();
                    return;
                }

                //インデックスを進めた先のファイル（フォルダ）の親ディレクトリが、進める前のファイルの親ディレクトリと同じなら、進める前のフォルダの状態を更新する
                if (fileList[currentFileListIndex].ParentIndex == beforeParentIndex)
                {
                    // The next entry has the same parent, so the directory just left is finished.
                    // For example, moving from entry 3 to entry 4 under the same parent settles
                    // entry 3.
                    if (fileList[currentFileListIndex - 1].PreDownloadProcessError)
                    {
                        SetDownloadStatusHandler(Status.Error, currentFileListIndex - 1);
                        message = string.Format("\"{0}\"ディレクトリ内のリスト取得ができないため、スキップします。", fileList[currentFileListIndex - 1].Name);
                        log.Write(Log.Types.E, message);
                        WriteMessageToControl(message);
                    }
                    else
                    {
                        SetDownloadStatusHandler(Status.Completed, currentFileListIndex-1);
                    }
                }
            }

            //ダウンロード処理開始
            string targetFileName = fileList[currentFileListIndex].Name;
            string baseDir;
            // tmpFilePath starts empty and is filled only after BeforeDownloadProcess succeeds.
            string tmpFilePath = ""; //例外処理でもアクセスするためスコープをこっちまで伸ばしとく
            string lastMessage;
            try
            {
                // A false result means the file is skipped; lastMessage then holds the status to
                // show, either Error or Canceled.
                if (BeforeDownloadProcess(out baseDir, out lastMessage))
                {
                    // Copied so that the catch block can delete the file even after
                    // currentTempFile has changed.
                    tmpFilePath = currentTempFile;
                    message = string.Format("\"{0}\"のダウンロード開始....。", targetFileName);
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);
                    SetFileNameToControlHandler(targetFileName);
                    SetProgressHandler(0);

                    SetDownloadStatusHandler(Status.Started, currentFileListIndex);

                    string serverAddress = config.Server.HostName;
                    // The default FTP port is left out of the address; for port 2121 the address
                    // becomes HostName followed by ":2121".
                    if (config.Server.Port != 21)
                    {
                        serverAddress += @":" + config.Server.Port.ToString();
                    }
                    string uri = string.Format(@"ftp://{0}/{1}{2}", serverAddress, Utilities.GetUriEncordingPath(baseDir), Utilities.GetUriEncordingPath(targetFileName));

                    //ダウンロード先のフォルダが存在しなかったら、フォルダを作成する
                    string folder = Path.GetDirectoryName(tmpFilePath);
                    // The folder is the one returned by Path.GetTempFileName, and it is recreated
                    // if it has been removed.
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }

                    //ダウンロード開始
                    webClient.DownloadFileAsync(new Uri(uri), tmpFilePath);

                    // DownloadFileAsync returns at once, and the result arrives later in
                    // webClient_DownloadFileCompleted.
                    SetDownloadStatusHandler(Status.Downloadding, currentFileListIndex);
                }
                else
                {
                    //スキップするファイルの一時ファイルを削除する
                    File.Delete(currentTempFile);
                    // The skipped file's status is set from BeforeDownloadProcess, and its
                    // temporary file was deleted just above.
                    currentStatus = lastMessage;
                    SetDownloadStatusHandler(currentStatus, currentFileListIndex);
                    //DownloadFileCompletedが発行されないので、インデックスを次に進めてリカーシブしておく
                    MoveFileIndexToNext();
                    // A skipped file raises no completion event, so the index is advanced and
                    // DownloadFinallize is called here; inside its loop this only sets
                    // getFilesAgain instead of nesting another call.
                    DownloadFinallize();
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because it usually carries the
                // underlying cause.
                string errMessage = string.Empty;
                if (ex.InnerException == null)
                {
                    errMessage = ex.Message;
                }
                else
                {
                    errMessage = ex.InnerException.Message;
                }
                message = targetFileName + "エラーが発生しました。 " + errMessage;
                log.Write(Log.Types.E, message);
                WriteMessageToControl(message);
                try
                {
                    // Deletion failures are ignored so that the error path still advances to the
                    // next file.
                    File.Delete(tmpFilePath);
                }
                catch
                {
                }
                // Any exception while preparing or starting a file marks that file as Error and
                // moves on rather than ending the run.
                currentStatus = Status.Error;
                SetDownloadStatusHandler(currentStatus, currentFileListIndex);
                MoveFileIndexToNext();
                DownloadFinallize();
            }
        }
        #endregion

        #region DownloadFinallize()
        /// <summary>
        /// ダウンロード終了時の処理
        /// </summary>
        private void DownloadFinallize()
        {
            // The run continues while the index is valid and Enabled is set; otherwise it ends
            // here with either the completion path or the stop path.
            string message = string.Empty;

            //次のファイルがあるか
            if (currentFileListIndex > -1 && enabled)
            {
                //ダウンロード処理実行
                DoEventsHandler();
                //GetFilesの中から呼ばれたら、そのGetFilesが戻ってから次を処理する(スキップが続いても呼び出しが深くならない)
                if (gettingFiles)
                {
                    // GetFiles is already running further up the stack, so the loop below calls it
                    // again once it returns. A run of three skipped files becomes three loop
                    // iterations instead of three nested calls.
                    getFilesAgain = true;
                }
                else
                {
                    // The completion event and the first skip from Start enter here with the flag
                    // clear, so this is where the loop starts.
                    gettingFiles = true;
                    try
                    {
                        do
                        {
                            getFilesAgain = false;
                            GetFiles();
                        } while (getFilesAgain);
                    }
                    finally
                    {
                        // Cleared in finally so that an exception thrown by GetFiles does not
                        // leave later calls stuck setting getFilesAgain.
                        gettingFiles = false;
                    }
                }
            }
            else 
            {
                // Enabled still set means the list was exhausted normally; local cleanup runs
                // before DownloadCompletedHandler is notified.
                if (enabled)
                {
                    //正常終了
                    message = "---- ダウンロード処理が終了しました。----";
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);
                    message = "ダウンロード後の処理をしています。";
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);

                    //サーバーに無いファイルを消す
                    RemoveNonExistFiles();
                    message = "ダウンロード後の処理が終了しました。";
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);

                    DownloadCompletedHandler();
                }
                else
                {
                    // Reached when Enabled was cleared, even if entries remain;
                    // DownloadCompletedHandler is still called.
                    message = "---- ダウンロードの処理を停止しました。----";
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);
                    DownloadCompletedHandler();
                }

                //初期位置を表示する
                Ralvanex.Utilities.Ftp.FtpCommand ftp = CreateFtpCommand();
                // Opens a separate command connection with the configured settings and sends PWD.
                ftp.Pwd();

                // Clears the file name and progress display after the run ends or stops.
                SetFileNameToControlHandler("");
                SetProgressHandler(0);
            }
        }
        #endregion

        #region CreateFtpCommand()
        /// <summary>
        /// FTPコマンド操作クラス作成メソッド
        /// </summary>
        private Ralvanex.Utilities.Ftp.FtpCommand CreateFtpCommand()
        {
            // Created here as well so that the end-of-run PWD works even when credentials were
            // never set.
            if (_networkCredential == null)
            {
                _networkCredential = new System.Net.NetworkCredential(config.Server.LoginName, config.Server.LoginPassword);
            }
            Ralvanex.Utilities.Ftp.FtpCommand ftp = new Ralvanex.Utilities.Ftp.FtpCommand(config.Server.HostName, config.Server.Port, _networkCredential);
            ftp.SslEnabled = config.Server.EnableSsl;
            ftp.CheckCertEnable = config.Server.CheckCert;
            ftp.UsePassiveMode = config.Server.UsePassiveMode;
            ftp.Utf8Enabled = config.Server.EnableUtf8;
            // The default is a non-persistent connection; BeforeDownloadProcess turns KeepAlive on
            // for its SIZE query.
            ftp.KeepAlive = false;
            ftp.NotUseSystemProxy = config.Server.NotUseSystemProxy;
            return ftp;
        }
        #endregion

        #region RemoveNonExistFiles()
        /// <summary>
        /// サーバー側に無くなっているファイルをローカルのディレクトリから削除
        /// </summary>
        private void RemoveNonExistFiles()
        {
            // Two passes: first every file in the eligible local directories is gathered into rm,
            // then files that match list entries are struck out, and whatever remains is deleted.
            RemoveFiles rm = new RemoveFiles();
            foreach (FpDownloadFileInfo fi in fileList)
            {
                //リストを取得できなかったディレクトリはサーバー側にあるファイルがわからないので削除しない
                if (fi.FileType == FpDownloadFileInfo.FileTypes.Directory && fi.RemoveDestinationFile && !fi.PreDownloadProcessError)
                {
                    try
                    {
                        DirectoryInfo info = new DirectoryInfo(fi.GetDestinationPath(config.DefaultDestDir));
                        // Only files directly in the directory are gathered; subdirectories are
                        // not walked.
                        FileInfo[] files = info.GetFiles();
                        foreach (FileInfo fileInfo in files)
                        {
                            rm.Add(fileInfo.FullName);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Nothing was gathered, so the matching and deletion passes are not run.
            if (rm.Items.Count > 0)
            {
                foreach (FpDownloadFileInfo fi in fileList)
                {
                    if (fi.FileType == FpDownloadFileInfo.FileTypes.File)
                    {
                        string destinationPath = fi.GetDestinationPath(config.DefaultDestDir);
                        // Keeps both the plain destination and the copy with the added extension;
                        // an entry for a.csv with AddExtensionName bak keeps a.csv and a.csv.bak.
                        rm.Remove(destinationPath);
                        //拡張子を付加して保存したファイルも残す
                        rm.Remove(destinationPath + "." + fi.AddExtensionName);
                    }
                }

                if (rm.Items.Count > 0)
                {
                    string message = @"サーバー側にないファイルを削除します.....。";
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);
                    // When RemoveAllFiles reports failure, the paths it could not delete are
                    // quoted in the warning.
                    if (rm.RemoveAllFiles())
                    {
                        message = @"削除完了。";
                        log.Write(Log.Types.I, message);
                    }
                    else
                    {
                        message = @"削除できなかったファイルがあります。";
                        foreach (string unremoved in rm.GetUnRemovedFiles())
                        {
                            message += string.Format(@"""{0}"" ", unremoved);
                        }
                        log.Write(Log.Types.W, message);
                    }
                    // Written whether or not every deletion succeeded.
                    WriteMessageToControl(message);
                }
            }
        }
        #endregion

        #region BeforeDownloadProcess()

        /// <summary>
        /// Prepares the current entry: a new temporary file, the base directory, the size, the
        /// marker check and the MD5. It returns true to download and false to skip, with lastStatus
        /// set to Error or Canceled. A failed size lookup is only logged, and lastStatus is
        /// overwritten later.
        /// </summary>
        bool BeforeDownloadProcess(out string baseDir, out string lastStatus)
        {
            // Path.GetTempFileName creates a new empty file on every call; the skip paths in
            // GetFiles delete it.
            currentTempFile = Path.GetTempFileName();

            string targetFileName = fileList[currentFileListIndex].Name;
            SetDownloadStatusHandler(Status.Prepare, currentFileListIndex);

            string localFilePath = fileList[currentFileListIndex].GetDestinationPath(config.DefaultDestDir);

            string message = string.Empty;

            // An empty or "/" BaseURI becomes "/", and any other value gets a trailing slash, so
            // "data" becomes "data/".
            if (config.Server.BaseURI == "" || config.Server.BaseURI == "/")
            {
                baseDir = @"/";
            }
            else
            {
                baseDir = config.Server.BaseURI + @"/";
            }

            //サイズ取得(すでに取得済みで0以上の際は再取得しない）
            try
            {
                // A size already in the list, zero or more, is reused; only a negative size
                // triggers a SIZE query on the server.
                currentFileSize = fileList[currentFileListIndex].Size;
                if (currentFileSize < 0)
                {
                    Ralvanex.Utilities.Ftp.FtpCommand ftp = CreateFtpCommand();
                    ftp.KeepAlive = true;
                    currentFileSize = ftp.Size(Utilities.GetUriEncordingPath(baseDir + targetFileName));
                    // Reports the queried size, which may be negative, to the form for this entry.
                    SetFileSizeToControlHandler(currentFileSize, currentFileListIndex);
                    // Still negative means the server gave no size; the FTP error details are kept
                    // and processing continues.
                    if (currentFileSize < 0)
                    {
                        lastRequestError = ftp.LastErrorMessage;
                        lastFtpStatusCode = ftp.LastFtpStatusCode;

                        message = string.Format(@"""{0}""" + @" ファイル情報を取得できません。処理は続行します。", targetFileName);
                        log.Write(Log.Types.I, message);
                        WriteMessageToControl(message);
                        lastStatus = Status.Error;   //スキップ
                    }
                }
            }
            catch (Exception ex)
            {
                message = string.Format(@"""{0}""" + @" 情報取得でエラーが発生しました。{1}  処理は続行します。", targetFileName, ex.Message);
                log.Write(Log.Types.I, message);
                WriteMessageToControl(message);
                lastStatus = Status.Error;   //スキップ
            }

            //ftpチェックファイルをチェックしてダウンロードが中断されて無いか検証する
            string ftpChkString = "-1";
            bool ftpCheckOK = true;
            // The marker pair is read up to RetryCount + 1 times, pumping messages and then
            // sleeping RetryInterval milliseconds between attempts; with RetryCount 3 that is at
            // most four checks.
            if (config.CheckFtpStrAndEnd)
            {
                int ftpChkRetry = 0;
                bool checkRepeat = true;
                while (checkRepeat)
                {
                    ftpCheckOK = CheckServerFtpCheckFile(webClient, baseDir, targetFileName, out ftpChkString);
                    message = @"ダウンロード前チェック: " + (ftpCheckOK ? "OK" : "NG");
                    Log.Types logType = ftpCheckOK ? Log.Types.I : Log.Types.E;
                    log.Write(logType, message);
                    WriteMessageToControl(message);
                    if (!ftpCheckOK)
                    {
                        ftpChkRetry++;
                        if (ftpChkRetry <= config.RetryCount)
                        {
                            Application.DoEvents();
                            Thread.Sleep(config.RetryInterval);
                            continue;
                        }
                    }
                    checkRepeat = false;
                }
                // Saved for the comparison in AfterDownloadProcess; it is "-1" when no attempt
                // returned a matching pair.
                beforeFtpChkString = ftpChkString;
            }


            // When the marker check failed every time, the MD5 steps are skipped and the method
            // still returns true, so the transfer runs and AfterDownloadProcess repeats the check.
            if (ftpCheckOK)
            {

                //サーバー側のMD5を取得する
                string md5 = string.Empty;
                if (config.EnableCheckMD5)
                {
                    message = string.Format(@"""{0}""" + @" サーバー側のMD5を取得....。", targetFileName);
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);

                    md5 = GetMD5ValueFromServerFile(webClient, baseDir, targetFileName);
                    // Kept for AfterDownloadProcess, which verifies the downloaded file against
                    // it.
                    currentServerMD5 = md5;
                    // An empty result, whether from failed fetches or a cancel during the retry
                    // wait, skips the file with Error.
                    if (md5 == string.Empty)
                    {
                        message = string.Format(@"""{0}""" + @" サーバー側のMD5を取得出来ません。スキップします。", targetFileName);
                        log.Write(Log.Types.I, message);
                        WriteMessageToControl(message);
                        lastStatus = Status.Error;   //失敗
                        return false;
                    }

                    //取得済みとMD5が一致するときはスキップ
                    if (config.PreCheckServerMD5 && Utilities.CheckFileMD5(localFilePath, md5))
                    {
                        message = string.Format(@"""{0}""" + @" サーバー側とローカルのMD5が一致しました。スキップします。", targetFileName);
                        log.Write(Log.Types.I, message);
                        WriteMessageToControl(message);
                        lastStatus = Status.Canceled;
                        return false;
                    }
                }
            }
            // Reaching here means the file should be downloaded.
            lastStatus = Status.Completed;
            return true;
        }
        #endregion

        #region AfterDownloadProcess()

        /// <summary>
        /// Runs after a transfer without errors. It checks the markers and MD5, then places the
        /// temporary file at the destination, with the optional extension and retries. It returns
        /// false on any failure, and the completion handler maps false to Error without retrying.
        /// </summary>
        bool AfterDownloadProcess()
        {
            string targetFileName = fileList[currentFileListIndex].Name;
            SetDownloadStatusHandler(Status.PostProcess, currentFileListIndex);

            string tempFilePath = currentTempFile;
            try
            {
                string localFilePath = fileList[currentFileListIndex].GetDestinationPath(config.DefaultDestDir);
                string message = string.Empty;

                string baseDir;
                if (config.Server.BaseURI == "" || config.Server.BaseURI == "/")
                {
                    baseDir = @"/";
                }
                else
                {
                    baseDir = config.Server.BaseURI + @"/";
                }

                //チェックファイルをチェックしてダウンロード出来たか検証する
                bool srcFileCheckOK = true;
                // The markers must still match and FtpStr must be unchanged since before the
                // transfer; a value of "5" before and "6" after gives NG.
                if (config.CheckFtpStrAndEnd)
                {
                    string afterFtpChkStr = string.Empty;
                    string strError = string.Empty;
                    srcFileCheckOK = CheckServerFtpCheckFile(webClient, baseDir, targetFileName, out afterFtpChkStr);
                    if (srcFileCheckOK)
                    {
                        if (beforeFtpChkString != afterFtpChkStr)
                        {
                            srcFileCheckOK = false;
                            strError = "（ダウンロード中にアップロードが完了している可能性あり）";
                        }
                        else
                        {
                            strError = "（ダウンロード開始後にアップロードが開始された可能性あり）";
                        }
                    }

                    // The explanation text is only appended to the NG result.
                    message = @"ダウンロード後チェック: " + (srcFileCheckOK ? "OK" : "NG" + strError);
                    Log.Types logType = srcFileCheckOK ? Log.Types.I : Log.Types.E;
                    log.Write(logType, message);
                    WriteMessageToControl(message);


                }

                if (srcFileCheckOK)
                {
                    //サーバー側のMD5取得済みなら、ダウンロードしたファイルのチェックをしてNGならファイルを削除して処理を終える
                    string serverMD5 = currentServerMD5;
                    // Only runs when a server hash was fetched; a mismatch deletes the temporary
                    // file and skips the file.
                    if (config.EnableCheckMD5 && serverMD5 != string.Empty && !Utilities.CheckFileMD5(tempFilePath, serverMD5))
                    {
                        message = string.Format(@"""{0}""" + @" ダウンロード後のMD5検証に失敗しました。スキップします。", targetFileName);
                        log.Write(Log.Types.I, message);
                        WriteMessageToControl(message);
                        try
                        {
                            File.Delete(tempFilePath);
                        }
                        catch
                        {
                        }
                        return false; //処理中断
                    }

                    //ローカルファイルに追加する拡張子
                    bool addExtOnlyError = fileList[currentFileListIndex].AddExtensionOnlyError;
                    // An empty AddExtensionName means no extension is added on any attempt.
                    bool addOk = false == string.IsNullOrEmpty(fileList[currentFileListIndex].AddExtensionName);
                    string additionalExt = string.Empty;
                    if (addOk)
                    {
                        additionalExt = @"." + fileList[currentFileListIndex].AddExtensionName;
                    }

                    //ローカルは既に存在しているファイルは上書き
                    int retryCount = 0;
                    bool loopRepeat = true;
                    while (loopRepeat)
                    {
                        string firstAttemptExt = addExtOnlyError ? string.Empty : additionalExt;
                        if (LocateDownloadFile(tempFilePath, localFilePath, firstAttemptExt))
                        {
                            loopRepeat = false;
                            break;
                        }
                        else if (addExtOnlyError && LocateDownloadFile(tempFilePath, localFilePath, additionalExt))
                        {
                            loopRepeat = false;
                            break;
                        }
                        else
                        {
                            // Each failed placement waits RetryInterval milliseconds while pumping
                            // messages every 10 ms, for up to RetryCount + 1 attempts in total.
                            retryCount++;
                            if (retryCount <= config.RetryCount)
                            {
                                message = string.Format(@"""{0}""" + @" ダウンロード後のコピーに失敗。リトライします。", targetFileName);
                                log.Write(Log.Types.E, message);
                                WriteMessageToControl(message);
                                int retryEndTick = Environment.TickCount + config.RetryInterval;
                                while (retryEndTick > Environment.TickCount)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(10);
                                }
                            }
                            else
                            {
                                message = string.Format(@"""{0}""" + @" ダウンロード後のコピーに失敗。", targetFileName);
                                log.Write(Log.Types.E, message);
                                WriteMessageToControl(message);
                                // This delete is not guarded locally; an exception here reaches
                                // the outer catch, which also returns false.
                                File.Delete(tempFilePath);
                                return false;
                            }
                        }
                    }

                    // After a move the temporary path no longer exists, and File.Delete on a
                    // missing path does not throw; after a copy this removes the leftover.
                    File.Delete(tempFilePath);
                }
                else
                {
                    File.Delete(tempFilePath);
                    // Shown by the completion handler as the reason for the Error status.
                    lastRequestError = @"ダウンロード不完全。";
                    return false;
                }
            }
            catch (Exception ex)
            {
                string errMessage = string.Empty;
                if (ex.InnerException == null)
                {
                    errMessage = ex.Message;
                }
                else
                {
                    errMessage = ex.InnerException.Message;
                }

                // Any exception in post-processing becomes the failure reason and deletes the
                // temporary file.
                lastRequestError = errMessage;
                try
                {
                    File.Delete(tempFilePath);
                }
                catch
                {
                }
                return false;
            }
            return true;
        }
        #endregion

        #region LocateDownloadFile()
        /// <summary>
        /// 一時ファイルを最終的な保管先にコピー（またはリネーム）する
        /// </summary>
        bool LocateDownloadFile(string tempFilePath, string localFilePath, string addExt)
        {
            // Returns true when the file is in place and false on any exception, which lets
            // AfterDownloadProcess retry.
            try
            {
                FileInfo file = new FileInfo(tempFilePath);
                //text変換する場合
                if (config.ConvertTextEncoding && IsConvertTextFile(localFilePath))
                {
                    if (false == string.IsNullOrEmpty(addExt))
                    {
                        localFilePath += addExt;
                    }
                    ConvertTextEncoding(tempFilePath, localFilePath);
                }
                else
                {
                    if (false == string.IsNullOrEmpty(addExt))
                    {
                        localFilePath += addExt;
                    }
                    // The existing destination is deleted and the temporary file is moved. If that
                    // fails, it is copied with overwrite instead, and the temporary file is left
                    // for the caller to delete.
                    try
                    {
                        //べたコピーの場合
                        File.Delete(localFilePath);

                        //リネーム
                        file.MoveTo(localFilePath);
                    }
                    catch
                    {
                        //コピー
                        file.CopyTo(localFilePath, true);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region MoveFileIndexToNext()
        /// <summary>
        /// 次のダウンロード対称ファイルに移動
        /// </summary>
        bool MoveFileIndexToNext()
        {
            // Returns false and sets the index to -1 when there is no next entry. With Count 5,
            // index 2 becomes 3 and index 4 becomes -1.
            if (fileList == null || fileList.Count < 1 || currentFileListIndex > fileList.Count - 1)
            {
                currentFileListIndex = -1;
                return false;
            }

            //終了マークがついていたら親ディレクトリのステータスを「完了」にしておく
            if (fileList[currentFileListIndex].LastSameParentFile)
            {
                // The current entry closes its parent directory, so the parent is marked
                // Completed.
                int parentIndex = fileList[currentFileListIndex].ParentIndex;
                SetDownloadStatusHandler(Status.Completed, parentIndex);
            }

            //次のファイルが存在するか調べる。存在しなければ-1をセットして終了。
            if (currentFileListIndex >= fileList.Count - 1)
            {
                currentFileListIndex = -1;
                return false;
            }

            currentFileListIndex++;
            return true;
        }
        #endregion

        /// <summary>
        /// テキストファイルの文字コード変換と改行コード削除
        /// </summary>
        /// <remarks>テキストファイル以外の対応はしない予定</remarks>
        private void ConvertTextEncoding(string tmpFile, string localFile)
        {
            // Reads the whole file in SrcCharCode, optionally removes every CR and LF so that all
            // lines are joined, and writes the result in DestCharCode, overwriting localFile.
            StreamReader sr = null;
            StreamWriter sw = null;

            try
            {
                sr = new StreamReader(tmpFile, Encoding.GetEncoding(config.SrcCharCode));
                string fileText = sr.ReadToEnd();
                if (config.RemoveCrLfCode)
                {
                    fileText = fileText.Replace("\n", string.Empty).Replace("\r", string.Empty);
                }
                sw = new StreamWriter(localFile, false, Encoding.GetEncoding(config.DestCharCode));
                sw.Write(fileText);
                sw.Flush();
            }
            catch (Exception ex)
            {
                // Rethrown with only the message; LocateDownloadFile catches it and reports
                // failure.
                throw new Exception("文字コード変換でエラーが発生しました。" + ex.Message);
            }
            finally
            {
                try
                {
                    // Close is wrapped because either stream may still be null when opening
                    // failed; the resulting exception is swallowed.
                    sr.Close();
                }
                catch
                {
                }
                try
                {
                    sw.Close();
                }
                catch
                {
                }
            }

        }


        #region コントロールにメッセージを書き込む
        internal void WriteMessageToControl(string message)
        {
            // Messages are dropped when no handler is assigned.
            if (WriteMessageToControlHandler != null)
            {
                WriteMessageToControlHandler(message);
                return;
            }
        }
        #endregion



        /// <summary>
        /// スラッシュで区切られた文字列からディレクトリ部分だけを取得する。
        /// </summary>
        string GetDirectoryBySlashSeparator(string path)
        {
            // Returns everything up to and including the last slash: "a/b/c.txt" gives "a/b/", and
            // "c.txt" gives an empty string.
            char[] lSeparator = { '/' };
            string[] parts = path.Split(lSeparator);
            if (parts.Length < 2)
            {
                return string.Empty;
            }
            string dir = string.Empty;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir += parts[i] + @"/";
            }
            return dir;
        }

        #region FTPチェックファイルをチェック
        /// <summary>
        /// サーバー側のFtpCheckファイルをチェック
        /// </summary>
        /// <param name="client">ダウンローダー</param>
        /// <param name="baseDir">ベースディレクトリ</param>
        /// <param name="fileName">対象ファイル名</param>
        /// <param name="ftpChkString">チェックファイルの内容</param>
        bool CheckServerFtpCheckFile(MyWebClient client, string baseDir, string fileName, out string ftpChkString)
        {
            // Reads the FtpStr and FtpEnd marker files from the server and reports whether their
            // contents are identical; the content is returned through ftpChkString.
            string serverAddress = config.Server.HostName;
            if (config.Server.Port != 21)
            {
                serverAddress += @":" + config.Server.Port.ToString();
            }
            //FtpStrファイルのURIを作る
            //(サーバー側でチェックファイルを生成していたら)
            string srcFtpChkUri = string.Empty;
            // The marker files live in the same server directory as the target, so "sub/x.dat"
            // uses "sub/FtpStr" and "sub/FtpEnd".
            string serverDir = GetDirectoryBySlashSeparator(fileName);
            srcFtpChkUri = serverDir + @"FtpStr";
            string srcFtpChkUrl = string.Format(@"ftp://{0}/{1}{2}", serverAddress, Utilities.GetUriEncordingPath(baseDir), Utilities.GetUriEncordingPath(srcFtpChkUri));

            //FtpEndファイルのURIを作る
            //(サーバー側でチェックファイルを生成していたら)
            string srcFtpEndUri = string.Empty;
            serverDir = GetDirectoryBySlashSeparator(fileName);
            srcFtpEndUri = serverDir + @"FtpEnd";
            string srcFtpEndUrl = string.Format(@"ftp://{0}/{1}{2}", serverAddress, Utilities.GetUriEncordingPath(baseDir), Utilities.GetUriEncordingPath(srcFtpEndUri));

            // Stays "-1" whenever the check fails.
            ftpChkString = "-1";
            try
            {
                // Both markers are fetched synchronously and decoded as ASCII, and they must be
                // byte-for-byte equal as text.
                byte[] srcFtpChkData = client.DownloadData(srcFtpChkUrl);
                string srcFtpChkString = System.Text.Encoding.ASCII.GetString(srcFtpChkData);
                byte[] srcFtpEndData = client.DownloadData(srcFtpEndUrl);
                string srcFtpEndString = System.Text.Encoding.ASCII.GetString(srcFtpEndData);

                if (srcFtpChkString == srcFtpEndString)
                {
                    ftpChkString = srcFtpChkString;
                    return true;
                }
            }
            catch 
            {
            }

            // Unequal contents or any exception, including a marker file the server does not have,
            // give false.
            return false;
        } 
        #endregion


        #region テキスト変換対象ファイルが存在するかチェック
        /// <summary>
        /// テキスト変換対象ファイルが存在するかチェック
        /// </summary>
        /// <param name="targetFile">チェックファイル</param>
        bool IsConvertTextFile(string targetFile)
        {
            // ConvertFileExtention is a comma list without dots, compared case-insensitively, so
            // "txt,CSV" matches a.csv. An empty item, as in "txt,", matches files with no
            // extension, and items are not trimmed, so " csv" does not match.
            char[] lSeparator = { ',' };
            string[] convertExts = config.ConvertFileExtention.Split(lSeparator);
            string targetFileExt = System.IO.Path.GetExtension(targetFile);

            foreach (string convertExt in convertExts)
            {
                if (targetFileExt == string.Empty && convertExt == string.Empty)
                {
                    return true;
                }
                if (string.Compare(targetFileExt, @"." + convertExt, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region サーバー証明書の有効性を判定して許可/拒否する
        /// <summary>
        /// サーバー証明書の有効性を判定して許可/拒否する
        /// </summary>
        void EnableCheckCert()
        {
            // A null callback restores the default certificate validation for the whole process.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
        }

        /// <summary>
        /// サーバー証明書がNGでも取引する
        /// </summary>
        void DisableCheckCert()
        {
            // The callback from FtpCommand is installed only when no other callback is present, so
            // an existing one is kept.
            if (ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback =
                    new System.Net.Security.RemoteCertificateValidationCallback(Ralvanex.Utilities.Ftp.FtpCommand.RemoteCertificateValidationCallback);
            }
        }
        #endregion

        #region サーバー側MD5値取得
        /// <summary>
        /// サーバー側MD5値取得
        /// </summary>
        /// <param name="client">MDダウンロードリクエスト</param>
        /// <param name="baseDir">ベースディレクトリ</param>
        /// <param name="fileName">MD5データファイル</param>
        string GetMD5ValueFromServerFile(MyWebClient client, string baseDir, string fileName)
        {
            // The hash is read from a sibling file with ".md5" appended, so "a/b.dat" reads
            // "a/b.dat.md5".
            string md5FileName = fileName + ".md5";

            string serverAddress = config.Server.HostName;
            if (config.Server.Port != 21)
            {
                serverAddress += @":" + config.Server.Port.ToString();
            }
            string url = string.Format(@"ftp://{0}/{1}{2}", serverAddress, Utilities.GetUriEncordingPath(baseDir), Utilities.GetUriEncordingPath(md5FileName));
            string responseString = string.Empty;

            // Up to RetryCount + 1 attempts; success breaks out before the wait below, so the wait
            // only follows a failure.
            for (int i = 0; i <= config.RetryCount; i++)
            {
                try
                {
                    byte[] responseData = client.DownloadData(url);
                    // The raw ASCII text is returned as is and compared later by
                    // Utilities.CheckFileMD5.
                    responseString = Encoding.ASCII.GetString(responseData);
                    break;
                }
                catch
                {
                    responseString = string.Empty;
                    string retryMessage = @"サーバー側MD5の取得に失敗しました。リトライします....";
                    log.Write(Log.Types.E, retryMessage);
                    WriteMessageToControl(retryMessage);
                }

                //--- リトライ待機 ---
                int startTick = Environment.TickCount;
                // Busy-waits RetryInterval milliseconds while pumping messages, so a stop request
                // is noticed during the wait.
                while (Environment.TickCount - startTick < config.RetryInterval)
                {
                    DoEventsHandler();
                    if (!Enabled)
                    {
                        break;
                    }
                }
                if (!Enabled)
                {
                    string cancelMessage = @"サーバー側MD5取得のリトライ中にキャンセルを検知しました。";
                    log.Write(Log.Types.W, cancelMessage);
                    WriteMessageToControl(cancelMessage);
                    // A cancel ends the retries with an empty result, and the caller then skips
                    // the file as Error.
                    break;
                }

            }


            // An empty string means no attempt succeeded or the wait was cancelled.
            return responseString;
        } 
        #endregion



        #region イベントハンドラ


        /// <summary>
        /// 進捗表示中のイベントハンドラ
        /// </summary>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Cancelling here makes the client raise DownloadFileCompleted with Cancelled set,
            // which ends the run through the stop path.
            try
            {
                //キャンセル処理
                if (!enabled)
                {
                    ((MyWebClient)sender).CancelAsync();
                }

                long bytesIn = e.BytesReceived;
                int progressPercent = 0;

                // With a known size, the percentage is computed from the bytes received, so 512 of
                // 2048 bytes gives 25, capped at 100; otherwise the client's own percentage is
                // used.
                if (bytesIn > 0 && currentFileSize > 0)
                {
                    progressPercent = (int)((double)e.BytesReceived / currentFileSize * 100);
                    progressPercent = progressPercent > 100 ? 100 : progressPercent;
                }
                else
                {
                    progressPercent = e.ProgressPercentage;
                }

                if (SetProgressHandler != null)
                {
                    SetProgressHandler(progressPercent);
                }
            }
            catch
            {
                //落とした場合は何もしない
            }



        }

        /// <summary>
        /// ダウンロードの完了時のイベントハンドラ
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            //ローカル
            int fileIndex = currentFileListIndex;
            // Shown in messages when the index is already -1.
            string fileName = "不明";

            try
            {
                //webClientの終了時にはこのオブジェクトに入っている値にアクセスできなくなるので取っておかないといけない。
                bool isCancel = false;
                // The event values are copied out first, each read guarded, before any further
                // work.
                try
                {
                    isCancel = e.Cancelled;
                }
                catch { };
                Exception webEx = null;
                try { webEx = e.Error; }
                catch { };

                if (fileIndex > -1)
                {
                    fileName = fileList[fileIndex].Name;
                }

                if (isCancel)
                {
                    // A cancel resets the error count so that a later run does not inherit
                    // retries.
                    errorCount = 0;
                    currentStatus = Status.Canceled;
                }
                else if (webEx != null)
                {
                    //BadCommandSequenceが返された場合はメッセージなしでリトライする
                    FtpWebResponse ftpResponse = null;
                    try
                    {
                        // A non-WebException fails the cast, which is caught and leaves the
                        // response null.
                        ftpResponse = ((WebException)webEx).Response as FtpWebResponse;
                    }
                    catch { };
                    // A BadCommandSequence reply is retried without raising errorCount and without
                    // a message.
                    if (ftpResponse != null && ftpResponse.StatusCode == FtpStatusCode.BadCommandSequence)
                    {
                        currentStatus = Status.SilentRetring;
                    }
                    else
                    {
                        errorCount++;
                        lastRequestError = webEx.Message;
                        currentStatus = Status.Error;
                    }
                }
                else
                {
                    // A transfer without errors goes through post-processing; both outcomes reset
                    // errorCount, so a post-processing failure moves on without a retry.
                    if (AfterDownloadProcess())
                    {
                        errorCount = 0;
                        currentStatus = Status.Completed;
                    }
                    else
                    {
                        errorCount = 0;
                        currentStatus = Status.Error;
                    }
                }

            }
            catch
            {
            }
            //キャンセル、エラー、リトライの一時ファイルを削除する(完了したファイルは移動済み)
            try
            {
                // Removes the temporary file of a cancelled, failed or retried transfer; after
                // success it has already been moved, and the delete does nothing.
                File.Delete(currentTempFile);
            }
            catch
            {
            }
            string message = string.Empty;
            // Completed and any other value fall through to the success message.
            switch (currentStatus)
            {
                case Status.SilentRetring:
                    //Messageは出さない
                    break;
                case Status.Canceled:
                    message = string.Format("\"{0}\"のダウンロードがキャンセルされました。", fileName);
                    log.Write(Log.Types.W, message);
                    WriteMessageToControl(message);
                    break;
                case Status.Error:
                    message = string.Format("\"{0}\"のダウンロード中にエラーが発生しました。{1}", fileName, lastRequestError);
                    log.Write(Log.Types.E, message);
                    WriteMessageToControl(message);
                    break;
                default:
                    message = string.Format("\"{0}\"のダウンロードが完了しました。", fileName);
                    log.Write(Log.Types.I, message);
                    WriteMessageToControl(message);
                    break;
            }

            //状態の更新
            SetDownloadStatusHandler(currentStatus, currentFileListIndex);

            //キャンセルされていなければ次の処理へ
            if (enabled)
            {
                // The index is not advanced, so after the RetryInterval wait DownloadFinallize
                // runs GetFiles on the same entry again.
                if (errorCount > 0 && errorCount <= config.RetryCount)
                {
                    int retryEndTick = Environment.TickCount + config.RetryInterval;
                    while (Environment.TickCount < retryEndTick)
                    {
                        if (!enabled)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }
                }
                else if (currentStatus == Status.SilentRetring)
                {
                    // Silent retries wait but never count, so they repeat as long as the server
                    // keeps answering BadCommandSequence.
                    int retryEndTick = Environment.TickCount + config.RetryInterval;
                    while (Environment.TickCount < retryEndTick)
                    {
                        if (!enabled)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }
                }
                else
                {
                    // Success, a post-processing failure, or errors beyond RetryCount move to the
                    // next entry.
                    errorCount = 0;
                    MoveFileIndexToNext();
                }
            }
            // Also called after a cancel; with Enabled cleared it takes the stop path.
            DownloadFinallize();
        } 
        #endregion
    }
    #endregion
}
