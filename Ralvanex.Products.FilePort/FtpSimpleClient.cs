/*
 * Browses one server folder at a time below the configured base URI and lists it with folders
 * first. Selected entries can be dragged out as download entries, and local files and folders
 * dropped onto the list are uploaded. Navigation keeps currentDirectory relative to the base URI
 * and restores it when a listing fails. A drop builds a flat upload list and hands it, with
 * callback delegates, to an Upload object. The upload field doubles as the busy flag: while it is
 * non-null, drops are refused and closing is deferred until UploadCompleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Ralvanex.Utilities.Ftp;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// サーバー側のファイル一覧を表示する簡易FTPクライアント
    /// </summary>
    /// <remarks>
    /// 一覧からドラッグした項目は設定画面の取得ファイル一覧に追加でき、
    /// ローカルのファイル・フォルダをドロップすると表示中のフォルダにアップロードする。
    /// </remarks>
    public partial class FtpSimpleClient : Form
    {
        #region ////////// デリゲート（Uploadから呼び出される）
        /// <summary>
        /// Callbacks that Upload invokes to report status, progress, errors and counts on this
        /// form, and to pump messages.
        /// </summary>
        public delegate void UploadCompletedDelegate(string status);
        public delegate void SetMainMessageTitleDelegate(string message);
        public delegate void SetMessageToMainControlDelegate(string message);
        public delegate void SetProgressDelegate(int percent);
        public delegate void ShowErrorMessageDelegate(string message);
        public delegate void SetMessageToStatusLabelInfoDelegate(string message);
        public delegate void SetMessageToStatusLabelAmountDelegate(string message);
        public delegate void DoEventsDelegate();
        #endregion

        /// <summary>
        /// 一覧のアイコンのインデックス
        /// </summary>
        private const int fileImageIndex = 0;
        /// <summary>
        /// Must match the order in imageList1: 0 is the blank document image, 1 the closed folder.
        /// </summary>
        private const int directoryImageIndex = 1;

        /// <summary>
        /// 設定情報
        /// </summary>
        private AppConfig config;
        /// <summary>
        /// 表示中のフォルダ（BaseURIからの/区切りのパス。BaseURIそのものなら空文字）
        /// </summary>
        private string currentDirectory = string.Empty;
        /// <summary>
        /// 実行中のアップロード（実行中でなければnull）
        /// </summary>
        private Upload upload;
        /// <summary>
        /// アップロード中に閉じる操作がされたか
        /// </summary>
        private bool closeRequested;

        #region ////////// コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="config">接続先の設定情報</param>
        public FtpSimpleClient(AppConfig config)
        {
            InitializeComponent();
            this.config = config;
            // The host name is appended to the designer title.
            this.Text = this.Text + " - " + config.Server.HostName;
        }
        #endregion

        #region ////////// フォームのイベント
        private void FtpSimpleClient_Load(object sender, EventArgs e)
        {
            // Lists the base folder on open; on failure a warning appears but the form stays open
            // with an empty list.
            this.UpdateFileList();
        }

        private void FtpSimpleClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            //アップロード中はキャンセルしてから閉じる
            if (this.upload != null)
            {
                // Clearing Enabled asks the running Upload to stop. This close is cancelled, and
                // it is repeated from UploadCompleted once closeRequested is seen.
                this.upload.Enabled = false;
                this.closeRequested = true;
                e.Cancel = true;
            }
        }
        #endregion

        #region ////////// 一覧の表示
        /// <summary>
        /// 表示中のフォルダのサーバー側のパスを取得する
        /// </summary>
        /// <returns>先頭と末尾に/の付かない/区切りのパス。ルートなら空文字</returns>
        private string GetServerDirectory()
        {
            // Example: BaseURI "/pub/" with currentDirectory "a/b" gives "pub/a/b", and with an
            // empty currentDirectory gives "pub". BaseURI "/" gives just "a/b".
            string baseDir = this.config.Server.BaseURI.Trim('/');
            if (baseDir == string.Empty)
            {
                return this.currentDirectory;
            }
            return this.currentDirectory == string.Empty ? baseDir : baseDir + "/" + this.currentDirectory;
        }

        /// <summary>
        /// 表示中のフォルダの一覧をサーバーから取得して表示する
        /// </summary>
        /// <returns>取得できたらtrue</returns>
        private bool UpdateFileList()
        {
            //一覧ごとにFtpCommandを作成する
            FtpCommand ftp = this.config.Server.CreateFtpCommand();
            this.Cursor = Cursors.WaitCursor;
            // The path goes through Utilities.GetUriEncordingPath first. A fresh FtpCommand per
            // call keeps Files and LastErrorMessage tied to this listing alone.
            bool result = ftp.List(Utilities.GetUriEncordingPath(this.GetServerDirectory()));
            this.Cursor = Cursors.Default;
            if (!result)
            {
                // On failure the list and location label still show the previous folder, because
                // nothing has been cleared yet.
                string message = string.Format("\"/{0}\"の一覧を取得できませんでした。\r\n\r\n{1}", this.GetServerDirectory(), ftp.LastErrorMessage);
                MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //フォルダを先に、ファイルを後に表示する
            List<ListViewItem> directoryItems = new List<ListViewItem>();
            List<ListViewItem> fileItems = new List<ListViewItem>();
            foreach (FtpFileInfo info in ftp.Files)
            {
                bool isDirectory = info.FileType == FtpFileInfo.FileTypes.Directory;
                // Folders show an empty size. Files group thousands with the current culture's
                // separator, so 1234567 becomes "1,234,567".
                string size = isDirectory ? string.Empty : info.Size.ToString("#,0");
                // Date and time are joined and trimmed so a missing part leaves no stray blank;
                // the values follow the four designer columns.
                string[] itemValues = { info.Name, size, (info.Date + " " + info.Time).Trim(), info.Permission };
                ListViewItem lvi = new ListViewItem(itemValues);
                lvi.ImageIndex = isDirectory ? directoryImageIndex : fileImageIndex;
                // Double-click and drag read the item's name and kind back from this tag.
                lvi.Tag = info;
                if (isDirectory)
                {
                    directoryItems.Add(lvi);
                }
                else
                {
                    fileItems.Add(lvi);
                }
            }
            // Redraw is batched; folders go in before files, and each group keeps server order.
            this.listView_Files.BeginUpdate();
            this.listView_Files.Items.Clear();
            this.listView_Files.Items.AddRange(directoryItems.ToArray());
            this.listView_Files.Items.AddRange(fileItems.ToArray());
            this.listView_Files.EndUpdate();

            this.label_CurrentDirectory.Text = "/" + this.GetServerDirectory();
            this.button_Up.Enabled = this.currentDirectory != string.Empty;
            this.toolStripStatusLabel_Amount.Text = string.Format("合計：{0}項目", this.listView_Files.Items.Count);
            return true;
        }

        /// <summary>
        /// 表示するフォルダを変更する。一覧を取得できなければ元のフォルダのままにする
        /// </summary>
        /// <param name="directory">BaseURIからのパス</param>
        private void ChangeDirectory(string directory)
        {
            // currentDirectory is set first because UpdateFileList builds the server path from it.
            // Restoring it on failure keeps the field matching what the list still shows.
            string oldDirectory = this.currentDirectory;
            this.currentDirectory = directory;
            if (!this.UpdateFileList())
            {
                this.currentDirectory = oldDirectory;
            }
        }

        private void listView_Files_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a single selection navigates; double-clicking a file does nothing.
            if (this.listView_Files.SelectedItems.Count != 1)
            {
                return;
            }
            FtpFileInfo info = (FtpFileInfo)this.listView_Files.SelectedItems[0].Tag;
            if (info.FileType == FtpFileInfo.FileTypes.Directory)
            {
                this.ChangeDirectory(this.GetRelativePath(info.Name));
            }
        }

        private void button_Up_Click(object sender, EventArgs e)
        {
            //BaseURIより上には移動しない
            if (this.currentDirectory != string.Empty)
            {
                this.ChangeDirectory(Utilities.GetDirectoryFromPath(this.currentDirectory, '/'));
            }
        }

        private void button_Refresh_Click(object sender, EventArgs e)
        {
            this.UpdateFileList();
        }

        /// <summary>
        /// 表示中のフォルダにある項目のBaseURIからのパスを取得する
        /// </summary>
        private string GetRelativePath(string name)
        {
            // Example: currentDirectory "a" and name "b.txt" give "a/b.txt"; at the base folder
            // the name is returned alone.
            return this.currentDirectory == string.Empty ? name : this.currentDirectory + "/" + name;
        }
        #endregion

        #region ////////// 一覧からのドラッグ（取得ファイル一覧への追加）
        /// <summary>
        /// 選択された項目を取得対象ファイル・ディレクトリの情報にする
        /// </summary>
        /// <returns>設定画面の取得ファイル一覧にドロップできるリスト</returns>
        private List<FpDownloadFileInfo> GetSelectedDownloadFileInfoList()
        {
            List<FpDownloadFileInfo> infoList = new List<FpDownloadFileInfo>();
            foreach (ListViewItem lvi in this.listView_Files.SelectedItems)
            {
                FtpFileInfo info = (FtpFileInfo)lvi.Tag;
                FpDownloadFileInfo fileInfo = new FpDownloadFileInfo();
                // Paths are relative to the base URI, as FpDownloadFileInfo.Name expects. Every
                // other field keeps its default, so Size stays -1.
                fileInfo.Name = this.GetRelativePath(info.Name);
                // Anything that is not a directory, including links, becomes a File entry.
                fileInfo.FileType = info.FileType == FtpFileInfo.FileTypes.Directory ? FpDownloadFileInfo.FileTypes.Directory : FpDownloadFileInfo.FileTypes.File;
                infoList.Add(fileInfo);
            }
            return infoList;
        }

        private void listView_Files_ItemDrag(object sender, ItemDragEventArgs e)
        {
            List<FpDownloadFileInfo> infoList = this.GetSelectedDownloadFileInfoList();
            if (infoList.Count > 0)
            {
                // The list object itself is the drag payload, offered for copy only.
                this.listView_Files.DoDragDrop(infoList, DragDropEffects.Copy);
            }
        }
        #endregion

        #region ////////// 一覧へのドロップ（アップロード）
        private void listView_Files_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are refused while an upload runs or when the data carries no file paths.
            if (this.upload == null && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listView_Files_DragDrop(object sender, DragEventArgs e)
        {
            // Repeats the DragEnter guard, so a drop is never acted on while an upload runs.
            if (this.upload != null || !e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
            List<FpUploadFileInfo> fileList = new List<FpUploadFileInfo>();
            foreach (string path in paths)
            {
                // Trailing separators are trimmed so Path.GetFileName returns the folder's own
                // name: "C:\data\" gives "data", not an empty string.
                string localPath = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                this.AddUploadFileInfo(fileList, localPath, Path.GetFileName(localPath));
            }
            if (fileList.Count > 0)
            {
                this.StartUpload(fileList);
            }
        }

        /// <summary>
        /// アップロードするファイル・フォルダをリストに追加する。フォルダは中身より先に追加する
        /// </summary>
        /// <param name="fileList">追加先のリスト</param>
        /// <param name="path">ローカルのパス</param>
        /// <param name="destinationName">表示中のフォルダからのパス（/区切り）</param>
        private void AddUploadFileInfo(List<FpUploadFileInfo> fileList, string path, string destinationName)
        {
            FpUploadFileInfo info = new FpUploadFileInfo();
            info.Name = path;
            info.DestinationName = destinationName;
            // A path that is neither a folder nor a file, for example one deleted after the drop,
            // is skipped without a message.
            if (Directory.Exists(path))
            {
                info.FileType = FpUploadFileInfo.FileTypes.Directory;
                // Example: dropping "docs" that holds "a.txt" and "img\b.png" yields docs,
                // docs/a.txt, docs/img, docs/img/b.png, with files before subfolders at each
                // level.
                fileList.Add(info);
                foreach (string file in Directory.GetFiles(path))
                {
                    // Destinations always use '/', whatever the local separator.
                    this.AddUploadFileInfo(fileList, file, destinationName + "/" + Path.GetFileName(file));
                }
                foreach (string dir in Directory.GetDirectories(path))
                {
                    this.AddUploadFileInfo(fileList, dir, destinationName + "/" + Path.GetFileName(dir));
                }
            }
            else if (File.Exists(path))
            {
                info.FileType = FpUploadFileInfo.FileTypes.File;
                info.Size = new FileInfo(path).Length;
                fileList.Add(info);
            }
        }

        /// <summary>
        /// 表示中のフォルダへのアップロードを開始する
        /// </summary>
        /// <param name="fileList">アップロードするファイル・フォルダ</param>
        private void StartUpload(List<FpUploadFileInfo> fileList)
        {
            // Start is called only after every handler is set and the controls are disabled.
            this.upload = new Upload(this.config, this);
            this.upload.FileList = fileList;
            // The target folder is captured as a string now, so later changes to currentDirectory
            // do not affect this run.
            this.upload.UploadBaseDirectory = this.GetServerDirectory();
            this.upload.UploadCompletedHandler = new UploadCompletedDelegate(this.UploadCompleted);
            this.upload.SetMainMessageTitleHandler = new SetMainMessageTitleDelegate(this.SetMainMessageTitle);
            this.upload.SetMessageToMainControlHandler = new SetMessageToMainControlDelegate(this.SetMessageToMainControl);
            this.upload.SetProgressHandler = new SetProgressDelegate(this.SetProgress);
            this.upload.SetErrorMessageHandler = new ShowErrorMessageDelegate(this.SetErrorMessage);
            this.upload.SetMessageToStatusLabelInfoHandler = new SetMessageToStatusLabelInfoDelegate(this.SetMessageToStatusLabelInfo);
            this.upload.SetMessageToStatusLabelAmountHandler = new SetMessageToStatusLabelAmountDelegate(this.SetMessageToStatusLabelAmount);
            // Bound to Application.DoEvents, so calls from Upload process pending window messages
            // such as a cancel click.
            this.upload.DoEventsHandler = new DoEventsDelegate(Application.DoEvents);

            // Clears errors from the previous run; SetErrorMessage appends the new ones.
            this.textBox_ErrorMessage.Clear();
            this.EnableControlsWhenUpload(false);
            this.upload.Start();
        }

        /// <summary>
        /// アップロード中は一覧の操作を止め、キャンセルだけを有効にする
        /// </summary>
        private void EnableControlsWhenUpload(bool enabled)
        {
            this.listView_Files.Enabled = enabled;
            // Up stays off during uploads and, afterwards, at the base folder.
            this.button_Up.Enabled = enabled && this.currentDirectory != string.Empty;
            this.button_Refresh.Enabled = enabled;
            this.button_Cancel.Enabled = !enabled;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (this.upload != null)
            {
                // This is only a request: upload stays non-null and the controls stay disabled
                // until UploadCompleted runs.
                this.upload.Enabled = false;
            }
        }
        #endregion

        #region ////////// Uploadから呼び出される処理
        private void UploadCompleted(string status)
        {
            // The reference is kept so its error count can be read after the field is cleared.
            // Clearing it re-enables drops and lets FormClosing allow the close below.
            Upload finishedUpload = this.upload;
            this.upload = null;
            this.EnableControlsWhenUpload(true);
            this.SetProgress(0);
            // status is the text Upload reports, shown in parentheses.
            this.SetMainMessageTitle(string.Format("アップロード（{0}）", status));
            this.SetMessageToStatusLabelInfo(string.Empty);
            if (this.closeRequested)
            {
                // The pending close now passes FormClosing because upload is null; the relist and
                // error warning are skipped.
                this.Close();
                return;
            }
            this.UpdateFileList();
            if (finishedUpload.TotalErrorFileCount > 0)
            {
                string message = string.Format("{0}件のファイルをアップロードできませんでした。", finishedUpload.TotalErrorFileCount);
                MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SetMainMessageTitle(string message)
        {
            this.label_MainMessageTitle.Text = message;
        }

        private void SetMessageToMainControl(string message)
        {
            this.label_MainMessage.Text = message;
        }

        private void SetProgress(int percent)
        {
            // Clamped to the bar's default 0..100 range, so -5 shows 0 and 120 shows 100. Value
            // throws on anything outside that range.
            this.progressBar_Upload.Value = Math.Max(0, Math.Min(100, percent));
        }

        private void SetErrorMessage(string message)
        {
            // Each message gets its own line, and the box scrolls to the end.
            this.textBox_ErrorMessage.AppendText(message + Environment.NewLine);
        }

        private void SetMessageToStatusLabelInfo(string message)
        {
            this.toolStripStatusLabel_Info.Text = message;
        }

        private void SetMessageToStatusLabelAmount(string message)
        {
            this.toolStripStatusLabel_Amount.Text = message;
        }
        #endregion
    }
}
