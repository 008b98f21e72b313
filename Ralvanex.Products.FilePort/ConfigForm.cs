/*
 * Loads one site's AppConfig into a tabbed settings dialog, lets the user edit the server,
 * download list, logging, text conversion and MD5 check options, and writes them back. Load copies
 * config values into controls through SetConfigValueToControls and then clears the Apply button.
 * Every edit handler then goes through ChangeValue to enable it again, and Save copies the
 * controls back with SetControlValueToConfigProperty before calling WriteDataToXml. The download
 * list is held twice, in config.Files.FileList and in listView_GetFiles, and the code relies on
 * both staying in the same order so that a list view index is also a FileList index. OK saves and
 * then resets the owning MainForm's manager, and closing always re-enables the owner's controls,
 * so the form needs a MainForm owner.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Diagnostics;
using Ralvanex.Utilities.Ftp;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// 設定画面
    /// </summary>
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// ファイル一覧画面で表示するデフォルトディレクトリを表す文字列
        /// </summary>
        public const string DisplayDefaultDirectoryString = "<デフォルト>";
        /// <summary>
        /// 設定情報
        /// </summary>
        private AppConfig config;
        /// <summary>
        /// ファイル一覧画面で表示する初期ディレクトリを表す文字列
        /// </summary>
        private const string displayInititalizeDirectoryString = "<初期ディレクトリ>";
        /// <summary>
        /// ファイル一覧画面で表示する初期ディレクトリを表す文字列
        /// </summary>
        public string DisplayInitializeDirectoryString { get { return displayInititalizeDirectoryString; } }
        /// <summary>
        /// 追加する拡張子のリスト
        /// </summary>
        internal List<string> aditionalExtensionList;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="configFilePath">設定ファイル・パス</param>
        public ConfigForm(string configFilePath)
        {
            
            // Controls must exist before anything else touches them. An empty path selects the
            // parameterless AppConfig, and any other value is passed to AppConfig to load.
            InitializeComponent();
            if (configFilePath == string.Empty)
                config = new AppConfig();
            else
                config = new AppConfig(configFilePath);

            // The title suffix names the folder that holds the config file. The comparison with
            // the default site directory ignores case, and that folder is shown as <デフォルト> instead
            // of its own name; for a file in a folder named siteA the title becomes "FilePort設定 -
            // siteA".
            DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(config.ConfigFilePath));
            string configDirectory;
            if (string.Compare(dirInfo.FullName, AppConfig.GetDefaultSiteDirectory(), true) == 0)
            {
                configDirectory = ConfigForm.DisplayDefaultDirectoryString;
            }
            else
            {
                configDirectory = dirInfo.Name;
            }

            this.Text = this.Text + " - " + configDirectory;
        }
        #region button_APPLY
        /// <summary>
        /// Marks the settings as edited by enabling Apply. It is internal so code outside this
        /// class can do the same, and ConfigForm_Load clears it again after the initial fill.
        /// </summary>
        internal void ChangeValue()
        {
            button_Apply.Enabled = true;
        }

        /// <summary>
        /// EventHandler-shaped wrapper that lets the TextChanged, ValueChanged and CheckedChanged
        /// events of many controls share one handler.
        /// </summary>
        private void ChangeValue(object sender, EventArgs e)
        {
            ChangeValue();
        }
        #endregion

        /// <summary>
        /// The current text is preselected only when it names an existing folder, so the dialog
        /// never starts at a missing path. The text box changes only on OK, and that change raises
        /// ChangeValue through TextChanged.
        /// </summary>
        private void ShowFolderBrowserPutFile(object sender, EventArgs e)
        {
            string dirName = textBox_PutDir.Text;
            if (dirName != "" && Directory.Exists(dirName))
            {
                folderBrowserDialog1.SelectedPath = dirName;
            }
            folderBrowserDialog1.Description = "取得ファイルの保存先フォルダを選択してください。";
            DialogResult result = folderBrowserDialog1.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                textBox_PutDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Same pattern as ShowFolderBrowserPutFile, but with its own dialog instance, so each
        /// field keeps its own last selected path.
        /// </summary>
        private void ShowFolderBrowserLogDir(object sender, EventArgs e)
        {
            string dirName = textBox_LogDir.Text;
            if (dirName != "" && Directory.Exists(dirName))
            {
                folderBrowserDialog2.SelectedPath = dirName;
            }
            folderBrowserDialog2.Description = "ログの保存先フォルダを選択してください。";
            DialogResult result = folderBrowserDialog2.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                textBox_LogDir.Text = folderBrowserDialog2.SelectedPath;
            }
        }

        #region button_CANCEL
        /// <summary>
        /// Closes without saving. Values copied by ConnectFtpServer or button_OpenFtpClient_Click
        /// stay only in the in-memory config and are not written to the file here.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region button_APPLY
        /// <summary>
        /// Saves, then greys out Apply until the next ChangeValue call.
        /// </summary>
        private void button_Apply_Click(object sender, EventArgs e)
        {
            Save();
            ((Button)sender).Enabled = false;
        }

        /// <summary>
        /// Controls are copied into config before writing, so the file always receives the values
        /// on screen. When WriteDataToXml returns false, config.ErrorMessage is shown and the
        /// method returns to its caller without throwing.
        /// </summary>
        private void Save()
        {
            SetControlValueToConfigProperty();
            if (!config.WriteDataToXml())
            {
                string caption = this.Text;
                string message = string.Format("設定情報のを保存中にエラーが発生しました。\r\n{0}", config.ErrorMessage);
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
       
        /// <summary>
        /// Filling the controls raises their change events, and those enable Apply. Disabling it
        /// afterwards makes a freshly opened form start with nothing pending.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            SetConfigValueToControls();
            button_Apply.Enabled = false;
        }

        #region このフォームだけの処理
        /// <summary>
        /// コンフィグの値をコントロールに設定する
        /// </summary>
        private void SetConfigValueToControls()
        {
            //サーバー情報
            textBox_ServerAddress.Text = config.Server.HostName;
            // Copies every stored value to its control, and the order matters in a few places
            // noted below. Assigning a NumericUpDown value outside its Minimum..Maximum range
            // throws ArgumentOutOfRangeException, so stored values must fit the designer ranges,
            // for example port 0..65535 and log term 1..366.
            textBox_ServerUserName.Text = config.Server.LoginName;
            textBox_ServerPassword.Text = config.Server.LoginPassword;
            textBox_ServerDirectory.Text = config.Server.BaseURI;
            checkBox_UsePassiveMode.Checked = config.Server.UsePassiveMode;
            checkBox_EnableSsl.Checked = config.Server.EnableSsl;
            checkBox_CheckCert.Checked = config.Server.CheckCert;
            checkBox_EnableUtf8.Checked = config.Server.EnableUtf8;
            numericUpDown_Port.Value = config.Server.Port;
            checkBox_NotUseSystemProxy.Checked = config.Server.NotUseSystemProxy;
 
            // Intervals are stored in milliseconds and shown in seconds with two decimals, so a
            // stored 1500 becomes 1.5. A zero or negative value falls back to 60 seconds.
            if (config.Server.Interval > 0)
            {
                numericUpDown_GetFileInterval.Value = (decimal)((double)config.Server.Interval / 1000);
            }
            else
            {
                numericUpDown_GetFileInterval.Value = 60;
            }
            //ファイル/フォルダ一覧
            textBox_PutDir.Text = config.DefaultDestDir;

            //基本設定
            textBox_LogDir.Text = config.LogDir;
            numericUpDown_LogTerm.Value = config.LogTerm;
            // The retry count box has no bounds set in the designer, so the NumericUpDown default
            // range of 0..100 applies to the stored value.
            numericUpDown_RetryCount.Value = config.RetryCount;
            // Same millisecond-to-second conversion as the fetch interval, with 3 seconds as the
            // fallback for a non-positive value.
            if (config.RetryInterval > 0)
            {
                numericUpDown_RetryInterval.Value = (decimal)((double)config.RetryInterval / 1000);
            }
            else
            {
                numericUpDown_RetryInterval.Value = 3;
            }
            checkBox_ShowWindowWhenStartup.Checked = config.ShowWindowWhenStartup;
            checkBox_AutoDownLoad.Checked = config.AutoDownload;
            checkBox_ExitWhenDownloaded.Checked = config.ExitWhenDownloaded;
            checkBox_DoProcessSoon.Checked = config.DoProcessSoon;
            checkBox_OnClickCloseButtonToDispose.Checked = config.OnClickCloseButtonToDispose;
            checkBox_CheckFtpStrAndEnd.Checked = config.CheckFtpStrAndEnd;

            //文字コード変換
            InitAdditionalExtensionList();
            // InitAdditionalExtensionList must run first. Rebuilding the list view feeds each
            // entry's AddExtensionName into aditionalExtensionList, and that list is created only
            // there.
            UpdateGetFileList();
            // Fills both combo boxes from config.CharCodeList and then sets their text. Items are
            // appended, not replaced, so this fill is meant to run once per form.
            UpdateCharCodeList();
            checkBox_ConvertTextEncoding.Checked = config.ConvertTextEncoding;
            // Set directly because checkBox_ConvertTextEncoding_CheckedChanged fires only when the
            // Checked value actually changes.
            groupBox_ConvertTextEncoding.Enabled = config.ConvertTextEncoding;
            textBox_ConvertFileExtention.Text = config.ConvertFileExtention;
            checkBox_RemoveCrLfCode.Checked = config.RemoveCrLfCode;

            //ファイルの検証
            checkBox_IncludeMd5.Checked = config.IncludeMD5File;
            // Setting IncludeMd5 on the line above may already have cleared EnableCheckMD5 through
            // its CheckedChanged handler. This line restores the stored value, and the explicit
            // handler calls below settle the final state.
            checkBox_EnableCheckMD5.Checked = config.EnableCheckMD5;
            checkBox_PreCheckServerMD5.Checked = config.PreCheckServerMD5;

            // These handlers are called directly because CheckedChanged does not fire when a box
            // keeps its designer default. Without these calls the dependent groups and check boxes
            // could show the wrong enabled state.
            checkBox_EnableSsl_CheckedChanged(checkBox_EnableSsl, new EventArgs());
            checkBox_EnableCheckMD5_CheckedChanged(checkBox_EnableCheckMD5, new EventArgs());
            checkBox_AutoDownLoad_CheckedChanged(checkBox_AutoDownLoad, new EventArgs());
            // Runs last so that, when IncludeMD5File is true, its disabling and unticking of the
            // MD5 options overrides checkBox_EnableCheckMD5_CheckedChanged above. These direct
            // calls never raise Click, so no confirmation prompt appears on load.
            checkBox_IncludeMd5_CheckedChanged(checkBox_IncludeMd5, new EventArgs());

            

        }
        /// <summary>
        /// コントロールの値をコンフィグのプロパティに設定する
        /// </summary>
        private void SetControlValueToConfigProperty()
        {
            // Inverse of SetConfigValueToControls. It changes only the in-memory config, and Save
            // is what writes it to the file.
            config.Server.HostName = textBox_ServerAddress.Text;
            config.Server.LoginName = textBox_ServerUserName.Text;
            config.Server.LoginPassword = textBox_ServerPassword.Text;
            config.Server.BaseURI = textBox_ServerDirectory.Text;
            config.Server.UsePassiveMode = checkBox_UsePassiveMode.Checked;
            config.Server.EnableSsl = checkBox_EnableSsl.Checked;
            config.Server.CheckCert = checkBox_CheckCert.Checked;
            config.Server.EnableUtf8 = checkBox_EnableUtf8.Checked;
            config.Server.Port = (int)numericUpDown_Port.Value;

            // Converts seconds back to milliseconds, truncated by the int cast: 1.5 gives 1500,
            // and the minimum of 0.01 gives 10.
            config.Server.Interval = (int)(numericUpDown_GetFileInterval.Value * 1000);
            config.Server.NotUseSystemProxy = checkBox_NotUseSystemProxy.Checked;

            config.DefaultDestDir = textBox_PutDir.Text;

            config.LogDir = textBox_LogDir.Text;
            config.LogTerm = (int)numericUpDown_LogTerm.Value;
            config.RetryCount = (int)numericUpDown_RetryCount.Value;
            // Same conversion as the fetch interval, so 3 seconds is stored as 3000.
            config.RetryInterval = (int)(numericUpDown_RetryInterval.Value * 1000);
            config.ShowWindowWhenStartup = checkBox_ShowWindowWhenStartup.Checked;
            config.AutoDownload = checkBox_AutoDownLoad.Checked;
            config.ExitWhenDownloaded = checkBox_ExitWhenDownloaded.Checked;
            config.DoProcessSoon = checkBox_DoProcessSoon.Checked;
            config.OnClickCloseButtonToDispose = checkBox_OnClickCloseButtonToDispose.Checked;
            config.CheckFtpStrAndEnd = checkBox_CheckFtpStrAndEnd.Checked;

            config.ConvertTextEncoding = checkBox_ConvertTextEncoding.Checked;
            config.ConvertFileExtention = textBox_ConvertFileExtention.Text;
            // Combo box text is stored exactly as typed. CheckValidCharCode checks it only when
            // the box loses focus.
            config.SrcCharCode = comboBox_SrcCharCode.Text;
            config.DestCharCode = comboBox_DestCharCode.Text;
            config.RemoveCrLfCode = checkBox_RemoveCrLfCode.Checked;
            config.IncludeMD5File = checkBox_IncludeMd5.Checked;
            config.EnableCheckMD5 = checkBox_EnableCheckMD5.Checked;
            config.PreCheckServerMD5 = checkBox_PreCheckServerMD5.Checked;
        }


        /// <summary>
        /// テキストボックスにカーソルをあわせるとコントロールの値を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowTextBoxToolTip(object sender, EventArgs e)
        {
            // Sets the tool tip to the box's current text on every hover, so a path too long for
            // the box can still be read in full.
            TextBox tb = (TextBox)sender;
            string message = tb.Text;
            toolTip_TextBoxValue.SetToolTip(tb, message);
        }

        private void ShowBrowseFolderToolTip(object sender, EventArgs e)
        {
            // One shared tool tip text serves both folder browse buttons.
            string message = "フォルダを参照する....";
            toolTip_BrowseFolderButton.SetToolTip((Control)sender, message);
        }

        private void button_AddGetFile_Click(object sender, EventArgs e)
        {
            AddGetFile();
        }

        /// <summary>
        /// ファイル一覧画面にファイルを１件追加する
        /// </summary>
        private void AddGetFile()
        {
            // A file entry needs a name. A directory entry may be empty, which stands for the
            // initial server directory and is shown as <初期ディレクトリ>.
            string fileName = textBox_AddFile.Text;
            if (radioButton_FileType_File.Checked && fileName == string.Empty)
            {
                //ファイル名入力なしの場合は終了する
                return;
            }
            // The list object may be absent in a config that has no entries yet, so it is created
            // on first use.
            if (config.Files == null)
            {
                config.Files = new GetFileInfo();
            }

            string displayFileName;
            string message;
            // Duplicates are refused through IsMatchFileName. The warning names the placeholder
            // instead of an empty string, and the input text stays selected so it can be
            // corrected.
            if (config.Files.IsMatchFileName(fileName))
            {
                displayFileName = fileName == string.Empty ? displayInititalizeDirectoryString : fileName;
                message = string.Format("\"{0}\"は一覧に登録されています。", displayFileName);
                string caption = this.Text;
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox_AddFile.Focus();
                textBox_AddFile.SelectAll();
                return;
            }
            FpDownloadFileInfo fileInfo = new FpDownloadFileInfo();
            fileInfo.Name = fileName;
            // The radio buttons decide the type, and the input box is cleared only after the entry
            // has been added.
            fileInfo.FileType = this.radioButton_FileType_File.Checked ? FpDownloadFileInfo.FileTypes.File : FpDownloadFileInfo.FileTypes.Directory;
            AddGetFile(fileInfo);
            textBox_AddFile.Text = "";

        }

        /// <summary>
        /// ファイル一覧画面にファイル情報を１件追加する
        /// </summary>
        /// <param name="fpFileInfo">追加するファイル情報</param>
        private void AddGetFile(FpDownloadFileInfo fpFileInfo)
        {
            if (config.Files == null)
            {
                config.Files = new GetFileInfo();
            }

            // Appends to config.Files.FileList and to the list view in the same order. This keeps
            // list view indices usable as FileList indices for UpdateGetFileList(int) and
            // EditGetFile.
            config.Files.FileList.Add(fpFileInfo);
            ListViewItem lvi = this.GetListViewItemFromFpFileInfo(fpFileInfo);            
            lvi.ToolTipText = fpFileInfo.Name;
            lvi.Selected = true;
            this.listView_GetFiles.Items.Add(lvi);

            //項目数の更新
            UpdateTotalItemDisplay();

            // Any addition, including one made by drag and drop, marks the settings as edited.
            ChangeValue();
        }

        private void listView_GetFiles_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key on the list does the same as the context menu's delete item.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteGetFile();
            }
        }

        private void DeleteGetFile()
        {
            // Asks once for all selected rows. Each row's first column is mapped back from the
            // placeholder to an empty name so that DeleteFileName matches the stored entry.
            if (listView_GetFiles.SelectedItems.Count > 0)
            {
                ListView.SelectedListViewItemCollection collection = listView_GetFiles.SelectedItems;
                string message = "選択したファイル・ディレクトリを一覧から削除します。\r\n\r\nよろしいですか？";
                string caption = this.Text;
                DialogResult res = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    foreach (ListViewItem lvi in collection)
                    {
                        string deleteFileName = lvi.SubItems[0].Text == displayInititalizeDirectoryString ? "" : lvi.SubItems[0].Text;
                        config.Files.DeleteFileName(deleteFileName);
                    }
                    // The whole list view is rebuilt from FileList after the removal, instead of
                    // removing rows one by one, so the two lists stay in the same order.
                    UpdateGetFileList();
                    ChangeValue();
                }
            }
        }


        /// <summary>
        /// ファイル一覧画面の指定項目を最新の情報に更新する
        /// </summary>
        /// <param name="index">リストビューアイテムインデックス</param>
        internal void UpdateGetFileList(int index)
        {
            // Refreshes one row in place after an edit, and does nothing for a null list or a
            // negative index. The index is the shared FileList and list view position.
            if (config.Files == null)
            {
                return;
            }
            if (index < 0)
            {
                return;
            }
            if (config.Files.FileList.Count < index)
            {
                return;
            }

            // The rebuilt row replaces the old one and is reselected so the edited entry stays
            // highlighted.
            FpDownloadFileInfo fileInfo = config.Files.FileList[index];
            ListViewItem lvi = this.GetListViewItemFromFpFileInfo(fileInfo);
            this.listView_GetFiles.Items[index] = lvi;
            this.listView_GetFiles.Items[index].Selected = true;
        }
        /// <summary>
        /// ファイル一覧画面を最新の情報に更新する
        /// </summary>
        internal void UpdateGetFileList()
        {
            // Clears the list view and refills it from FileList, collecting every non-empty
            // AddExtensionName into aditionalExtensionList along the way. With no list object the
            // view is left untouched.
            if (config.Files == null)
            {
                return;
            }
            this.listView_GetFiles.Items.Clear();
            foreach (FpDownloadFileInfo fileInfo in config.Files.FileList)
            {
                ListViewItem lvi = this.GetListViewItemFromFpFileInfo(fileInfo);
                lvi.ToolTipText = fileInfo.Name;
                this.listView_GetFiles.Items.Add(lvi);

                //追加拡張子リストを更新
                if (!string.IsNullOrEmpty(fileInfo.AddExtensionName))
                {
                    this.AddExtensionToAditionalExtensionList(fileInfo.AddExtensionName);
                }
            }

            //項目数の更新
            UpdateTotalItemDisplay();
        }
        private void UpdateTotalItemDisplay()
        {
            // The label shows the row count, for example 合計：3項目 for three rows.
            int itemCount = this.listView_GetFiles.Items.Count;
            this.label_ItemCount.Text = string.Format("合計：{0}項目", itemCount);
        }
        /// <summary>
        /// ファイル情報を基にリストビューアイテムを作成する
        /// </summary>
        /// <param name="fpFileInfo"></param>
        /// <returns></returns>
        private ListViewItem GetListViewItemFromFpFileInfo(FpDownloadFileInfo fpFileInfo)
        {
            // An empty name or destination is shown as its placeholder string. DeleteGetFile
            // relies on the name placeholder to map back to an empty name.
            string fileName = (fpFileInfo.Name == string.Empty) ? displayInititalizeDirectoryString : fpFileInfo.Name;
            string saveDir = (fpFileInfo.DestinationDirectory == string.Empty) ? DisplayDefaultDirectoryString : fpFileInfo.DestinationDirectory;

            string[] itemValues = { fileName, saveDir };
            ListViewItem lvi = new ListViewItem(itemValues);
            // Image indices follow imageList1's order: 0 is the blank document, 1 the closed
            // folder and 2 the folder link. Unknown types fall back to the document icon.
            switch (fpFileInfo.FileType)
            {
                case FpDownloadFileInfo.FileTypes.File:
                    lvi.ImageIndex = 0;
                    break;
                case FpDownloadFileInfo.FileTypes.Directory:
                    lvi.ImageIndex = 1;
                    break;
                case FpDownloadFileInfo.FileTypes.Lisk:
                    lvi.ImageIndex = 2;
                    break;
                default:
                    lvi.ImageIndex = 0;
                    break;
            }
            return lvi;
        }

        private void StoreGetFileList()
        {
            if (config.Files == null)
            {
                config.Files = new GetFileInfo();
            }
            foreach (ListViewItem lvi in listView_GetFiles.Items)
            {
                FpDownloadFileInfo fileInfo = new FpDownloadFileInfo();
                fileInfo.Name = lvi.SubItems[1].Text;
                config.Files.FileList.Add(fileInfo);
            }

        }

        private void ToolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            DeleteGetFile();
        }

        private void ToolStripMenuItem_Cancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edit and delete are enabled only when at least one row is selected. EditGetFile itself
        /// also requires exactly one selected row.
        /// </summary>
        private void contextMenuStrip_ListView_Opened(object sender, EventArgs e)
        {
            if (listView_GetFiles.SelectedItems.Count > 0)
            {
                ToolStripMenuItem_Delete.Enabled = true;
                ToolStripMenuItem_EditGetFile.Enabled = true;
            }
            else
            {
                ToolStripMenuItem_Delete.Enabled = false;
                ToolStripMenuItem_EditGetFile.Enabled = false;
            }
        }

        /// <summary>
        /// On leaving the address box every '/' is removed wherever it appears, so "host/" becomes
        /// "host".
        /// </summary>
        private void ValidateHostName(object sender, EventArgs e)
        {
            if (textBox_ServerAddress.Text == "")
            {
                return;
            }
            string strValue = textBox_ServerAddress.Text;
            textBox_ServerAddress.Text = strValue.Replace("/", "");
        }

        /// <summary>
        /// Strips only leading and trailing slashes and keeps inner ones, so "/data/in/" becomes
        /// "data/in". This matches how ConnectFtpServer joins host and directory with a single '/'.
        /// </summary>
        private void ValidateRemoteDirectory(object sender, EventArgs e)
        {
            if (textBox_ServerDirectory.Text == "")
            {
                return;
            }

            string strValue = textBox_ServerDirectory.Text;
            char[] Slash = { '/' };
            strValue = strValue.TrimStart(Slash);
            strValue = strValue.TrimEnd(Slash);

            textBox_ServerDirectory.Text = strValue;
        }

        /// <summary>
        /// Tests the connection with the values on screen. They are also copied into config.Server
        /// without being written, so a later Apply or OK saves them, while Cancel leaves them only
        /// in memory.
        /// </summary>
        private void ConnectFtpServer()
        {
            string hostname = textBox_ServerAddress.Text;
            string remoteDir = textBox_ServerDirectory.Text;
            string userName = textBox_ServerUserName.Text;
            string passwd = textBox_ServerPassword.Text;
            int port = (int)numericUpDown_Port.Value;
            bool usePassive = checkBox_UsePassiveMode.Checked;
            bool enableSsl = checkBox_EnableSsl.Checked;
            bool checkCert = checkBox_CheckCert.Checked;
            bool enableUtf8 = checkBox_EnableUtf8.Checked;

            config.Server.HostName = hostname;
            config.Server.BaseURI = remoteDir;
            config.Server.LoginName = userName;
            config.Server.LoginPassword = passwd;
            config.Server.Port = port;
            config.Server.UsePassiveMode = usePassive;
            config.Server.EnableSsl = enableSsl;
            config.Server.CheckCert = checkCert;
            config.Server.EnableUtf8 = enableUtf8;

            if (port != 21)
            {
                hostname = hostname + ":" + port.ToString();
            }
            try
            {
                string strUrl = string.Format("ftp://{0}/{1}", hostname, remoteDir);
                strUrl = strUrl.EndsWith("/") ? strUrl : strUrl + "/";
                Uri uri = new Uri(strUrl);
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);

                //プロキシ設定
                if (checkBox_NotUseSystemProxy.Checked)
                {
                    // A null Proxy makes the request bypass the system proxy; otherwise the
                    // default proxy applies.
                    request.Proxy = null;
                }

                request.UsePassive = usePassive;

                request.EnableSsl = enableSsl;
                // With certificate checking on, the process-wide ServicePointManager callback is
                // reset to null, which restores default validation for every later request in the
                // process, not only this one. With checking off, the request is passed to
                // FtpCommand.DisableCheckCert.
                if (checkCert)
                {
                    this.EnableCheckCert();
                }
                else
                {
                    FtpCommand.DisableCheckCert(request);
                }

                request.Credentials = new NetworkCredential(userName, passwd);
                // Runs NLST with a 5-second timeout and no keep-alive. Success only needs the
                // server to accept the login and list the directory, and the response is closed
                // right away.
                request.Timeout = 5000;
                request.Method = "NLST";
                request.KeepAlive = false;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();

                string message = "接続に成功しました。";
                string caption = this.Text;
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string strDetail = string.Empty;
                // The inner exception's message is shown when there is one; otherwise the outer
                // message is used.
                if (ex.InnerException == null)
                {
                    strDetail = ex.Message;
                }
                else
                {
                    strDetail = ex.InnerException.Message;
                }
                string message = "接続に失敗しました。\r\n\r\n" + strDetail;
                if (ex is System.Net.WebException)
                {
                    FtpWebResponse response = null;
                    // The cast sits in its own try block, so a response of another type leaves
                    // response null instead of escaping the handler.
                    try
                    {
                        response = (FtpWebResponse)((System.Net.WebException)ex).Response;
                    }
                    catch
                    {
                    }
                    // For FTP status ActionNotTakenFileUnavailable, a hint is added asking the
                    // user to check that the directory exists and can be accessed.
                    if (response != null && response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        message += string.Format("\n\nディレクトリ\"{0}\"が存在するかどうか、またはアクセス権があるかを確認してください。", remoteDir);
                    }
                }
                string caption = this.Text;
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Downloads one file into a temp file to check read access, then deletes it. Unlike
        /// ConnectFtpServer, the SSL and certificate flags come from config.Server, not from the
        /// check boxes.
        /// </summary>
        private void DownloadTest(string fileName)
        {
            string hostname = textBox_ServerAddress.Text;
            if (numericUpDown_Port.Value != 21)
            {
                string port = numericUpDown_Port.Value.ToString();
                hostname = hostname + ":" + port;
            }
            string remoteDir = textBox_ServerDirectory.Text;
            string userName = textBox_ServerUserName.Text;
            string passwd = textBox_ServerPassword.Text;
            // The temp file name is %TEMP%\dtest<TickCount>.tmp, for example dtest123456.tmp, so
            // repeated tests get different names.
            string tmpFile = System.Environment.GetEnvironmentVariable("TEMP")
                + "\\dtest" + System.Environment.TickCount.ToString() + ".tmp";
            
            // The URL joins host, directory and file name with '/'. The directory is therefore
            // expected without leading or trailing slashes, which is how ValidateRemoteDirectory
            // leaves it.
            string strUrl = string.Format("ftp://{0}/{1}/{2}", hostname, remoteDir, fileName);
            Uri uri = new Uri(strUrl);
            MyWebClient client = new MyWebClient();
            client.EnableSsl = config.Server.EnableSsl;
            client.CheckCert = config.Server.CheckCert;
            // Switches the process-wide certificate callback: null gives default checking, or
            // DisableCheckCert installs FtpCommand.RemoteCertificateValidationCallback.
            if(config.Server.CheckCert)
            {
                this.EnableCheckCert();
            }
            else
            {
                this.DisableCheckCert();
            }

            client.Credentials = new NetworkCredential(userName, passwd);

            // Shows the wait cursor during the blocking download. Both the success path and the
            // failure path restore the default cursor.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                client.DownloadFile(uri, tmpFile);
                File.Delete(tmpFile);
                this.Cursor = Cursors.Default;

                string message = "ダウンロードのテストに成功しました。";
                string caption = this.Text;
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string strDetail = string.Empty;
                if (ex.InnerException == null)
                {
                    strDetail = ex.Message;
                }
                else
                {
                    strDetail = ex.InnerException.Message;
                }
                this.Cursor = Cursors.Default;

                string message = "ダウンロードテストに失敗しました。\r\n\r\n" + strDetail;
                string caption = this.Text;
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


        }

        private void button_ConnectTest_Click(object sender, EventArgs e)
        {
            // The button is relabelled and disabled while ConnectFtpServer runs synchronously on
            // the UI thread, and then its saved caption is put back.
            Button btnSender = (Button)sender;
            string btnText = btnSender.Text;
            btnSender.Text = "テスト中...";
            btnSender.Enabled = false;
            ConnectFtpServer();
            btnSender.Enabled = true;
            btnSender.Text = btnText;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            //状態保存
            Save();
            // The form is hidden first, then the owner is reset. A running manager is
            // force-stopped, the app is reinitialised with the config file's directory, and the
            // manager is restarted only when AutoDownload is on.
            this.Hide();
            //実行制御を的確に行えるかどうかを再チェック
            if (this.Owner is MainForm && this.Owner != null)
            {
                // StopManagerForce is skipped when the status is already Stopped.
                if (((MainForm)this.Owner).managerStatus != MainForm.ManagerRunStatus.Stopped)
                {
                    ((MainForm)this.Owner).StopManagerForce();
                }
                string currentDir = Path.GetDirectoryName(config.ConfigFilePath);
                ((MainForm)this.Owner).InitializeApp(currentDir);
                if (config.AutoDownload)
                {
                    ((MainForm)this.Owner).StartManager();
                }
                ((MainForm)this.Owner).Activate();
            }
 
            // Close raises FormClosing, which re-enables the owner's controls.
            this.Close();
            return;
        }

        /// <summary>
        /// 選択された取得対象ファイル・フォルダのFtpサーバー上でのダウンロードテスト
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_DownloadTest_Click(object sender, EventArgs e)
        {
            // Tests only the first selected row, using the text of its first column as the remote
            // file name.
            if (listView_GetFiles.SelectedItems.Count > 0)
            {
                ListView.SelectedIndexCollection indices = listView_GetFiles.SelectedIndices;
                int selectedItemIndex = indices[0];
                string targetFile = this.listView_GetFiles.Items[selectedItemIndex].SubItems[0].Text;
                DownloadTest(targetFile);
            }
 
        }
        /// <summary>
        /// ファイル一覧画面で表示されている、取得対象ファイル・ディレクトリの情報を編集する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditGetFile(object sender, EventArgs e)
        {
            
            // Editing needs exactly one selected row. The row index and the shared config.Files
            // object are passed to EditGetFileForm, and the index is valid in FileList because
            // both lists are kept in the same order.
            if (listView_GetFiles.SelectedItems.Count == 1)
            {
                ListView.SelectedIndexCollection indices = listView_GetFiles.SelectedIndices;
                int selectedItemIndex = indices[0];

                //取得対象ファイルフォルダの編集画面を開く
                EditGetFileForm editGetFileForm = new EditGetFileForm();
                editGetFileForm.TargetIndex = selectedItemIndex;
                editGetFileForm.FileInfo = this.config.Files;
                editGetFileForm.ShowDialog(this);

            }
        }


        private void listView_GetFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EditGetFile(sender, e);
        }

        private void UpdateCharCodeList()
        {
            foreach (string codeText in config.CharCodeList)
            {
                comboBox_SrcCharCode.Items.Add(codeText);
                comboBox_DestCharCode.Items.Add(codeText);
            }
            comboBox_SrcCharCode.Text = config.SrcCharCode;
            comboBox_DestCharCode.Text = config.DestCharCode;
            
        }
        
        /// <summary>
        /// ファイル一覧画面で使われている拡張子のリストを初期化する
        /// </summary>
        private void InitAdditionalExtensionList()
        {
            // Creates the list on first use and resets it to the single seed entry "_fdu", before
            // UpdateGetFileList adds the extensions from the entries.
            if (this.aditionalExtensionList == null)
            {
                this.aditionalExtensionList = new List<string>();
            }
            this.aditionalExtensionList.Clear();
            this.aditionalExtensionList.Add("_fdu");
        }
        /// <summary>
        /// 拡張子を追加拡張子リストへ追加する
        /// </summary>
        /// <param name="extension">追加する拡張子</param>
        internal void AddExtensionToAditionalExtensionList(string extension)
        {
            // Keeps one entry per extension, ignoring case. An exact match returns, a match that
            // differs only in case is overwritten with the new spelling, and anything else is
            // appended. Starting from ["_fdu"], adding "_FDU" gives ["_FDU"], while adding "bak"
            // gives ["_fdu","bak"].
            int caseDiffIndex = -1;
            for (int i = 0; i < this.aditionalExtensionList.Count; i++)
            {
                string value = this.aditionalExtensionList[i];
                if (string.Compare(value, extension) == 0)
                {
                    return;
                }
                if (string.Compare(value, extension, true) == 0)
                {
                    caseDiffIndex = i;
                    break;
                }
            }

            if (caseDiffIndex >= 0)
            {
                this.aditionalExtensionList[caseDiffIndex] = extension;
            }
            else
            {
                this.aditionalExtensionList.Add(extension);
            }
        }


        private void checkBox_ConvertTextEncoding_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The conversion options can be edited only while conversion is enabled.
            this.groupBox_ConvertTextEncoding.Enabled = cb.Checked;
            ChangeValue();
        }

        /// <summary>
        /// Runs when a code box loses focus. Encoding.GetEncoding throws for a name it does not
        /// know, and the catch block then restores the last saved value from config, chosen by
        /// comparing the sender's Name, and returns focus to the box.
        /// </summary>
        private void CheckValidCharCode(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            try
            {
                System.Text.Encoding.GetEncoding(cb.Text);
                ChangeValue();
            }
            catch
            {
                string message = string.Format("指定された文字コード\"{0}\"は使用できません。", cb.Text);
                string caption = this.Text;
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (cb.Name == comboBox_SrcCharCode.Name)
                {
                    cb.Text = config.SrcCharCode;
                }
                else
                {
                    cb.Text = config.DestCharCode;
                }
                cb.Focus();
                cb.SelectAll();
            }
        }

        private void checkBox_EnableSsl_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // Certificate checking applies only to SSL, so its box is enabled only while SSL is
            // ticked. Its Checked value is kept either way.
            this.checkBox_CheckCert.Enabled = cb.Checked;
            ChangeValue();
        }

        private void EnableCheckCert()
        {
            // A null ServerCertificateValidationCallback means default certificate validation, and
            // the setting is process-wide.
            ServicePointManager.ServerCertificateValidationCallback = null;
        }

        private void DisableCheckCert()
        {
            // Installs FtpCommand.RemoteCertificateValidationCallback only when no callback is
            // set, so an existing callback is never replaced.
            if (ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(FtpCommand.RemoteCertificateValidationCallback);
            }
        }

        private void checkBox_EnableCheckMD5_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            this.groupBox_EnableCheckMD5.Enabled = cb.Checked;
            // Turning off MD5 checking also unticks the server pre-check, which sits inside the
            // same group.
            if (!cb.Checked)
            {
                this.checkBox_PreCheckServerMD5.Checked = false;
            }
            ChangeValue();

        }

        private void button_OpenFtpClient_Click(object sender, EventArgs e)
        {
            // Pushes the screen values into config first, so the client opened by the owner also
            // sees unsaved edits. Nothing is written to the file.
            this.SetControlValueToConfigProperty();
            ((MainForm)this.Owner).ShowFtpSimpleClient(this.config);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            TEST test = new TEST();
            test.Show();
        }

        private void listView_GetFiles_SizeChanged(object sender, EventArgs e)
        {
            // The second column fills the remaining width minus 2 pixels, so with a width of 399
            // and a first column of 251 it becomes 146.
            this.listView_GetFiles.Columns[1].Width = this.listView_GetFiles.Width - this.listView_GetFiles.Columns[0].Width - 2;
        }

        private void listView_GetFiles_DragEnter(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Only a List<FpDownloadFileInfo> payload sets a drop effect and draws the frame;
            // other data leaves Effect unchanged.
            if (data.GetDataPresent(typeof(List<FpDownloadFileInfo>)))
            {
                e.Effect = DragDropEffects.All;
                //枠線を引く
                Utilities.DrawDnDRectangle(sender as Control, this.tabPage1, true);
            }
        }

        private void listView_GetFiles_DragDrop(object sender, DragEventArgs e)
        {
            IDataObject data = e.Data;
            // Each dropped entry goes through AddGetFile, so both lists and the item count update
            // and Apply is enabled. The refresh erases the frame drawn in DragEnter.
            if (data.GetDataPresent(typeof(List<FpDownloadFileInfo>)))
            {
                List<FpDownloadFileInfo> infoList = (List<FpDownloadFileInfo>)data.GetData(typeof(List<FpDownloadFileInfo>));
                foreach (FpDownloadFileInfo fileInfo in infoList)
                {
                    AddGetFile(fileInfo);
                }
            }
            this.tabPage1.Refresh();
        }

        private void checkBox_AutoDownLoad_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The auto-download options group can be edited only while auto-download is on.
            if (cb.Checked)
            {
                groupBox_AutoDownlod.Enabled = true;
            }
            else
            {
                groupBox_AutoDownlod.Enabled = false;
            }
            ChangeValue();
        }

        private void linkLabel_Ralvanex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the link with the system's default handler, and any failure to start it
                // ends in an error box.
                System.Diagnostics.Process.Start("http://www.vendor.example/");
            }
            catch
            {
                string message = "ウェブブラウザーを起動できません。";
                string caption = "エラー";
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listView_GetFiles_DragLeave(object sender, EventArgs e)
        {
            //refreshしてここで描画した枠線を消去する
            this.tabPage1.Refresh();
        }

        private void textBox_PutDir_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only file-system drops. The frame is drawn by the same helper the list view
            // uses.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
                //枠線を引く
                Utilities.DrawDnDRectangle(sender as Control, this.tabPage1, true);
            }
        }

        private void textBox_PutDir_DragLeave(object sender, EventArgs e)
        {
            //refreshしてここで描画した枠線を消去する
            this.tabPage1.Refresh();
        }

        private void textBox_PutDir_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped path is used, and it must be an existing folder. A file
                // shows a warning and leaves the text unchanged, and ChangeValue runs after any
                // drop, even a rejected one.
                String[] dragFilePaths = (String[])e.Data.GetData(DataFormats.FileDrop);
                if (dragFilePaths.Length > 0)
                {
                    if (Directory.Exists(dragFilePaths[0]))
                    {
                        TextBox textbox = (TextBox)sender;
                        textbox.Text = dragFilePaths[0];
                    }
                    else
                    {
                        string message = "フォルダをドラッグ＆ドロップしてください。";
                        string title = "FilePort";
                        MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            this.tabPage1.Refresh();
            ChangeValue();
        }

        private void linkLabel_Ralvanex_MouseEnter(object sender, EventArgs e)
        {
            LinkLabel label = (LinkLabel)sender;
            // Sets the hover color; MouseLeave puts back MidnightBlue, the designer's LinkColor.
            label.LinkColor = System.Drawing.Color.DarkOrange;
        }

        private void linkLabel_Ralvanex_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel label = (LinkLabel)sender;
            label.LinkColor = System.Drawing.Color.MidnightBlue;
        }

        private void checkBox_IncludeMd5_Click(object sender, EventArgs e)
        {
            //メッセージ確認は、Clickのときだけ、チェンジのときは内容反映と、状態制御
            CheckBox cb = (CheckBox)sender;
            // Click is raised only by the user, after Checked has already toggled, so confirmation
            // is asked only when the box is being ticked. Answering No unticks it, which runs
            // CheckedChanged again and re-enables the MD5 option.
            if (cb.Checked)
            {
                string message = "このオプションを有効にすると、「ファイルの検証」機能は無効になります。\nこのオプションを有効にしますか？";
                string caption = this.Text;
                DialogResult res = MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                {
                    cb.Checked = false;
                }
            }
        }

        private void checkBox_IncludeMd5_CheckedChanged(object sender, EventArgs e)
        {
            // Including .md5 files rules out MD5 verification, so the verify box is disabled and
            // both MD5 options are unticked. Unticking this box only re-enables the verify box and
            // leaves it unticked.
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
            {
                this.checkBox_EnableCheckMD5.Enabled = false;
                this.checkBox_EnableCheckMD5.Checked = false;
                this.checkBox_PreCheckServerMD5.Checked = false;
            }
            else
            {
                this.checkBox_EnableCheckMD5.Enabled = true;
            }
            ChangeValue();
        }

        private void button_SetDefaultPortNumber_Click(object sender, EventArgs e)
        {
            // Resets the port to 21, and the ValueChanged handler then enables Apply if the value
            // changed.
            this.numericUpDown_Port.Value = 21;
        }

        /// <summary>
        /// Assumes the form was shown with a MainForm as its Owner. The owner's controls are
        /// re-enabled however the form closes.
        /// </summary>
        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ((MainForm)this.Owner).EnableControlsWhenConfig(true);
        }

        private void button_ChangeProxy_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts control with the inetcpl.cpl argument, and if the process cannot start,
                // the exception message is shown.
                ProcessStartInfo psi = new ProcessStartInfo("control", "inetcpl.cpl,,4");
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "プロキシの設定を開けませんでした。\r\n\r\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

    }

}
