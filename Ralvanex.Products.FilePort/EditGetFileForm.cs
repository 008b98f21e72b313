using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// Dialog that edits one entry of FileInfo.FileList, the entry at TargetIndex. The caller must
    /// set both properties before showing the form. Owner must be a ConfigForm, because the form
    /// casts Owner to that type to read the extension list and the display string, and to push
    /// changes back.
    /// </summary>
    public class EditGetFileForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TextBox textBox_FileName;
        private System.Windows.Forms.Label label_FileName;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.GroupBox groupBox_Kind;
        private System.Windows.Forms.RadioButton radioButton_FileType_Directory;
        private System.Windows.Forms.RadioButton radioButton_FileType_File;
        private System.Windows.Forms.TextBox textBox_DestinationDirectory;
        private System.Windows.Forms.Label label_DestinationDirectory;
        private System.Windows.Forms.Button button_BrowseDirPutDir;
        private System.Windows.Forms.TextBox textBox_DestinationFileName;
        private System.Windows.Forms.CheckBox checkBox_Recursive;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox_CreateDirectory;
        private System.Windows.Forms.CheckBox checkBox_RemoveNonExistFile;
        private System.Windows.Forms.Label label4;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolTip toolTip_TextBoxValue;
        private ToolTip toolTip_BrowseFolderButton;
        private ComboBox comboBox_AddExtension;
        private Label label_AddExtension;
        private CheckBox checkBox_AddExtensionOnlyError;

        /// <summary>
        /// List holder shared with the owning form. On OK, the controls' values are written into
        /// FileList[targetIndex], and the owner is told to refresh that index.
        /// </summary>
        private GetFileInfo fileInfo;

        /// <summary>
        /// Disposing components also releases the two ToolTips, because InitializeComponent creates
        /// them with this container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditGetFileForm));
            this.textBox_FileName = new System.Windows.Forms.TextBox();
            this.label_FileName = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_Kind = new System.Windows.Forms.GroupBox();
            this.checkBox_CreateDirectory = new System.Windows.Forms.CheckBox();
            this.checkBox_RemoveNonExistFile = new System.Windows.Forms.CheckBox();
            this.checkBox_Recursive = new System.Windows.Forms.CheckBox();
            this.radioButton_FileType_Directory = new System.Windows.Forms.RadioButton();
            this.radioButton_FileType_File = new System.Windows.Forms.RadioButton();
            this.textBox_DestinationDirectory = new System.Windows.Forms.TextBox();
            this.label_DestinationDirectory = new System.Windows.Forms.Label();
            this.button_BrowseDirPutDir = new System.Windows.Forms.Button();
            this.textBox_DestinationFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip_TextBoxValue = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_BrowseFolderButton = new System.Windows.Forms.ToolTip(this.components);
            this.comboBox_AddExtension = new System.Windows.Forms.ComboBox();
            this.label_AddExtension = new System.Windows.Forms.Label();
            this.checkBox_AddExtensionOnlyError = new System.Windows.Forms.CheckBox();
            this.groupBox_Kind.SuspendLayout();
            this.SuspendLayout();
            //
            // textBox_FileName
            //
            this.textBox_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FileName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_FileName.Location = new System.Drawing.Point(14, 24);
            this.textBox_FileName.Name = "textBox_FileName";
            this.textBox_FileName.Size = new System.Drawing.Size(433, 19);
            this.textBox_FileName.TabIndex = 3;
            this.textBox_FileName.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            //
            // label_FileName
            //
            this.label_FileName.AutoSize = true;
            this.label_FileName.Location = new System.Drawing.Point(12, 9);
            this.label_FileName.Name = "label_FileName";
            this.label_FileName.Size = new System.Drawing.Size(284, 12);
            this.label_FileName.TabIndex = 2;
            this.label_FileName.Text = "取得ファイル・ディレクトリ名（先頭に / は付けないでください）";
            //
            // button_OK
            //
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(290, 340);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_Cancel
            //
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(372, 340);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            //
            // groupBox_Kind
            //
            this.groupBox_Kind.Controls.Add(this.checkBox_CreateDirectory);
            this.groupBox_Kind.Controls.Add(this.checkBox_RemoveNonExistFile);
            this.groupBox_Kind.Controls.Add(this.checkBox_Recursive);
            this.groupBox_Kind.Controls.Add(this.radioButton_FileType_Directory);
            this.groupBox_Kind.Controls.Add(this.radioButton_FileType_File);
            this.groupBox_Kind.Location = new System.Drawing.Point(14, 67);
            this.groupBox_Kind.Name = "groupBox_Kind";
            this.groupBox_Kind.Size = new System.Drawing.Size(433, 120);
            this.groupBox_Kind.TabIndex = 6;
            this.groupBox_Kind.TabStop = false;
            this.groupBox_Kind.Text = "種別";
            //
            // checkBox_CreateDirectory
            //
            this.checkBox_CreateDirectory.AutoSize = true;
            this.checkBox_CreateDirectory.Location = new System.Drawing.Point(26, 54);
            this.checkBox_CreateDirectory.Name = "checkBox_CreateDirectory";
            this.checkBox_CreateDirectory.Size = new System.Drawing.Size(170, 16);
            this.checkBox_CreateDirectory.TabIndex = 11;
            this.checkBox_CreateDirectory.Text = "保存先にディレクトリを作成する";
            this.checkBox_CreateDirectory.UseVisualStyleBackColor = true;
            //
            // checkBox_RemoveNonExistFile
            //
            this.checkBox_RemoveNonExistFile.AutoSize = true;
            this.checkBox_RemoveNonExistFile.Location = new System.Drawing.Point(26, 98);
            this.checkBox_RemoveNonExistFile.Name = "checkBox_RemoveNonExistFile";
            this.checkBox_RemoveNonExistFile.Size = new System.Drawing.Size(192, 16);
            this.checkBox_RemoveNonExistFile.TabIndex = 10;
            this.checkBox_RemoveNonExistFile.Text = "サーバー側にないファイルは削除する";
            this.checkBox_RemoveNonExistFile.UseVisualStyleBackColor = true;
            //
            // checkBox_Recursive
            //
            this.checkBox_Recursive.AutoSize = true;
            this.checkBox_Recursive.Location = new System.Drawing.Point(26, 76);
            this.checkBox_Recursive.Name = "checkBox_Recursive";
            this.checkBox_Recursive.Size = new System.Drawing.Size(401, 16);
            this.checkBox_Recursive.TabIndex = 9;
            this.checkBox_Recursive.Text = "サブフォルダ内のファイルも取得対象にする（階層の深さに十分注意してください。）";
            this.checkBox_Recursive.UseVisualStyleBackColor = true;
            //
            // radioButton_FileType_Directory
            //
            this.radioButton_FileType_Directory.AutoSize = true;
            this.radioButton_FileType_Directory.Location = new System.Drawing.Point(6, 36);
            this.radioButton_FileType_Directory.Name = "radioButton_FileType_Directory";
            this.radioButton_FileType_Directory.Size = new System.Drawing.Size(72, 16);
            this.radioButton_FileType_Directory.TabIndex = 8;
            this.radioButton_FileType_Directory.TabStop = true;
            this.radioButton_FileType_Directory.Text = "ディレクトリ";
            this.radioButton_FileType_Directory.UseVisualStyleBackColor = true;
            this.radioButton_FileType_Directory.Click += new System.EventHandler(this.radioButton_FileType_Directory_Click);
            //
            // radioButton_FileType_File
            //
            this.radioButton_FileType_File.AutoSize = true;
            this.radioButton_FileType_File.Location = new System.Drawing.Point(6, 14);
            this.radioButton_FileType_File.Name = "radioButton_FileType_File";
            this.radioButton_FileType_File.Size = new System.Drawing.Size(57, 16);
            this.radioButton_FileType_File.TabIndex = 7;
            this.radioButton_FileType_File.TabStop = true;
            this.radioButton_FileType_File.Text = "ファイル";
            this.radioButton_FileType_File.UseVisualStyleBackColor = true;
            this.radioButton_FileType_File.Click += new System.EventHandler(this.radioButton_FileType_File_Click);
            //
            // textBox_DestinationDirectory
            //
            this.textBox_DestinationDirectory.AllowDrop = true;
            this.textBox_DestinationDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_DestinationDirectory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_DestinationDirectory.Location = new System.Drawing.Point(14, 221);
            this.textBox_DestinationDirectory.Name = "textBox_DestinationDirectory";
            this.textBox_DestinationDirectory.Size = new System.Drawing.Size(402, 19);
            this.textBox_DestinationDirectory.TabIndex = 8;
            this.textBox_DestinationDirectory.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox_DestinationDirectory_DragDrop);
            this.textBox_DestinationDirectory.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox_DestinationDirectory_DragEnter);
            this.textBox_DestinationDirectory.DragLeave += new System.EventHandler(this.textBox_DestinationDirectory_DragLeave);
            this.textBox_DestinationDirectory.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            //
            // label_DestinationDirectory
            //
            this.label_DestinationDirectory.AutoSize = true;
            this.label_DestinationDirectory.Location = new System.Drawing.Point(12, 206);
            this.label_DestinationDirectory.Name = "label_DestinationDirectory";
            this.label_DestinationDirectory.Size = new System.Drawing.Size(326, 12);
            this.label_DestinationDirectory.TabIndex = 7;
            this.label_DestinationDirectory.Text = "保存先（デフォルトの保存先を使用するときは入力しないでください。）";
            //
            // button_BrowseDirPutDir
            //
            this.button_BrowseDirPutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseDirPutDir.Image = global::Ralvanex.Products.FilePort.Properties.Resources.openfolderHS;
            this.button_BrowseDirPutDir.Location = new System.Drawing.Point(418, 219);
            this.button_BrowseDirPutDir.Name = "button_BrowseDirPutDir";
            this.button_BrowseDirPutDir.Size = new System.Drawing.Size(29, 23);
            this.button_BrowseDirPutDir.TabIndex = 9;
            this.button_BrowseDirPutDir.UseVisualStyleBackColor = true;
            this.button_BrowseDirPutDir.Click += new System.EventHandler(this.button_BrowseDirPutDir_Click);
            this.button_BrowseDirPutDir.MouseHover += new System.EventHandler(this.ShowBrowseFolderToolTip);
            //
            // textBox_DestinationFileName
            //
            this.textBox_DestinationFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_DestinationFileName.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_DestinationFileName.Location = new System.Drawing.Point(14, 262);
            this.textBox_DestinationFileName.Name = "textBox_DestinationFileName";
            this.textBox_DestinationFileName.Size = new System.Drawing.Size(402, 19);
            this.textBox_DestinationFileName.TabIndex = 10;
            this.textBox_DestinationFileName.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 247);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(403, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "名称の変更（取得ファイル・ディレクトリ名をそのままつかうときは入力しないでください。）";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(12, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(327, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "※種別がディレクトリのとき、入力なしは<初期ディレクトリ>になります。";
            //
            // folderBrowserDialog1
            //
            this.folderBrowserDialog1.Description = "保存先フォルダを選択してください。";
            //
            // comboBox_AddExtension
            //
            this.comboBox_AddExtension.FormattingEnabled = true;
            this.comboBox_AddExtension.Location = new System.Drawing.Point(14, 308);
            this.comboBox_AddExtension.Name = "comboBox_AddExtension";
            this.comboBox_AddExtension.Size = new System.Drawing.Size(121, 20);
            this.comboBox_AddExtension.TabIndex = 13;
            this.comboBox_AddExtension.SelectionChangeCommitted += new System.EventHandler(this.comboBox_AddExtension_SelectionChangeCommitted);
            this.comboBox_AddExtension.TextUpdate += new System.EventHandler(this.comboBox_AddExtension_TextUpdate);
            //
            // label_AddExtension
            //
            this.label_AddExtension.AutoSize = true;
            this.label_AddExtension.Location = new System.Drawing.Point(12, 293);
            this.label_AddExtension.Name = "label_AddExtension";
            this.label_AddExtension.Size = new System.Drawing.Size(359, 12);
            this.label_AddExtension.TabIndex = 14;
            this.label_AddExtension.Text = "拡張子を付加する ※「.」は付けない（付加しないときは空欄にしてください。）";
            //
            // checkBox_AddExtensionOnlyError
            //
            this.checkBox_AddExtensionOnlyError.AutoSize = true;
            this.checkBox_AddExtensionOnlyError.Location = new System.Drawing.Point(138, 312);
            this.checkBox_AddExtensionOnlyError.Name = "checkBox_AddExtensionOnlyError";
            this.checkBox_AddExtensionOnlyError.Size = new System.Drawing.Size(200, 16);
            this.checkBox_AddExtensionOnlyError.TabIndex = 15;
            this.checkBox_AddExtensionOnlyError.Text = "書き込みに失敗したときのみ付加する";
            this.checkBox_AddExtensionOnlyError.UseVisualStyleBackColor = true;
            //
            // EditGetFileForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 375);
            this.Controls.Add(this.checkBox_AddExtensionOnlyError);
            this.Controls.Add(this.label_AddExtension);
            this.Controls.Add(this.comboBox_AddExtension);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_DestinationFileName);
            this.Controls.Add(this.button_BrowseDirPutDir);
            this.Controls.Add(this.textBox_DestinationDirectory);
            this.Controls.Add(this.label_DestinationDirectory);
            this.Controls.Add(this.groupBox_Kind);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_FileName);
            this.Controls.Add(this.label_FileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditGetFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "取得ファイル・ディレクトリの変更";
            this.Load += new System.EventHandler(this.EditGetFileForm_Load);
            this.groupBox_Kind.ResumeLayout(false);
            this.groupBox_Kind.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal GetFileInfo FileInfo
        {
            get { return fileInfo; }
            set { fileInfo = value; }
        }

        internal int TargetIndex
        {
            get { return targetIndex; }
            set { targetIndex = value; }
        }
        /// <summary>
        /// Starts at -1. It must hold a valid index into FileInfo.FileList before the form loads,
        /// since Load and OK both index the list with it directly.
        /// </summary>
        private int targetIndex = -1;

        public EditGetFileForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }


        /// <summary>
        /// Checks the input, then commits it. An empty name is rejected for the file type. For the
        /// directory type it is allowed after an informational message. A name that matches another
        /// entry is rejected. Only after both checks pass are the fields written and the owner
        /// notified.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            FpDownloadFileInfo config = fileInfo.FileList[targetIndex];
            string oldName = config.Name;
            string name = textBox_FileName.Text;
            string title = this.Text;
            string message = string.Empty;

            if (name == string.Empty || name == null)
            {
                if (radioButton_FileType_File.Checked)
                {
                    message = "取得ファイルを空にすることはできません。";
                    MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Puts the entry's previous name back into the box, so the user is not left
                    // with an empty field after the rejection.
                    textBox_FileName.Text = oldName;
                    return;
                }

                // Directory type with an empty name: this message only informs the user. Execution
                // falls through to the duplicate check and saves the empty name.
                message = string.Format("{0}に設定されます。", ((ConfigForm)Owner).DisplayInitializeDirectoryString);
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Runs after the empty-name branch, so an empty directory name is also checked against
            // the other entries.
            if (fileInfo.IsMatchFileName(name, targetIndex))
            {
                // The empty name is replaced only in the text of the message, and the method
                // returns straight after. The stored name is never this display string.
                if (name == string.Empty)
                {
                    name = ((ConfigForm)Owner).DisplayInitializeDirectoryString;
                }
                message = "\"" + name + "\"は登録済です。";
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // All fields are written only after both checks pass, so a rejected edit leaves the
            // entry unchanged.
            config.Name = name;
            config.DestinationDirectory = textBox_DestinationDirectory.Text;
            config.DestinationName = textBox_DestinationFileName.Text;
            config.CreateDirectory = checkBox_CreateDirectory.Checked;
            // Recursive, RemoveDestinationFile and CreateDirectory take the Checked state even
            // while the boxes are disabled for the file type. A file entry therefore keeps
            // whatever these boxes showed.
            config.Recursive = checkBox_Recursive.Checked;
            config.RemoveDestinationFile = checkBox_RemoveNonExistFile.Checked;
            config.FileType = radioButton_FileType_File.Checked ? FpDownloadFileInfo.FileTypes.File : FpDownloadFileInfo.FileTypes.Directory;
            config.AddExtensionName = this.comboBox_AddExtension.Text;
            // The box is enabled only while the extension text is non-empty, so a checked but
            // disabled box saves false. Example: the user clears the combo text, TextUpdate
            // disables the box, and false is stored.
            config.AddExtensionOnlyError = checkBox_AddExtensionOnlyError.Enabled ? checkBox_AddExtensionOnlyError.Checked : false;


            // 付加する拡張子の一覧に入力内容がなかった場合は、コンボボックスのリストに入力内容を追加する
            // ※付加する拡張子が有りの場合のみ
            if (!string.IsNullOrEmpty(config.AddExtensionName))
            {
                ((ConfigForm)Owner).AddExtensionToAditionalExtensionList(config.AddExtensionName);
            }


            ((ConfigForm)Owner).UpdateGetFileList(targetIndex);
            ((ConfigForm)Owner).ChangeValue();
            // Closes only after the owner has updated its list for targetIndex and been told a
            // value changed.
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// If there is no list, the list is empty or the entry is null, the form closes before any
        /// control is filled.
        /// </summary>
        private void EditGetFileForm_Load(object sender, EventArgs e)
        {
            if (fileInfo == null || fileInfo.FileList.Count < 1 || fileInfo.FileList[targetIndex] == null)
            {
                Close();
                return;
            }

            SetConfigValueToControls();
        }

        /// <summary>
        /// Copies the entry into the controls. The radio buttons are set first, because
        /// ChangeDirectoryOptionEnabled reads them to decide which checkboxes are enabled.
        /// </summary>
        private void SetConfigValueToControls()
        {
            FpDownloadFileInfo config = fileInfo.FileList[targetIndex];
            textBox_FileName.Text = config.Name;
            textBox_DestinationDirectory.Text = config.DestinationDirectory;
            textBox_DestinationFileName.Text = config.DestinationName;
            checkBox_RemoveNonExistFile.Checked = config.RemoveDestinationFile;
            checkBox_CreateDirectory.Checked = config.CreateDirectory;
            checkBox_Recursive.Checked = config.Recursive;
            if (config.FileType == FpDownloadFileInfo.FileTypes.Directory)
            {
                radioButton_FileType_Directory.Checked = true;
                radioButton_FileType_File.Checked = false;
            }
            else
            {
                radioButton_FileType_File.Checked = true;
                radioButton_FileType_Directory.Checked = false;
            }
            ChangeDirectoryOptionEnabled();
            UpdateAdditionalExtensionListBox();
        }

        /// <summary>
        /// 取得設定の「付加する拡張子」のコンボボックスを最新の状態にする
        /// </summary>
        private void UpdateAdditionalExtensionListBox()
        {
            // Clearing first stops items from doubling if the box is rebuilt.
            comboBox_AddExtension.Items.Clear();

            // The dropdown choices come from the owner's shared list. Extensions saved on OK are
            // added to that list, so they appear in later edits.
            List<string> aditionalExtensionList = ((ConfigForm)Owner).aditionalExtensionList;
            foreach (string extension in aditionalExtensionList)
            {
                comboBox_AddExtension.Items.Add(extension);
            }

            // Setting Text in code does not raise TextUpdate or SelectionChangeCommitted, so the
            // enabled state of the checkbox is set here by hand.
            string fileInfoAddExtension = fileInfo.FileList[targetIndex].AddExtensionName;
            if (string.IsNullOrEmpty(fileInfoAddExtension))
            {
                // 付加する拡張子が無しの場合は、現在は空白
                comboBox_AddExtension.Text = string.Empty;

                // 「書き込みに失敗したときのみ付加する」チェックボックスを使用不可に
                // 拡張子有りに切り替えられれば使用可になる
                checkBox_AddExtensionOnlyError.Enabled = false;
            }
            else
            {
                // 付加する拡張子が有りの場合は、現在の選択になっている拡張子を利用
                comboBox_AddExtension.Text = fileInfoAddExtension;

                // 「書き込みに失敗したときのみ付加する」チェックボックスを使用可に
                checkBox_AddExtensionOnlyError.Enabled = true;

                // 現在の状態を反映させる
                checkBox_AddExtensionOnlyError.Checked = fileInfo.FileList[targetIndex].AddExtensionOnlyError;
            }
        }

        /// <summary>
        /// Only enables or disables the three directory options. Their Checked values stay as they
        /// are.
        /// </summary>
        private void ChangeDirectoryOptionEnabled()
        {
            // ディレクトリが選択されていた場合にだけ、ディレクトリ関連の設定内容を有効にする
            if (radioButton_FileType_Directory.Checked)
            {
                checkBox_CreateDirectory.Enabled = true;
                checkBox_Recursive.Enabled = true;
                checkBox_RemoveNonExistFile.Enabled = true;
            }
            else
            {
                checkBox_CreateDirectory.Enabled = false;
                checkBox_Recursive.Enabled = false;
                checkBox_RemoveNonExistFile.Enabled = false;
            }
        }

        private void radioButton_FileType_File_Click(object sender, EventArgs e)
        {
            ChangeDirectoryOptionEnabled();
        }

        private void radioButton_FileType_Directory_Click(object sender, EventArgs e)
        {
            ChangeDirectoryOptionEnabled();
        }

        /// <summary>
        /// Opens the folder browser at the typed directory when it exists, and with an empty
        /// selection otherwise. The text box changes only when the dialog returns OK, so Cancel
        /// leaves it as typed.
        /// </summary>
        private void button_BrowseDirPutDir_Click(object sender, EventArgs e)
        {
            // テキストボックスに入っているディレクトリが存在していた場合にだけフォルダブラウザ表示時の
            // 初期選択ディレクトリに使用する
            string configedFolder = textBox_DestinationDirectory.Text;
            // Directory.Exists returns false for an empty or missing path, so any such text falls
            // to the empty selection.
            if (Directory.Exists(configedFolder))
            {
                folderBrowserDialog1.SelectedPath = configedFolder;
            }
            else
            {
                folderBrowserDialog1.SelectedPath = string.Empty;
            }

            DialogResult dlgRet = folderBrowserDialog1.ShowDialog(this);
            if (dlgRet == DialogResult.OK)
            {
                textBox_DestinationDirectory.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Accepts only file-drop data. For any other data the drop effect keeps its default, so
        /// the drop is refused. The form is passed to Utilities.DrawDnDRectangle along with the
        /// text box.
        /// </summary>
        private void textBox_DestinationDirectory_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
                Utilities.DrawDnDRectangle((Control)sender, this, true);
            }
        }

        private void textBox_DestinationDirectory_DragLeave(object sender, EventArgs e)
        {
            // Repaints the form when the drag leaves the box, so anything drawn during DragEnter
            // is cleared.
            Refresh();
        }

        private void textBox_DestinationDirectory_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped path is used. Example: dropping two folders sets the box
                // to the first one. If that first path is not an existing directory, the user sees
                // a warning and the text is unchanged.
                if (files.Length > 0)
                {
                    if (Directory.Exists(files[0]))
                    {
                        TextBox textBox = (TextBox)sender;
                        textBox.Text = files[0];
                    }
                    else
                    {
                        string message = "フォルダをドラッグ＆ドロップしてください。";
                        string title = "FilePort";
                        MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            // Repaints after every drop, accepted or not, for the same reason as DragLeave.
            Refresh();
        }

        /// <summary>
        /// The tooltip shows the box's current text at hover time, so a long path cut off in the
        /// narrow box can still be read. The sender must be a TextBox.
        /// </summary>
        private void ShowTextBoxToolTip(object sender, EventArgs e)
        {
            string toolTipMessage = ((TextBox)sender).Text;
            toolTip_TextBoxValue.SetToolTip((Control)sender, toolTipMessage);
        }

        private void ShowBrowseFolderToolTip(object sender, EventArgs e)
        {
            string toolTipMessage = "フォルダを参照する....";
            toolTip_BrowseFolderButton.SetToolTip((Control)sender, toolTipMessage);
        }

        /// <summary>
        /// Handles typed edits. SelectionChangeCommitted handles picks from the list. Together they
        /// keep the checkbox enabled only while an extension is present.
        /// </summary>
        private void comboBox_AddExtension_TextUpdate(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                if (string.IsNullOrEmpty(comboBox.Text))
                {
                    checkBox_AddExtensionOnlyError.Enabled = false;
                }
                else
                {
                    checkBox_AddExtensionOnlyError.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Reads SelectedItem rather than Text, because this event reports a pick from the list.
        /// </summary>
        private void comboBox_AddExtension_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                string selectedItem = (string)comboBox.SelectedItem;
                checkBox_AddExtensionOnlyError.Enabled = !string.IsNullOrEmpty(selectedItem);
            }
        }



    }
}
