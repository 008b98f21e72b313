/*
 * Runs the main window of a download tool for one site folder, whose settings come from AppConfig
 * and which is marked in use with a lock file. The constructor picks the folder (asking the user
 * when Ctrl was held or the default site's lock file is found), and InitializeApp loads its config
 * and log and lists its target entries. StartManager either runs one download or starts the timer,
 * whose ticks call RunDownload while the status is Waiting. RunDownload expands directory entries
 * through FTP listings and hands the list to a Download object, whose callbacks update the rows
 * and the status. managerStatus, configShowing and the download field drive the button states, and
 * closing either hides the window or stops the manager and removes the lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralvanex.Utilities.Ftp;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class MainForm : Form
    {
        #region マネージャーの状態

        /// <summary>
        /// ダウンロードマネージャーの状態
        /// </summary>
        public enum ManagerRunStatus
        {
            /// <summary>停止中</summary>
            Stopped,
            /// <summary>次のダウンロードを待機中</summary>
            Waiting,
            /// <summary>ダウンロード中</summary>
            Running
        }

        #endregion

        #region デリゲート

        /// <summary>ダウンロード処理の完了</summary>
        public delegate void DownloadCompletedDelegate();
        /// <summary>メッセージ出力</summary>
        public delegate void WriteMessageToControlDelegate(string message);
        /// <summary>ファイル名出力</summary>
        public delegate void SetFileNameToControlDelegate(string fileName);
        /// <summary>プログレス表示</summary>
        public delegate void SetProgressDelegate(int percent);
        /// <summary>ファイルサイズ表示</summary>
        public delegate void SetFileSizeToControlDelegate(long size, int index);
        /// <summary>ダウンロード状態表示</summary>
        public delegate void SetDownloadStatusDelegate(string status, int index);
        /// <summary>ダウンロード処理停止</summary>
        public delegate void StopManagerDelegate();
        /// <summary>ダウンロード処理中フラグ出力</summary>
        public delegate void SetManagerFlagDelegate(bool running);
        /// <summary>メッセージ処理</summary>
        public delegate void DoEventsDelegate();

        #endregion

        #region フィールド

        /// <summary>マネージャーの状態</summary>
        internal ManagerRunStatus managerStatus = ManagerRunStatus.Stopped;

        /// <summary>
        /// The open site's settings; null until InitializeApp runs, which is how FormClosing tells
        /// that no site was ever loaded.
        /// </summary>
        private AppConfig config;

        private Log log;

        /// <summary>
        /// The most recently started Download; DownloadCompleted compares against it so a
        /// completion from an older run changes nothing.
        /// </summary>
        private Download download;

        /// <summary>使用するサイトのディレクトリ（サイトが選ばれなかった場合はnull）</summary>
        private string siteDirectory;

        /// <summary>起動時にウィンドウを表示しないか</summary>
        private bool startHidden;

        /// <summary>終了処理中か（閉じるボタンで隠さずに終了する）</summary>
        private bool exiting;

        /// <summary>設定画面を表示中か</summary>
        private bool configShowing;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="selectSite">起動時にCtrlキーが押されていたか（サイトを選択する）</param>
        public MainForm(bool selectSite)
        {
            InitializeComponent();

            string directory = AppConfig.GetDefaultSiteDirectory();
            Directory.CreateDirectory(directory);
            AppConfig defaultConfig = new AppConfig();
            //Ctrlキーが押されていたか、デフォルトのサイトが他のFilePortで使用中ならサイトを選択する
            if (selectSite || defaultConfig.LockFileExist(true))
            {
                // When the dialog is cancelled the constructor returns early, leaving config and
                // siteDirectory null; MainForm_Load then closes the form.
                directory = SelectSiteDirectory(defaultConfig);
                if (directory == null)
                {
                    return;
                }
            }

            InitializeApp(directory);
            // Consumed once by SetVisibleCore to hide the window on its first show.
            this.startHidden = !config.ShowWindowWhenStartup;
            if (config.AutoDownload)
            {
                StartManager();
            }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// サイトのディレクトリを選択する
        /// </summary>
        /// <param name="appConfig">ロックファイルの確認に使用する設定</param>
        /// <returns>選択されたディレクトリ。キャンセルされた場合はnull</returns>
        private string SelectSiteDirectory(AppConfig appConfig)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "使用するサイトのフォルダを選択してください。";
            dialog.SelectedPath = AppConfig.GetDefaultUserDataDirectory();
            // The dialog reopens after each in-use warning, so the loop ends only with a usable
            // folder or with Cancel, which returns null.
            while (dialog.ShowDialog() == DialogResult.OK)
            {
                if (!appConfig.UseConfigFile(dialog.SelectedPath))
                {
                    return dialog.SelectedPath;
                }
                string message = "選択したサイトは他のFilePortで使用中です。別のフォルダを選択してください。";
                MessageBox.Show(message, AppConfig.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }

        /// <summary>
        /// サイトの設定を読み込んで画面を初期化する
        /// </summary>
        /// <param name="siteDirectory">サイトのディレクトリ</param>
        internal void InitializeApp(string siteDirectory)
        {
            //前のサイトのロックファイルを削除する
            if (this.config != null)
            {
                // Releases the previous site's lock before switching, so calling this again for
                // another folder does not leave the old site marked in use.
                this.config.RemoveLockFile();
            }

            this.siteDirectory = siteDirectory;
            Directory.CreateDirectory(siteDirectory);
            this.config = new AppConfig(Path.Combine(siteDirectory, AppConfig.DefaultConfigFileName));
            this.config.CreateLockFile();
            // An empty list is substituted so ShowFileList and CreateDownloadFileList can
            // enumerate FileList without a null check.
            if (this.config.Files == null)
            {
                this.config.Files = new GetFileInfo();
            }
            this.log = new Log(Path.Combine(this.config.LogDir, "log.txt"), this.config.LogTerm);

            // The default config shows a fixed site name; any other site shows its folder name,
            // and the tray icon tooltip repeats the title.
            string siteName = AppConfig.IsDefaultConfig(this.config.ConfigFilePath) ? AppConfig.DefaultSiteNameString : new DirectoryInfo(siteDirectory).Name;
            this.Text = string.Format("{0} - {1}", AppConfig.ApplicationName, siteName);
            this.notifyIcon1.Text = this.Text;

            ShowFileList(this.config.Files.FileList);
            this.timer_Manager.Interval = GetInterval();
            SetButtonEnabled();
        }

        /// <summary>
        /// サーバーチェック間隔（ミリ秒）を取得する
        /// </summary>
        private int GetInterval()
        {
            // A zero or negative configured interval falls back to
            // AppConfig.DefaultServerInterval, so the timer never gets a non-positive interval.
            return this.config.Server.Interval > 0 ? this.config.Server.Interval : AppConfig.DefaultServerInterval;
        }

        /// <summary>
        /// ファイル一覧を表示する
        /// </summary>
        private void ShowFileList(List<FpDownloadFileInfo> fileList)
        {
            this.listView_Files.BeginUpdate();
            this.listView_Files.Items.Clear();
            foreach (FpDownloadFileInfo info in fileList)
            {
                // An empty name stands for the initial directory, a negative size (directories) is
                // shown blank, and the third column holds the download status filled in later.
                string name = info.Name == string.Empty ? "<初期ディレクトリ>" : info.Name;
                string size = info.Size < 0 ? string.Empty : info.Size.ToString("#,0");
                this.listView_Files.Items.Add(new ListViewItem(new string[] { name, size, string.Empty }, (int)info.FileType));
            }
            this.listView_Files.EndUpdate();
        }
        #endregion

        #region マネージャー
        /// <summary>
        /// ダウンロードマネージャーを開始する
        /// </summary>
        /// <remarks>自動ダウンロードでなければ１回だけダウンロードする</remarks>
        internal void StartManager()
        {
            // Without AutoDownload the timer is never started, so when the single run ends
            // SetManagerFlag(false) sees the timer disabled and sets Stopped.
            if (!this.config.AutoDownload)
            {
                RunDownload();
                return;
            }
            this.managerStatus = ManagerRunStatus.Waiting;
            //すぐに処理を開始する場合は最初だけ待たない
            this.timer_Manager.Interval = this.config.DoProcessSoon ? 1 : GetInterval();
            this.timer_Manager.Start();
            SetButtonEnabled();
        }

        /// <summary>
        /// ダウンロードマネージャーを停止する
        /// </summary>
        internal void StopManagerForce()
        {
            this.timer_Manager.Stop();
            if (this.download != null)
            {
                // The Download object is kept, so its completion still reaches DownloadCompleted;
                // with Enabled false there, ExitWhenDownloaded cannot close the application.
                this.download.Enabled = false;
            }
            this.managerStatus = ManagerRunStatus.Stopped;
            SetButtonEnabled();
        }

        private void timer_Manager_Tick(object sender, EventArgs e)
        {
            // The interval is read again on each tick, so a changed server interval takes effect
            // from the next wait.
            this.timer_Manager.Interval = GetInterval();
            // A tick that arrives while a run is still Running does nothing, so runs never
            // overlap; the next chance comes one interval later.
            if (this.managerStatus == ManagerRunStatus.Waiting)
            {
                RunDownload();
            }
        }

        /// <summary>
        /// ダウンロードを１回実行する
        /// </summary>
        private void RunDownload()
        {
            // Running is set before the list is built because CreateDownloadFileList performs FTP
            // listings, and the buttons must reflect that the work has begun.
            this.managerStatus = ManagerRunStatus.Running;
            SetButtonEnabled();

            List<FpDownloadFileInfo> fileList = CreateDownloadFileList();
            // The rows are rebuilt from the expanded list, so row indexes match the indexes the
            // Download callbacks pass to SetFileSizeToControl and SetDownloadStatus.
            ShowFileList(fileList);

            Download d;
            try
            {
                d = new Download(this.config, this.log, this.textBox_Message, this);
            }
            catch (Exception ex)
            {
                //保存先フォルダが作成できない場合は停止する
                WriteMessageToControl("ファイルの保存先フォルダが存在しません。フォルダの作成にも失敗しました。" + ex.Message);
                // this.download still refers to the previous run here, since it is only replaced
                // after construction succeeds.
                StopManagerForce();
                return;
            }
            this.download = d;
            d.FileList = fileList;
            // The anonymous method captures this particular d, which lets DownloadCompleted detect
            // a run that has been superseded.
            d.DownloadCompletedHandler = delegate { DownloadCompleted(d); };
            d.WriteMessageToControlHandler = WriteMessageToControl;
            d.SetFileNameToControlHandler = SetFileNameToControl;
            d.SetProgressHandler = SetProgress;
            d.SetFileSizeToControlHandler = SetFileSizeToControl;
            d.SetDownloadStatusHandler = SetDownloadStatus;
            d.StopManagerHandler = StopManagerForce;
            d.SetManagerFlagHandler = SetManagerFlag;
            d.DoEventsHandler = Application.DoEvents;
            d.Start();
        }

        /// <summary>
        /// ダウンロード完了時の処理
        /// </summary>
        /// <param name="d">完了したダウンロード</param>
        private void DownloadCompleted(Download d)
        {
            //停止後に新しいダウンロードが始まっていれば何もしない
            if (d != this.download)
            {
                return;
            }
            SetManagerFlag(false);
            if (d.Enabled && this.config.AutoDownload && this.config.ExitWhenDownloaded)
            {
                ExitApplication();
            }
        }

        /// <summary>
        /// ダウンロード処理中かどうかを設定する
        /// </summary>
        private void SetManagerFlag(bool running)
        {
            if (running)
            {
                this.managerStatus = ManagerRunStatus.Running;
            }
            else
            {
                this.managerStatus = this.timer_Manager.Enabled ? ManagerRunStatus.Waiting : ManagerRunStatus.Stopped;
            }
            SetButtonEnabled();
        }
        #endregion

        #region ダウンロードリストの作成
        /// <summary>
        /// 取得対象ファイル一覧からダウンロードリストを作成する
        /// </summary>
        /// <remarks>ディレクトリの後ろにはサーバー側のリストから得たファイルが続く</remarks>
        private List<FpDownloadFileInfo> CreateDownloadFileList()
        {
            List<FpDownloadFileInfo> fileList = new List<FpDownloadFileInfo>();
            // A copy is iterated so the children appended to the download list never change the
            // saved target list. Each directory entry is followed by its expanded contents; for
            // targets [A file, D dir] with D holding x and y, the result is [A, D, D/x, D/y] with
            // both children's ParentIndex set to 1.
            foreach (FpDownloadFileInfo info in this.config.Files.Copy().FileList)
            {
                fileList.Add(info);
                if (info.FileType == FpDownloadFileInfo.FileTypes.Directory)
                {
                    AddDirectoryFiles(fileList, fileList.Count - 1);
                }
            }
            return fileList;
        }

        /// <summary>
        /// ディレクトリ内のファイルをダウンロードリストに追加する
        /// </summary>
        /// <param name="fileList">ダウンロードリスト</param>
        /// <param name="parentIndex">ディレクトリのインデックス</param>
        private void AddDirectoryFiles(List<FpDownloadFileInfo> fileList, int parentIndex)
        {
            FpDownloadFileInfo parent = fileList[parentIndex];
            string baseDir = this.config.Server.BaseURI.Trim('/');
            // Slashes are trimmed from BaseURI before joining; a base of "/pub/" and a parent
            // "data" give "pub/data", while an empty base gives just "data".
            string serverPath = baseDir == string.Empty ? parent.Name : baseDir + "/" + parent.Name;

            FtpCommand ftp = this.config.Server.CreateFtpCommand();
            if (!ftp.List(Utilities.GetUriEncordingPath(serverPath)))
            {
                // On a failed listing the directory entry is flagged as a pre-download error and
                // marked as its own last entry, and no children are added.
                parent.PreDownloadProcessError = true;
                parent.LastSameParentFile = true;
                string message = string.Format("\"{0}\"ディレクトリのリストを取得できません。{1}", parent.Name, ftp.LastErrorMessage);
                this.log.Write(Log.Types.E, message);
                WriteMessageToControl(message);
                return;
            }

            string destinationDir = parent.GetDestinationPath(this.config.DefaultDestDir);
            int lastChildIndex = -1;
            foreach (FtpFileInfo fileInfo in ftp.Files)
            {
                bool isDirectory = fileInfo.FileType == FtpFileInfo.FileTypes.Directory;
                // Subdirectories are listed only when the parent entry is Recursive; files ending
                // in .md5 (case-insensitive) are skipped unless IncludeMD5File is set.
                if (isDirectory && !parent.Recursive)
                {
                    continue;
                }
                if (!isDirectory && !this.config.IncludeMD5File && string.Compare(Path.GetExtension(fileInfo.Name), ".md5", true) == 0)
                {
                    continue;
                }

                //サブディレクトリはディレクトリの設定を引き継ぎ、保存先に同じ名前のフォルダを作る
                FpDownloadFileInfo child = isDirectory ? parent.Copy() : new FpDownloadFileInfo();
                // Names stay relative to the server base, joined with "/"; under the initial
                // directory (empty name) a child's name is just the listed name.
                child.Name = parent.Name == string.Empty ? fileInfo.Name : parent.Name + "/" + fileInfo.Name;
                child.DestinationDirectory = destinationDir;
                child.DestinationName = string.Empty;
                // Every child lands in the parent's destination path with its own name, and
                // CreateDirectory is set for each child.
                child.CreateDirectory = true;
                child.AddExtensionName = parent.AddExtensionName;
                child.AddExtensionOnlyError = parent.AddExtensionOnlyError;
                child.ParentIndex = parentIndex;
                child.LastSameParentFile = false;
                // Directories get -1, which ShowFileList and SetFileSizeToControl display as a
                // blank size.
                child.Size = isDirectory ? -1 : fileInfo.Size;
                fileList.Add(child);
                lastChildIndex = fileList.Count - 1;
                // The recursive call appends the subdirectory's contents directly after it,
                // depth-first, while lastChildIndex keeps pointing at the direct child; the mark
                // after the loop therefore goes on this directory's last direct child, or on the
                // directory itself when nothing was added.
                if (isDirectory)
                {
                    AddDirectoryFiles(fileList, lastChildIndex);
                }
            }

            //空のディレクトリは自分自身を最後のファイルとする
            fileList[lastChildIndex < 0 ? parentIndex : lastChildIndex].LastSameParentFile = true;
        }
        #endregion

        #region ダウンロードからのコールバック
        private void WriteMessageToControl(string message)
        {
            // Each message is prefixed with the local time as HH:mm:ss and ends with CRLF.
            this.textBox_Message.AppendText(string.Format("{0:HH:mm:ss} {1}\r\n", DateTime.Now, message));
        }

        private void SetFileNameToControl(string fileName)
        {
            this.label_FileName.Text = fileName;
        }

        private void SetProgress(int percent)
        {
            // The value is clamped to 0..100, so 120 shows as 100 and -5 as 0.
            this.progressBar1.Value = Math.Max(0, Math.Min(100, percent));
        }

        private void SetFileSizeToControl(long size, int index)
        {
            // Indexes outside the current rows are ignored, for example after the list was redrawn
            // with fewer entries.
            if (index >= 0 && index < this.listView_Files.Items.Count)
            {
                this.listView_Files.Items[index].SubItems[1].Text = size < 0 ? string.Empty : size.ToString("#,0");
            }
        }

        private void SetDownloadStatus(string status, int index)
        {
            if (index >= 0 && index < this.listView_Files.Items.Count)
            {
                this.listView_Files.Items[index].SubItems[2].Text = status;
            }
        }
        #endregion

        #region 画面の操作
        /// <summary>
        /// 設定画面の表示中はメインのコントロールを使用不可にする
        /// </summary>
        /// <param name="enabled">使用可にするか</param>
        internal void EnableControlsWhenConfig(bool enabled)
        {
            // While the settings window is open all three buttons are disabled regardless of the
            // manager status.
            this.configShowing = !enabled;
            SetButtonEnabled();
        }

        /// <summary>
        /// マネージャーの状態に合わせてボタンを使用可・不可にする（設定画面の表示中は使用不可）
        /// </summary>
        private void SetButtonEnabled()
        {
            // Start is offered only when Stopped, and Stop whenever the manager is Waiting or
            // Running.
            this.button_Start.Enabled = !this.configShowing && this.managerStatus == ManagerRunStatus.Stopped;
            this.button_Stop.Enabled = !this.configShowing && this.managerStatus != ManagerRunStatus.Stopped;
            this.button_Config.Enabled = !this.configShowing;
        }

        /// <summary>
        /// サーバー側の一覧画面を表示する
        /// </summary>
        /// <param name="appConfig">接続する設定</param>
        internal void ShowFtpSimpleClient(AppConfig appConfig)
        {
            // Shown modeless with this form as owner, so several can be open at once.
            FtpSimpleClient client = new FtpSimpleClient(appConfig);
            client.Show(this);
        }

        /// <summary>
        /// 起動時にウィンドウを表示しない場合は通知領域のアイコンだけにする
        /// </summary>
        /// <remarks>読み込まれていないフォームではタイマーが動かないため、一度表示して読み込んでから隠す</remarks>
        protected override void SetVisibleCore(bool value)
        {
            // The base show runs first so the form is created and loaded; it is then hidden once,
            // and clearing startHidden lets later shows work normally.
            base.SetVisibleCore(value);
            if (value && this.startHidden)
            {
                this.startHidden = false;
                base.SetVisibleCore(false);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            //サイトが選ばれなかった場合は終了する
            if (this.siteDirectory == null)
            {
                // Closing here goes through FormClosing with config null, so nothing is stopped or
                // unlocked.
                Close();
            }
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            this.textBox_Message.Clear();
            StartManager();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            StopManagerForce();
        }

        private void button_Config_Click(object sender, EventArgs e)
        {
            // Controls are disabled before the modeless settings window opens and stay disabled
            // until EnableControlsWhenConfig(true) is called.
            EnableControlsWhenConfig(false);
            ConfigForm configForm = new ConfigForm(this.config.ConfigFilePath);
            configForm.Show(this);
        }

        private void button_About_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog(this);
        }

        private void ShowWindow(object sender, EventArgs e)
        {
            Show();
            // Restores a minimized window and brings it to the front after showing it.
            this.WindowState = FormWindowState.Normal;
            Activate();
        }

        private void ExitApplication(object sender, EventArgs e)
        {
            ExitApplication();
        }

        /// <summary>
        /// アプリケーションを終了する
        /// </summary>
        private void ExitApplication()
        {
            // Set before Close so FormClosing skips the hide-to-tray path and really ends the
            // application.
            this.exiting = true;
            Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //閉じるボタンで終了しない設定なら通知領域に隠す
            if (!this.exiting && this.config != null && !this.config.OnClickCloseButtonToDispose && e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close with OnClickCloseButtonToDispose off is turned into hiding;
                // closes for other reasons, or after ExitApplication, go on to shut down.
                e.Cancel = true;
                Hide();
                return;
            }
            if (this.config != null)
            {
                // The manager is stopped and the site's lock removed so the folder can be opened
                // again by another instance.
                StopManagerForce();
                this.config.RemoveLockFile();
            }
            // Hidden explicitly so the tray icon does not remain after the window has closed.
            this.notifyIcon1.Visible = false;
        }
        #endregion
    }
}
