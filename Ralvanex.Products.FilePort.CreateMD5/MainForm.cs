/*
 * Collects dropped files and folders in a list view, then on a background thread computes an MD5
 * hash for each file and writes it to a new file named after the original path plus ".md5".
 * Folders contribute the files directly inside them, and their subfolders too when the recursive
 * checkbox is set. The UI thread and the worker share the cancel flag and the failed-path text
 * through lock-guarded properties, and the worker reaches the controls only through Invoke. The
 * list of paths is stored as a UTF-16 text file, and the checkbox states and list path go to
 * application settings on close and are restored on load.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
using System.Threading;
using System.Diagnostics;




#endregion Using Directives

namespace Ralvanex.Products.FilePort.CreateMD5
{
    public partial class MainForm : Form
    {
        #region Const

        /// <summary>
        /// Shown in the window title and message box captions, and used as the last folder name of
        /// the default data directory.
        /// </summary>
        const string ApplicationName = "CreateMD5";

        /// <summary>
        /// Folder name placed between the Documents folder and ApplicationName in the default data
        /// directory.
        /// </summary>
        const string ManufactureName = "Ralvanex";

        /// <summary>
        /// List file name used when the saved list path is empty or the file no longer exists.
        /// </summary>
        const string DefaultFileListName = "Default.lst";

        #endregion

        #region Fields

        /// <summary>
        /// Snapshot of the full paths taken at Start, so the worker never reads the list view
        /// items.
        /// </summary>
        private List<string> fileList;

        private bool canceled = false;

        /// <summary>
        /// Each failed path followed by "\r\n"; empty means the run had no failures.
        /// </summary>
        private string errorList = string.Empty;

        /// <summary>
        /// Most recently started worker; the Exit button checks whether it is still running.
        /// </summary>
        private Thread thread;

        private object lockErrorList = new object();

        private object lockCanceled = new object();

        /// <summary>
        /// Set from settings on load, replaced by the default path when unusable, changed by the
        /// open and save dialogs, and written back to settings on close.
        /// </summary>
        private string currentFileListPath = string.Empty;

        private string defaultFileListPath = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Each get and each set takes lockErrorList, because both the worker and the UI thread use
        /// this value.
        /// </summary>
        private string ErrorList
        {
            get
            {
                string ret;
                lock (this.lockErrorList)
                    ret = errorList;
                return ret;
            }
            set
            {
                lock (this.lockErrorList)
                    this.errorList = value;
            }
        }

        /// <summary>
        /// Set by the Cancel and Exit buttons on the UI thread and polled by the worker after each
        /// file and folder.
        /// </summary>
        private bool Canceled
        {
            get
            {
                bool ret;
                lock (this.lockCanceled)
                    ret = this.canceled;
                return ret;
            }
            set
            {
                lock(this.lockCanceled)
                    this.canceled = value;
            }
        }

        #endregion


        #region Constructor

        public MainForm()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Event Handler

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("{0} {1}", ApplicationName, Application.ProductVersion);
            this.panel_Progress.Visible = false;
            // Must run before the path check below, since it is what fills currentFileListPath
            // from settings.
            SetPropatyValueToControl();

            // With no usable saved list, only the default path is chosen and nothing is read; the
            // list starts empty.
            if (currentFileListPath == string.Empty || File.Exists(currentFileListPath) == false)
            {
                currentFileListPath = Path.Combine(GetDefaultUserDataDirectory(), DefaultFileListName);
            }
            else
            {
                ReadFileList(currentFileListPath);
            }

            // Makes sure the list's folder exists so a later save can write there; any failure
            // here is ignored.
            string dir = Path.GetDirectoryName(currentFileListPath);
            try
            {
                if (Directory.Exists(dir) == false)
                    Directory.CreateDirectory(dir);
            }
            catch { }

        }

        /// <summary>
        /// Builds Documents\ManufactureName\ApplicationName from the current user's Personal
        /// folder.
        /// </summary>
        private string GetDefaultUserDataDirectory()
        {
            string basePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string path = Path.Combine(basePath, ManufactureName);
            path = Path.Combine(path, ApplicationName);
            
            return path; 
        }

        private void panel_Top_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;

            Graphics g = e.Graphics;

            // Fills the whole panel with a vertical gradient from ControlDark at the top to
            // Control at the bottom.
            Rectangle rect = new Rectangle(0, 0, panel.Width, panel.Height);
            using (LinearGradientBrush b = new LinearGradientBrush(
                rect, SystemColors.ControlDark, SystemColors.Control, LinearGradientMode.Vertical))
            {
                g.FillRectangle(b, rect);
            }
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Asks the worker to stop and waits at most 100 ms; if it is still busy the form
            // closes anyway, and the background thread does not keep the process alive.
            this.Canceled = true;
            if (thread != null && thread.IsAlive)
            {
                thread.Join(100);
            }
            this.Close();
        }

        private void linkLabel_CompanyName_MouseEnter(object sender, EventArgs e)
        {
            LinkLabel label = (LinkLabel)sender;
            label.LinkColor = Color.Orange;
        }

        private void linkLabel_CompanyName_MouseLeave(object sender, EventArgs e)
        {
            LinkLabel label = (LinkLabel)sender;
            label.LinkColor = Color.MidnightBlue;
        }

        /// <summary>
        /// Any failure to launch the link is swallowed.
        /// </summary>
        private void linkLabel_CompanyName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/");
            }
            catch
            {
            }
        }

        private void listView_List_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; other data leaves the effect unchanged, so the drop is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
                Utilities.DrawDnDRectangle((Control)sender, this, true);
            }
        }

        private void listView_List_DragLeave(object sender, EventArgs e)
        {
            // Repainting the form removes the highlight drawn on drag enter.
            this.Refresh();
        }

        private void listView_List_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string fileName in files)
                {
                    AddFileList(fileName);
                }
                // The hint label is hidden after any file drop, even when every dropped path was a
                // skipped .md5 file.
                label_InTextBox.Visible = false;

            }

            this.Refresh();
        }

        /// <summary>
        /// Skips .md5 paths, case-insensitively. The item text shows only the name, while the
        /// tooltip keeps the full path that the worker, saving and Open Folder use. Duplicates are
        /// not filtered.
        /// </summary>
        private void AddFileList(string file)
        {
            if (string.Compare(Path.GetExtension(file), ".md5", true) == 0)
                //md5ファイルは除外
                return;


            ListViewItem listViewItem;
            string name = Path.GetFileName(file);
            listViewItem = new ListViewItem(name);
            listViewItem.ToolTipText = file;
            // The icon is chosen once, at add time; a path that is not an existing folder,
            // including a missing one, gets the file icon.
            if (Directory.Exists(file) == true)
            {
                listViewItem.ImageIndex = (int)SmallImage.Folder;
            }
            else
            {
                listViewItem.ImageIndex = (int)SmallImage.File;
            }

            this.listView_List.Items.Add(listViewItem);
        }

        private void listView_List_SizeChanged(object sender, EventArgs e)
        {
            ListView view = (ListView)sender;
            // Keeps the single header-less column 4 pixels narrower than the control as the form
            // is resized.
            view.Columns[0].Width = view.Width - 4;
        }

        private void button_Clear_Click(object sender, EventArgs e)
        {
            this.listView_List.Items.Clear();
            label_InTextBox.Visible = true;
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            // An empty list starts nothing and leaves the controls as they are.
            if (listView_List.Items.Count < 1)
                return;

            // The flag and error text are reset before the thread starts, so a new run does not
            // see the previous run's state.
            this.Canceled = false;


            this.ShowProgressPanel();
            ErrorList = string.Empty;

            // A new list is built each run from the tooltip full paths, in list order.
            fileList = new List<string>();

            foreach (ListViewItem item in listView_List.Items)
            {
                fileList.Add(item.ToolTipText);
            }
                        
            thread = new Thread(StartCreateMD5File);
            // A background thread does not stop the process from exiting once the form closes.
            thread.IsBackground = true;
            thread.Start();
        }


        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // The worker stops only after its current file, so the panel is hidden at once but
            // Start stays disabled until the worker calls HideProgressPanel.
            this.Canceled = true;
            this.HideProgressPanel();
            // 処理中のファイルが終わってスレッドがパネルを閉じるまで、次の開始はできない
            this.button_Start.Enabled = false;
        }

        #endregion Event Handler

        #region Private Method


        /// <summary>
        /// Locks every control that could change the list or the options while a run is in
        /// progress.
        /// </summary>
        private void ShowProgressPanel()
        {
            this.panel_Progress.Visible = true;
            this.listView_List.Enabled = false;
            this.button_Clear.Enabled = false;
            this.button_Start.Enabled = false;
            this.button_OpenFileList.Enabled = false;
            this.button_SaveFileList.Enabled = false;
            this.checkBox_Recursive.Enabled = false;
            this.checkBox_SaveList.Enabled = false;
        }

        /// <summary>
        /// Called from Cancel on the UI thread and from the worker through Invoke at the end of
        /// every run.
        /// </summary>
        private void HideProgressPanel()
        {
            this.panel_Progress.Visible = false;
            this.listView_List.Enabled = true;
            this.button_Clear.Enabled = true;
            this.button_Start.Enabled = true;
            this.button_OpenFileList.Enabled = true;
            this.button_SaveFileList.Enabled = true;
            this.checkBox_Recursive.Enabled = true;
            this.checkBox_SaveList.Enabled = true;
        }

        private void StartCreateMD5File()
        {

            // Top-level entries are processed in order, and cancel is checked after each one. A
            // path that is neither an existing folder nor file reaches CreateFile, which returns
            // without recording an error.
            foreach (string target in fileList)
            {
                if (Directory.Exists(target) == true)
                {
                    ProcessInDirectory(target);
                }
                else
                {
                    CreateFile(target);
                }
                if (Canceled == true)
                    break;
            }

            try
            {
                // If Exit has already disposed the form, Invoke throws InvalidOperationException
                // and the thread ends without reporting.
                this.Invoke(new FormDelegate(() =>
                {
                    this.HideProgressPanel();
                }));
            }
            catch (InvalidOperationException)
            {
                // 終了ボタンでフォームが破棄されていれば、何も表示せずに終える
                return;
            }

            // Cancel takes priority over errors, so a cancelled run never shows the error list.
            if (this.Canceled == true)
            {
                ShowMessageBox("処理がキャンセルされました。", ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (ErrorList == string.Empty)
            {
                ShowMessageBox("処理が完了しました。", ApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                ShowErrorList();
            }

        }




        /// <summary>
        /// Returns true for a skipped .md5 file or a written hash, false for a missing file or any
        /// exception; only the exception case adds the path to ErrorList.
        /// </summary>
        private bool CreateFile(string targetPath)
        {
            string md5;
            string newFileName;

            try
            {
                if (string.Compare(Path.GetExtension(targetPath), ".md5", true) == 0)
                    return true;
                if (File.Exists(targetPath) == false)
                    return false;

                md5 = Utilities.GetMD5FromFile(targetPath);

                // For example, C:\data\a.txt produces C:\data\a.txt.md5, overwriting any existing
                // file of that name.
                newFileName = targetPath + ".md5";

                // The label changes only after the hash is computed, just before the hash file is
                // written.
                this.Invoke(new FormDelegate(() =>
                {
                    label_CurrentFile.Text = Path.GetFileName(targetPath);
                }));

                // StreamWriter with this constructor writes UTF-8 without a byte order mark, so
                // the file holds only the hash text.
                using (StreamWriter sw = new StreamWriter(newFileName, false))
                {
                    sw.Write(md5);
                    sw.Flush();
                }

                return true;
            }
            catch
            {
                ErrorList += targetPath + "\r\n";
                return false;
            }
        }


        /// <summary>
        /// Handles the files directly in the folder first, then each subfolder depth-first. With
        /// folder A holding f1 and subfolder B holding f2, f1 is hashed before f2.
        /// </summary>
        private void ProcessInDirectory(string targetPath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(targetPath);
            FileInfo[] fileInfoList;
            DirectoryInfo[] dirInfoList;

            // ファイルの処理
            try
            {
                fileInfoList = dirInfo.GetFiles();
            }
            catch
            {
                // 読み取れないフォルダはエラーの一覧に加える
                ErrorList += targetPath + "\r\n";
                // An unreadable folder is recorded once, and none of its files or subfolders are
                // visited.
                return;
            }
            foreach (FileInfo fileInfo in fileInfoList)
            {
                CreateFile(fileInfo.FullName);

                // A cancel during the files also skips every subfolder.
                if (Canceled == true)
                    return;

            }

            if (checkBox_Recursive.Checked == true)
            {
                // Directoryの処理（再帰処理）
                dirInfoList = dirInfo.GetDirectories();
                foreach (DirectoryInfo subDirInfo in dirInfoList)
                {
                    ProcessInDirectory(subDirInfo.FullName);

                    // A nested call returns early on cancel, and this check stops the remaining
                    // sibling folders as well.
                    if (Canceled == true)
                        break;

                }
            }
        }

        /// <summary>
        /// スレッドからMessageBoxを開いても正常な実行を担保するようにInvokeRequiredしながらMessageBoxを開く。
        /// 呼び出し元スレッドはモーダルダイアログが終了するまでブロックする
        /// </summary>
        private void ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // On the worker thread this re-enters itself on the UI thread; Invoke blocks the
            // worker until the box is closed.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new ShowMessageBoxDelegate(ShowMessageBox),
                    new object[] { message, caption, buttons, icon });
                return;
            }
            MessageBox.Show(this, message, caption, buttons, icon);
        }


        private void listView_List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            { 
                RemoveSelectedListViewItems();
            }
        }

        /// <summary>
        /// Removes every selected item, then repaints the list.
        /// </summary>
        private void RemoveSelectedListViewItems()
        {
            ListView.SelectedListViewItemCollection items = listView_List.SelectedItems;
            foreach (ListViewItem item in items)
            {
                listView_List.Items.Remove(item);
            }
            listView_List.Refresh();
        }

        /// <summary>
        /// Same pattern as ShowMessageBox: the worker waits until the modal error list is closed,
        /// and the form receives the newline-separated failed paths.
        /// </summary>
        private void ShowErrorList()
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new ShowErrorListDelegate(ShowErrorList));
                return;
            }
            ErrorListForm frm = new ErrorListForm(this.ErrorList);
            frm.ShowDialog(this);
            
        }

        
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The list is saved to the current path only when the checkbox is set. The path itself
            // goes to settings either way.
            if (this.checkBox_SaveList.Checked == true)
            {
                SaveFileList(this.currentFileListPath);
            }

            this.SetControlValueToPropaty();

            // Persists the three values just copied from the controls.
            Properties.Settings.Default.Save();

        }

        /// <summary>
        /// Reverse of SetPropatyValueToControl, covering the same three settings.
        /// </summary>
        private void SetControlValueToPropaty()
        {
            Properties.Settings.Default.Recursive = this.checkBox_Recursive.Checked;
            Properties.Settings.Default.SaveList = this.checkBox_SaveList.Checked;
            Properties.Settings.Default.LastFileListPath = this.currentFileListPath;
        }


        private void SetPropatyValueToControl()
        {
            checkBox_Recursive.Checked = Properties.Settings.Default.Recursive;
            checkBox_SaveList.Checked = Properties.Settings.Default.SaveList;
            this.currentFileListPath = Properties.Settings.Default.LastFileListPath;
        }



        /// <summary>
        /// Overwrites the file with one full path per line in UTF-16, which ReadFileList expects.
        /// Errors are shown in a message box and not rethrown.
        /// </summary>
        private void SaveFileList(string fileListPath)
        {
            try
            {
                string dir = Path.GetDirectoryName(fileListPath);
                if (Directory.Exists(dir) == false)
                    Directory.CreateDirectory(dir);
                using (StreamWriter sw = new StreamWriter(fileListPath,
                    false, System.Text.Encoding.Unicode))
                {
                    foreach (ListViewItem item in this.listView_List.Items)
                    {
                        sw.WriteLine(item.ToolTipText);
                    }
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                string msg = "ファイルリストの保存ができません。\n" + ex.Message;
                string caption = ApplicationName;
                MessageBox.Show(this, msg, caption, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }

        }

        private void ReadFileList(string fileListPath)
        {
            try
            {
                // A missing file is sent through the same error message as a read failure.
                if (File.Exists(fileListPath) == false)
                    throw new Exception("ファイルが見つかりません。");

                // Items are added after any already in the list; button_OpenFileList_Click clears
                // the list before calling this.
                using (StreamReader sr = new StreamReader(fileListPath, System.Text.Encoding.Unicode))
                {
                    while (sr.EndOfStream == false)
                    {
                        string file = sr.ReadLine();
                        // Blank lines are skipped. Each path goes through AddFileList, so .md5
                        // entries are dropped again and the file or folder icon is chosen anew.
                        if (file != string.Empty)
                            AddFileList(file);
                    }
                }

                // The hint label shows only when nothing was loaded.
                if (this.listView_List.Items.Count == 0)
                    this.label_InTextBox.Visible = true;
                else
                    this.label_InTextBox.Visible = false;

            }
            catch (Exception ex)
            {
                string msg = "ファイルリストを開けません。\n" + ex.Message;
                string caption = ApplicationName;
                MessageBox.Show(this, msg, caption, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }


        private void button_SaveFileList_Click(object sender, EventArgs e)
        {
            string dir = Path.GetDirectoryName(this.currentFileListPath);
            this.saveFileDialog1.Title = "MD5生成対象ファイル・フォルダリストの保存";
            this.saveFileDialog1.Filter = "リスト(*.lst)|*.lst";
            this.saveFileDialog1.InitialDirectory = dir;
            // The dialog starts at the folder and name of the current list file.
            this.saveFileDialog1.FileName = Path.GetFileName(this.currentFileListPath);

            DialogResult ret = this.saveFileDialog1.ShowDialog(this);
            if (ret == DialogResult.OK)
            {
                // The chosen file becomes the current list path, so the list is saved there on
                // close and reopened there at the next start.
                this.currentFileListPath = saveFileDialog1.FileName;
                SaveFileList(this.currentFileListPath);
            }

        }

        private void button_OpenFileList_Click(object sender, EventArgs e)
        {
            string dir = Path.GetDirectoryName(this.currentFileListPath);
            this.openFileDialog1.Title = "MD5生成対象ファイル・フォルダリストを開く";
            this.openFileDialog1.Filter = "リスト(*.lst)|*.lst";
            this.openFileDialog1.InitialDirectory = dir;
            this.openFileDialog1.FileName = Path.GetFileName(this.currentFileListPath);

            DialogResult ret = this.openFileDialog1.ShowDialog(this);
            if (ret == DialogResult.OK)
            {
                // The current path changes before the list is cleared and read.
                this.currentFileListPath = openFileDialog1.FileName;
                this.listView_List.Items.Clear();
                ReadFileList(this.currentFileListPath);
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

            // Open Folder and Remove are enabled only when at least one item is selected.
            if (this.listView_List.SelectedItems.Count > 0)
            {
                this.ToolStripMenuItem_OpenFolder.Enabled = true;
                this.ToolStripMenuItem_Remove.Enabled = true;
            }
            else
            {
                this.ToolStripMenuItem_OpenFolder.Enabled = false;
                this.ToolStripMenuItem_Remove.Enabled = false;
            }
        }

        private void ToolStripMenuItem_Remove_Click(object sender, EventArgs e)
        {
            this.RemoveSelectedListViewItems();
        }

        private void ToolStripMenuItem_OpenFolder_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = this.listView_List.SelectedItems;
            foreach (ListViewItem item in items)
            {
                try
                {
                    string folderPath;
                    // The icon set at add time tells files from folders. A file item opens its
                    // parent folder, and a folder item opens the folder itself.
                    if (item.ImageIndex == (int)SmallImage.File)
                        folderPath = Path.GetDirectoryName(item.ToolTipText);
                    else
                        folderPath = item.ToolTipText;
                    // A failure on one item is swallowed, and the remaining selected items are
                    // still opened.
                    Process.Start(folderPath);
                }
                catch { }
            }

        }

        #endregion Private Method

        #region Delegate

        /// <summary>
        /// These delegate types let Invoke run code on the UI thread; FormDelegate wraps the
        /// parameterless lambdas used by the worker.
        /// </summary>
        private delegate void FormDelegate();
        private delegate void ShowMessageBoxDelegate(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        private delegate void ShowErrorListDelegate();

        #endregion Delegate

    }
}
