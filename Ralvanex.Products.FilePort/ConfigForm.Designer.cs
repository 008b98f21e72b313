namespace Ralvanex.Products.FilePort
{
    partial class ConfigForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButton_FileType_Directory = new System.Windows.Forms.RadioButton();
            this.radioButton_FileType_File = new System.Windows.Forms.RadioButton();
            this.label_ItemCount = new System.Windows.Forms.Label();
            this.button_OpenFtpClient = new System.Windows.Forms.Button();
            this.button_BrowseDirPutDir = new System.Windows.Forms.Button();
            this.textBox_PutDir = new System.Windows.Forms.TextBox();
            this.label_PutDir = new System.Windows.Forms.Label();
            this.button_AddGetFile = new System.Windows.Forms.Button();
            this.textBox_AddFile = new System.Windows.Forms.TextBox();
            this.label_AddFile = new System.Windows.Forms.Label();
            this.label_GetFileList = new System.Windows.Forms.Label();
            this.listView_GetFiles = new System.Windows.Forms.ListView();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.Destination = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip_ListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_EditGetFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_SetDefaultPortNumber = new System.Windows.Forms.Button();
            this.numericUpDown_Port = new System.Windows.Forms.NumericUpDown();
            this.label_Port = new System.Windows.Forms.Label();
            this.checkBox_EnableUtf8 = new System.Windows.Forms.CheckBox();
            this.checkBox_UsePassiveMode = new System.Windows.Forms.CheckBox();
            this.checkBox_CheckCert = new System.Windows.Forms.CheckBox();
            this.checkBox_EnableSsl = new System.Windows.Forms.CheckBox();
            this.button_ConnectTest = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label_AddressNotice = new System.Windows.Forms.Label();
            this.label_ftp = new System.Windows.Forms.Label();
            this.textBox_ServerDirectory = new System.Windows.Forms.TextBox();
            this.label_ServerDirectory = new System.Windows.Forms.Label();
            this.textBox_ServerPassword = new System.Windows.Forms.TextBox();
            this.label_ServerPassword = new System.Windows.Forms.Label();
            this.textBox_ServerUserName = new System.Windows.Forms.TextBox();
            this.label_ServerUserName = new System.Windows.Forms.Label();
            this.label_ServerAddress = new System.Windows.Forms.Label();
            this.textBox_ServerAddress = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label_IncludeMd5 = new System.Windows.Forms.Label();
            this.checkBox_IncludeMd5 = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoDownLoad = new System.Windows.Forms.CheckBox();
            this.groupBox_AutoDownlod = new System.Windows.Forms.GroupBox();
            this.checkBox_ExitWhenDownloaded = new System.Windows.Forms.CheckBox();
            this.label_DoProcessSoon = new System.Windows.Forms.Label();
            this.label_GetFileInterval = new System.Windows.Forms.Label();
            this.numericUpDown_GetFileInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DoProcessSoon = new System.Windows.Forms.CheckBox();
            this.checkBox_OnClickCloseButtonToDispose = new System.Windows.Forms.CheckBox();
            this.checkBox_CheckFtpStrAndEnd = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowWindowWhenStartup = new System.Windows.Forms.CheckBox();
            this.label_LogDir = new System.Windows.Forms.Label();
            this.textBox_LogDir = new System.Windows.Forms.TextBox();
            this.label_LogTerm = new System.Windows.Forms.Label();
            this.numericUpDown_LogTerm = new System.Windows.Forms.NumericUpDown();
            this.label_RetryInterval = new System.Windows.Forms.Label();
            this.numericUpDown_RetryInterval = new System.Windows.Forms.NumericUpDown();
            this.label_RetryCount = new System.Windows.Forms.Label();
            this.numericUpDown_RetryCount = new System.Windows.Forms.NumericUpDown();
            this.button_BrowseDirLogDir = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.checkBox_ConvertTextEncoding = new System.Windows.Forms.CheckBox();
            this.groupBox_ConvertTextEncoding = new System.Windows.Forms.GroupBox();
            this.checkBox_RemoveCrLfCode = new System.Windows.Forms.CheckBox();
            this.label_ConvertFileExtentionNote = new System.Windows.Forms.Label();
            this.textBox_ConvertFileExtention = new System.Windows.Forms.TextBox();
            this.label_ConvertFileExtentionCaption = new System.Windows.Forms.Label();
            this.label_RightArrow = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_DestCharCode = new System.Windows.Forms.ComboBox();
            this.comboBox_SrcCharCode = new System.Windows.Forms.ComboBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.textBox_Description = new System.Windows.Forms.TextBox();
            this.checkBox_EnableCheckMD5 = new System.Windows.Forms.CheckBox();
            this.groupBox_EnableCheckMD5 = new System.Windows.Forms.GroupBox();
            this.checkBox_PreCheckServerMD5 = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip_TextBoxValue = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip_BrowseFolderButton = new System.Windows.Forms.ToolTip(this.components);
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.linkLabel_Ralvanex = new System.Windows.Forms.LinkLabel();
            this.checkBox_NotUseSystemProxy = new System.Windows.Forms.CheckBox();
            this.button_ChangeProxy = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.contextMenuStrip_ListView.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Port)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox_AutoDownlod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GetFileInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LogTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetryInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetryCount)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox_ConvertTextEncoding.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox_EnableCheckMD5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(419, 379);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.radioButton_FileType_Directory);
            this.tabPage1.Controls.Add(this.radioButton_FileType_File);
            this.tabPage1.Controls.Add(this.label_ItemCount);
            this.tabPage1.Controls.Add(this.button_OpenFtpClient);
            this.tabPage1.Controls.Add(this.button_BrowseDirPutDir);
            this.tabPage1.Controls.Add(this.textBox_PutDir);
            this.tabPage1.Controls.Add(this.label_PutDir);
            this.tabPage1.Controls.Add(this.button_AddGetFile);
            this.tabPage1.Controls.Add(this.textBox_AddFile);
            this.tabPage1.Controls.Add(this.label_AddFile);
            this.tabPage1.Controls.Add(this.label_GetFileList);
            this.tabPage1.Controls.Add(this.listView_GetFiles);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(411, 354);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ファイル";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(139, 284);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(209, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "※入力なしは<初期ディレクトリ>になります。";
            // 
            // radioButton_FileType_Directory
            // 
            this.radioButton_FileType_Directory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton_FileType_Directory.AutoSize = true;
            this.radioButton_FileType_Directory.Location = new System.Drawing.Point(71, 282);
            this.radioButton_FileType_Directory.Name = "radioButton_FileType_Directory";
            this.radioButton_FileType_Directory.Size = new System.Drawing.Size(72, 16);
            this.radioButton_FileType_Directory.TabIndex = 9;
            this.radioButton_FileType_Directory.TabStop = true;
            this.radioButton_FileType_Directory.Text = "ディレクトリ";
            this.radioButton_FileType_Directory.UseVisualStyleBackColor = true;
            // 
            // radioButton_FileType_File
            // 
            this.radioButton_FileType_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton_FileType_File.AutoSize = true;
            this.radioButton_FileType_File.Checked = true;
            this.radioButton_FileType_File.Location = new System.Drawing.Point(8, 282);
            this.radioButton_FileType_File.Name = "radioButton_FileType_File";
            this.radioButton_FileType_File.Size = new System.Drawing.Size(57, 16);
            this.radioButton_FileType_File.TabIndex = 8;
            this.radioButton_FileType_File.TabStop = true;
            this.radioButton_FileType_File.Text = "ファイル";
            this.radioButton_FileType_File.UseVisualStyleBackColor = true;
            // 
            // label_ItemCount
            // 
            this.label_ItemCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ItemCount.AutoSize = true;
            this.label_ItemCount.Location = new System.Drawing.Point(6, 212);
            this.label_ItemCount.Name = "label_ItemCount";
            this.label_ItemCount.Size = new System.Drawing.Size(29, 12);
            this.label_ItemCount.TabIndex = 7;
            this.label_ItemCount.Text = "合計";
            // 
            // button_OpenFtpClient
            // 
            this.button_OpenFtpClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OpenFtpClient.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Globe;
            this.button_OpenFtpClient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_OpenFtpClient.Location = new System.Drawing.Point(259, 215);
            this.button_OpenFtpClient.Name = "button_OpenFtpClient";
            this.button_OpenFtpClient.Size = new System.Drawing.Size(146, 23);
            this.button_OpenFtpClient.TabIndex = 6;
            this.button_OpenFtpClient.Text = "サーバー側の一覧表示...";
            this.button_OpenFtpClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_OpenFtpClient.UseVisualStyleBackColor = true;
            this.button_OpenFtpClient.Click += new System.EventHandler(this.button_OpenFtpClient_Click);
            // 
            // button_BrowseDirPutDir
            // 
            this.button_BrowseDirPutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseDirPutDir.Image = global::Ralvanex.Products.FilePort.Properties.Resources.openfolderHS;
            this.button_BrowseDirPutDir.Location = new System.Drawing.Point(330, 327);
            this.button_BrowseDirPutDir.Name = "button_BrowseDirPutDir";
            this.button_BrowseDirPutDir.Size = new System.Drawing.Size(29, 23);
            this.button_BrowseDirPutDir.TabIndex = 4;
            this.button_BrowseDirPutDir.UseVisualStyleBackColor = true;
            this.button_BrowseDirPutDir.Click += new System.EventHandler(this.ShowFolderBrowserPutFile);
            this.button_BrowseDirPutDir.MouseHover += new System.EventHandler(this.ShowBrowseFolderToolTip);
            // 
            // textBox_PutDir
            // 
            this.textBox_PutDir.AllowDrop = true;
            this.textBox_PutDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_PutDir.Location = new System.Drawing.Point(8, 329);
            this.textBox_PutDir.Name = "textBox_PutDir";
            this.textBox_PutDir.Size = new System.Drawing.Size(316, 19);
            this.textBox_PutDir.TabIndex = 3;
            this.textBox_PutDir.TextChanged += new System.EventHandler(this.ChangeValue);
            this.textBox_PutDir.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox_PutDir_DragDrop);
            this.textBox_PutDir.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox_PutDir_DragEnter);
            this.textBox_PutDir.DragLeave += new System.EventHandler(this.textBox_PutDir_DragLeave);
            this.textBox_PutDir.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            // 
            // label_PutDir
            // 
            this.label_PutDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_PutDir.AutoSize = true;
            this.label_PutDir.Location = new System.Drawing.Point(6, 314);
            this.label_PutDir.Name = "label_PutDir";
            this.label_PutDir.Size = new System.Drawing.Size(198, 12);
            this.label_PutDir.TabIndex = 5;
            this.label_PutDir.Text = "取得ファイルのデフォルトの保存先フォルダ";
            // 
            // button_AddGetFile
            // 
            this.button_AddGetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_AddGetFile.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Add;
            this.button_AddGetFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_AddGetFile.Location = new System.Drawing.Point(350, 255);
            this.button_AddGetFile.Name = "button_AddGetFile";
            this.button_AddGetFile.Size = new System.Drawing.Size(55, 23);
            this.button_AddGetFile.TabIndex = 2;
            this.button_AddGetFile.Text = "追加";
            this.button_AddGetFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_AddGetFile.UseVisualStyleBackColor = true;
            this.button_AddGetFile.Click += new System.EventHandler(this.button_AddGetFile_Click);
            // 
            // textBox_AddFile
            // 
            this.textBox_AddFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_AddFile.Location = new System.Drawing.Point(8, 257);
            this.textBox_AddFile.Name = "textBox_AddFile";
            this.textBox_AddFile.Size = new System.Drawing.Size(336, 19);
            this.textBox_AddFile.TabIndex = 1;
            // 
            // label_AddFile
            // 
            this.label_AddFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_AddFile.AutoSize = true;
            this.label_AddFile.Location = new System.Drawing.Point(6, 242);
            this.label_AddFile.Name = "label_AddFile";
            this.label_AddFile.Size = new System.Drawing.Size(306, 12);
            this.label_AddFile.TabIndex = 2;
            this.label_AddFile.Text = "取得ファイル・ディレクトリの追加（先頭に / は付けないでください）";
            // 
            // label_GetFileList
            // 
            this.label_GetFileList.AutoSize = true;
            this.label_GetFileList.Location = new System.Drawing.Point(4, 3);
            this.label_GetFileList.Name = "label_GetFileList";
            this.label_GetFileList.Size = new System.Drawing.Size(166, 12);
            this.label_GetFileList.TabIndex = 1;
            this.label_GetFileList.Text = "取得対象ファイル/ディレクトリ一覧";
            // 
            // listView_GetFiles
            // 
            this.listView_GetFiles.AllowDrop = true;
            this.listView_GetFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_GetFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.Destination});
            this.listView_GetFiles.ContextMenuStrip = this.contextMenuStrip_ListView;
            this.listView_GetFiles.FullRowSelect = true;
            this.listView_GetFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_GetFiles.HideSelection = false;
            this.listView_GetFiles.Location = new System.Drawing.Point(6, 18);
            this.listView_GetFiles.Name = "listView_GetFiles";
            this.listView_GetFiles.ShowItemToolTips = true;
            this.listView_GetFiles.Size = new System.Drawing.Size(399, 191);
            this.listView_GetFiles.SmallImageList = this.imageList1;
            this.listView_GetFiles.TabIndex = 0;
            this.listView_GetFiles.UseCompatibleStateImageBehavior = false;
            this.listView_GetFiles.View = System.Windows.Forms.View.Details;
            this.listView_GetFiles.SizeChanged += new System.EventHandler(this.listView_GetFiles_SizeChanged);
            this.listView_GetFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_GetFiles_DragDrop);
            this.listView_GetFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_GetFiles_DragEnter);
            this.listView_GetFiles.DragLeave += new System.EventHandler(this.listView_GetFiles_DragLeave);
            this.listView_GetFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_GetFiles_KeyUp);
            this.listView_GetFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_GetFiles_MouseDoubleClick);
            // 
            // FileName
            // 
            this.FileName.Text = "名前";
            this.FileName.Width = 251;
            // 
            // Destination
            // 
            this.Destination.Text = "保存先";
            this.Destination.Width = 142;
            // 
            // contextMenuStrip_ListView
            // 
            this.contextMenuStrip_ListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_EditGetFile,
            this.toolStripSeparator2,
            this.ToolStripMenuItem_Delete,
            this.toolStripSeparator1,
            this.ToolStripMenuItem_Cancel});
            this.contextMenuStrip_ListView.Name = "contextMenuStrip_ListView";
            this.contextMenuStrip_ListView.Size = new System.Drawing.Size(171, 82);
            this.contextMenuStrip_ListView.Opened += new System.EventHandler(this.contextMenuStrip_ListView_Opened);
            // 
            // ToolStripMenuItem_EditGetFile
            // 
            this.ToolStripMenuItem_EditGetFile.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Edit;
            this.ToolStripMenuItem_EditGetFile.Name = "ToolStripMenuItem_EditGetFile";
            this.ToolStripMenuItem_EditGetFile.Size = new System.Drawing.Size(170, 22);
            this.ToolStripMenuItem_EditGetFile.Text = "取得ファイルの変更....";
            this.ToolStripMenuItem_EditGetFile.Click += new System.EventHandler(this.EditGetFile);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // ToolStripMenuItem_Delete
            // 
            this.ToolStripMenuItem_Delete.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Erase;
            this.ToolStripMenuItem_Delete.Name = "ToolStripMenuItem_Delete";
            this.ToolStripMenuItem_Delete.Size = new System.Drawing.Size(170, 22);
            this.ToolStripMenuItem_Delete.Text = "削除....";
            this.ToolStripMenuItem_Delete.Click += new System.EventHandler(this.ToolStripMenuItem_Delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // ToolStripMenuItem_Cancel
            // 
            this.ToolStripMenuItem_Cancel.Name = "ToolStripMenuItem_Cancel";
            this.ToolStripMenuItem_Cancel.Size = new System.Drawing.Size(170, 22);
            this.ToolStripMenuItem_Cancel.Text = "キャンセル";
            this.ToolStripMenuItem_Cancel.Click += new System.EventHandler(this.ToolStripMenuItem_Cancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Document_Blank.png");
            this.imageList1.Images.SetKeyName(1, "Folder_Closed.png");
            this.imageList1.Images.SetKeyName(2, "Folder_Link.png");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.button_ChangeProxy);
            this.tabPage2.Controls.Add(this.checkBox_NotUseSystemProxy);
            this.tabPage2.Controls.Add(this.button_SetDefaultPortNumber);
            this.tabPage2.Controls.Add(this.numericUpDown_Port);
            this.tabPage2.Controls.Add(this.label_Port);
            this.tabPage2.Controls.Add(this.checkBox_EnableUtf8);
            this.tabPage2.Controls.Add(this.checkBox_UsePassiveMode);
            this.tabPage2.Controls.Add(this.checkBox_CheckCert);
            this.tabPage2.Controls.Add(this.checkBox_EnableSsl);
            this.tabPage2.Controls.Add(this.button_ConnectTest);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.label_AddressNotice);
            this.tabPage2.Controls.Add(this.label_ftp);
            this.tabPage2.Controls.Add(this.textBox_ServerDirectory);
            this.tabPage2.Controls.Add(this.label_ServerDirectory);
            this.tabPage2.Controls.Add(this.textBox_ServerPassword);
            this.tabPage2.Controls.Add(this.label_ServerPassword);
            this.tabPage2.Controls.Add(this.textBox_ServerUserName);
            this.tabPage2.Controls.Add(this.label_ServerUserName);
            this.tabPage2.Controls.Add(this.label_ServerAddress);
            this.tabPage2.Controls.Add(this.textBox_ServerAddress);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(411, 354);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "接続";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_SetDefaultPortNumber
            // 
            this.button_SetDefaultPortNumber.Location = new System.Drawing.Point(298, 61);
            this.button_SetDefaultPortNumber.Name = "button_SetDefaultPortNumber";
            this.button_SetDefaultPortNumber.Size = new System.Drawing.Size(51, 23);
            this.button_SetDefaultPortNumber.TabIndex = 3;
            this.button_SetDefaultPortNumber.Text = "標準";
            this.button_SetDefaultPortNumber.UseVisualStyleBackColor = true;
            this.button_SetDefaultPortNumber.Click += new System.EventHandler(this.button_SetDefaultPortNumber_Click);
            // 
            // numericUpDown_Port
            // 
            this.numericUpDown_Port.Location = new System.Drawing.Point(234, 63);
            this.numericUpDown_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Port.Name = "numericUpDown_Port";
            this.numericUpDown_Port.Size = new System.Drawing.Size(58, 19);
            this.numericUpDown_Port.TabIndex = 2;
            this.numericUpDown_Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_Port.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.numericUpDown_Port.ValueChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_Port
            // 
            this.label_Port.AutoSize = true;
            this.label_Port.Location = new System.Drawing.Point(176, 66);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(57, 12);
            this.label_Port.TabIndex = 12;
            this.label_Port.Text = "ポート番号";
            // 
            // checkBox_EnableUtf8
            // 
            this.checkBox_EnableUtf8.AutoSize = true;
            this.checkBox_EnableUtf8.Location = new System.Drawing.Point(50, 109);
            this.checkBox_EnableUtf8.Name = "checkBox_EnableUtf8";
            this.checkBox_EnableUtf8.Size = new System.Drawing.Size(82, 16);
            this.checkBox_EnableUtf8.TabIndex = 6;
            this.checkBox_EnableUtf8.Text = "UTF-8対応";
            this.checkBox_EnableUtf8.UseVisualStyleBackColor = true;
            this.checkBox_EnableUtf8.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_UsePassiveMode
            // 
            this.checkBox_UsePassiveMode.AutoSize = true;
            this.checkBox_UsePassiveMode.Location = new System.Drawing.Point(50, 65);
            this.checkBox_UsePassiveMode.Name = "checkBox_UsePassiveMode";
            this.checkBox_UsePassiveMode.Size = new System.Drawing.Size(110, 16);
            this.checkBox_UsePassiveMode.TabIndex = 1;
            this.checkBox_UsePassiveMode.Text = "PASVモードを使う";
            this.checkBox_UsePassiveMode.UseVisualStyleBackColor = true;
            this.checkBox_UsePassiveMode.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_CheckCert
            // 
            this.checkBox_CheckCert.AutoSize = true;
            this.checkBox_CheckCert.Location = new System.Drawing.Point(162, 87);
            this.checkBox_CheckCert.Name = "checkBox_CheckCert";
            this.checkBox_CheckCert.Size = new System.Drawing.Size(112, 16);
            this.checkBox_CheckCert.TabIndex = 5;
            this.checkBox_CheckCert.Text = "証明書を検証する";
            this.checkBox_CheckCert.UseVisualStyleBackColor = true;
            this.checkBox_CheckCert.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_EnableSsl
            // 
            this.checkBox_EnableSsl.AutoSize = true;
            this.checkBox_EnableSsl.Location = new System.Drawing.Point(50, 87);
            this.checkBox_EnableSsl.Name = "checkBox_EnableSsl";
            this.checkBox_EnableSsl.Size = new System.Drawing.Size(106, 16);
            this.checkBox_EnableSsl.TabIndex = 4;
            this.checkBox_EnableSsl.Text = "SSL接続を行なう";
            this.checkBox_EnableSsl.UseVisualStyleBackColor = true;
            this.checkBox_EnableSsl.CheckedChanged += new System.EventHandler(this.checkBox_EnableSsl_CheckedChanged);
            // 
            // button_ConnectTest
            // 
            this.button_ConnectTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ConnectTest.Location = new System.Drawing.Point(330, 250);
            this.button_ConnectTest.Name = "button_ConnectTest";
            this.button_ConnectTest.Size = new System.Drawing.Size(75, 23);
            this.button_ConnectTest.TabIndex = 10;
            this.button_ConnectTest.Text = "接続テスト";
            this.button_ConnectTest.UseVisualStyleBackColor = true;
            this.button_ConnectTest.Click += new System.EventHandler(this.button_ConnectTest_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(48, 184);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(319, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "※最後に / はつけないでください。通常は先頭にも / をつけません。";
            // 
            // label_AddressNotice
            // 
            this.label_AddressNotice.AutoSize = true;
            this.label_AddressNotice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_AddressNotice.Location = new System.Drawing.Point(48, 46);
            this.label_AddressNotice.Name = "label_AddressNotice";
            this.label_AddressNotice.Size = new System.Drawing.Size(164, 12);
            this.label_AddressNotice.TabIndex = 9;
            this.label_AddressNotice.Text = "※最後に / はつけないでください。";
            // 
            // label_ftp
            // 
            this.label_ftp.AutoSize = true;
            this.label_ftp.Location = new System.Drawing.Point(17, 27);
            this.label_ftp.Name = "label_ftp";
            this.label_ftp.Size = new System.Drawing.Size(33, 12);
            this.label_ftp.TabIndex = 8;
            this.label_ftp.Text = "ftp://";
            // 
            // textBox_ServerDirectory
            // 
            this.textBox_ServerDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ServerDirectory.Location = new System.Drawing.Point(50, 162);
            this.textBox_ServerDirectory.Name = "textBox_ServerDirectory";
            this.textBox_ServerDirectory.Size = new System.Drawing.Size(330, 19);
            this.textBox_ServerDirectory.TabIndex = 7;
            this.textBox_ServerDirectory.TextChanged += new System.EventHandler(this.ChangeValue);
            this.textBox_ServerDirectory.Leave += new System.EventHandler(this.ValidateRemoteDirectory);
            this.textBox_ServerDirectory.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            // 
            // label_ServerDirectory
            // 
            this.label_ServerDirectory.AutoSize = true;
            this.label_ServerDirectory.Location = new System.Drawing.Point(10, 147);
            this.label_ServerDirectory.Name = "label_ServerDirectory";
            this.label_ServerDirectory.Size = new System.Drawing.Size(244, 12);
            this.label_ServerDirectory.TabIndex = 6;
            this.label_ServerDirectory.Text = "初期ディレクトリ(ログインディレクトリからの相対パス）";
            // 
            // textBox_ServerPassword
            // 
            this.textBox_ServerPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ServerPassword.Location = new System.Drawing.Point(80, 252);
            this.textBox_ServerPassword.Name = "textBox_ServerPassword";
            this.textBox_ServerPassword.Size = new System.Drawing.Size(235, 19);
            this.textBox_ServerPassword.TabIndex = 9;
            this.textBox_ServerPassword.UseSystemPasswordChar = true;
            this.textBox_ServerPassword.TextChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_ServerPassword
            // 
            this.label_ServerPassword.AutoSize = true;
            this.label_ServerPassword.Location = new System.Drawing.Point(17, 255);
            this.label_ServerPassword.Name = "label_ServerPassword";
            this.label_ServerPassword.Size = new System.Drawing.Size(52, 12);
            this.label_ServerPassword.TabIndex = 4;
            this.label_ServerPassword.Text = "パスワード";
            // 
            // textBox_ServerUserName
            // 
            this.textBox_ServerUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ServerUserName.Location = new System.Drawing.Point(80, 227);
            this.textBox_ServerUserName.Name = "textBox_ServerUserName";
            this.textBox_ServerUserName.Size = new System.Drawing.Size(235, 19);
            this.textBox_ServerUserName.TabIndex = 8;
            this.textBox_ServerUserName.TextChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_ServerUserName
            // 
            this.label_ServerUserName.AutoSize = true;
            this.label_ServerUserName.Location = new System.Drawing.Point(17, 230);
            this.label_ServerUserName.Name = "label_ServerUserName";
            this.label_ServerUserName.Size = new System.Drawing.Size(57, 12);
            this.label_ServerUserName.TabIndex = 2;
            this.label_ServerUserName.Text = "ユーザー名";
            // 
            // label_ServerAddress
            // 
            this.label_ServerAddress.AutoSize = true;
            this.label_ServerAddress.Location = new System.Drawing.Point(6, 9);
            this.label_ServerAddress.Name = "label_ServerAddress";
            this.label_ServerAddress.Size = new System.Drawing.Size(81, 12);
            this.label_ServerAddress.TabIndex = 1;
            this.label_ServerAddress.Text = "サーバーアドレス";
            // 
            // textBox_ServerAddress
            // 
            this.textBox_ServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ServerAddress.Location = new System.Drawing.Point(50, 24);
            this.textBox_ServerAddress.Name = "textBox_ServerAddress";
            this.textBox_ServerAddress.Size = new System.Drawing.Size(330, 19);
            this.textBox_ServerAddress.TabIndex = 0;
            this.textBox_ServerAddress.TextChanged += new System.EventHandler(this.ChangeValue);
            this.textBox_ServerAddress.Leave += new System.EventHandler(this.ValidateHostName);
            this.textBox_ServerAddress.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label_IncludeMd5);
            this.tabPage3.Controls.Add(this.checkBox_IncludeMd5);
            this.tabPage3.Controls.Add(this.checkBox_AutoDownLoad);
            this.tabPage3.Controls.Add(this.groupBox_AutoDownlod);
            this.tabPage3.Controls.Add(this.checkBox_OnClickCloseButtonToDispose);
            this.tabPage3.Controls.Add(this.checkBox_CheckFtpStrAndEnd);
            this.tabPage3.Controls.Add(this.checkBox_ShowWindowWhenStartup);
            this.tabPage3.Controls.Add(this.label_LogDir);
            this.tabPage3.Controls.Add(this.textBox_LogDir);
            this.tabPage3.Controls.Add(this.label_LogTerm);
            this.tabPage3.Controls.Add(this.numericUpDown_LogTerm);
            this.tabPage3.Controls.Add(this.label_RetryInterval);
            this.tabPage3.Controls.Add(this.numericUpDown_RetryInterval);
            this.tabPage3.Controls.Add(this.label_RetryCount);
            this.tabPage3.Controls.Add(this.numericUpDown_RetryCount);
            this.tabPage3.Controls.Add(this.button_BrowseDirLogDir);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(411, 354);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "基本設定";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label_IncludeMd5
            // 
            this.label_IncludeMd5.AutoSize = true;
            this.label_IncludeMd5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_IncludeMd5.Location = new System.Drawing.Point(26, 298);
            this.label_IncludeMd5.Name = "label_IncludeMd5";
            this.label_IncludeMd5.Size = new System.Drawing.Size(313, 24);
            this.label_IncludeMd5.TabIndex = 14;
            this.label_IncludeMd5.Text = "※通常は、\".md5\"を拡張子に持つファイルをダウンロードしません。\r\n\u3000 MD5ファイルをダウンロードする場合はチェックを入れます。";
            // 
            // checkBox_IncludeMd5
            // 
            this.checkBox_IncludeMd5.AutoSize = true;
            this.checkBox_IncludeMd5.Location = new System.Drawing.Point(11, 281);
            this.checkBox_IncludeMd5.Name = "checkBox_IncludeMd5";
            this.checkBox_IncludeMd5.Size = new System.Drawing.Size(209, 16);
            this.checkBox_IncludeMd5.TabIndex = 10;
            this.checkBox_IncludeMd5.Text = "MD5ファイルをダウンロード対象に含める";
            this.checkBox_IncludeMd5.UseVisualStyleBackColor = true;
            this.checkBox_IncludeMd5.CheckedChanged += new System.EventHandler(this.checkBox_IncludeMd5_CheckedChanged);
            this.checkBox_IncludeMd5.Click += new System.EventHandler(this.checkBox_IncludeMd5_Click);
            // 
            // checkBox_AutoDownLoad
            // 
            this.checkBox_AutoDownLoad.AutoSize = true;
            this.checkBox_AutoDownLoad.Location = new System.Drawing.Point(23, 77);
            this.checkBox_AutoDownLoad.Name = "checkBox_AutoDownLoad";
            this.checkBox_AutoDownLoad.Size = new System.Drawing.Size(103, 16);
            this.checkBox_AutoDownLoad.TabIndex = 4;
            this.checkBox_AutoDownLoad.Text = "自動ダウンロード";
            this.checkBox_AutoDownLoad.UseVisualStyleBackColor = true;
            this.checkBox_AutoDownLoad.CheckedChanged += new System.EventHandler(this.checkBox_AutoDownLoad_CheckedChanged);
            // 
            // groupBox_AutoDownlod
            // 
            this.groupBox_AutoDownlod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_AutoDownlod.Controls.Add(this.checkBox_ExitWhenDownloaded);
            this.groupBox_AutoDownlod.Controls.Add(this.label_DoProcessSoon);
            this.groupBox_AutoDownlod.Controls.Add(this.label_GetFileInterval);
            this.groupBox_AutoDownlod.Controls.Add(this.numericUpDown_GetFileInterval);
            this.groupBox_AutoDownlod.Controls.Add(this.checkBox_DoProcessSoon);
            this.groupBox_AutoDownlod.Location = new System.Drawing.Point(11, 80);
            this.groupBox_AutoDownlod.Name = "groupBox_AutoDownlod";
            this.groupBox_AutoDownlod.Size = new System.Drawing.Size(380, 117);
            this.groupBox_AutoDownlod.TabIndex = 5;
            this.groupBox_AutoDownlod.TabStop = false;
            this.groupBox_AutoDownlod.Text = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
            // 
            // checkBox_ExitWhenDownloaded
            // 
            this.checkBox_ExitWhenDownloaded.AutoSize = true;
            this.checkBox_ExitWhenDownloaded.Location = new System.Drawing.Point(24, 95);
            this.checkBox_ExitWhenDownloaded.Name = "checkBox_ExitWhenDownloaded";
            this.checkBox_ExitWhenDownloaded.Size = new System.Drawing.Size(212, 16);
            this.checkBox_ExitWhenDownloaded.TabIndex = 14;
            this.checkBox_ExitWhenDownloaded.Text = "ダウンロード後アプリケーションを終了する";
            this.checkBox_ExitWhenDownloaded.UseVisualStyleBackColor = true;
            this.checkBox_ExitWhenDownloaded.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_DoProcessSoon
            // 
            this.label_DoProcessSoon.AutoSize = true;
            this.label_DoProcessSoon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_DoProcessSoon.Location = new System.Drawing.Point(42, 62);
            this.label_DoProcessSoon.Name = "label_DoProcessSoon";
            this.label_DoProcessSoon.Size = new System.Drawing.Size(332, 24);
            this.label_DoProcessSoon.TabIndex = 13;
            this.label_DoProcessSoon.Text = "※自動ダウンロードが有効のとき、「ファイル取得間隔」時間を待たずに\r\n\u3000 最初のダウンロードを開始する";
            // 
            // label_GetFileInterval
            // 
            this.label_GetFileInterval.AutoSize = true;
            this.label_GetFileInterval.Location = new System.Drawing.Point(22, 20);
            this.label_GetFileInterval.Name = "label_GetFileInterval";
            this.label_GetFileInterval.Size = new System.Drawing.Size(111, 12);
            this.label_GetFileInterval.TabIndex = 8;
            this.label_GetFileInterval.Text = "ファイル取得間隔（秒）";
            // 
            // numericUpDown_GetFileInterval
            // 
            this.numericUpDown_GetFileInterval.DecimalPlaces = 2;
            this.numericUpDown_GetFileInterval.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDown_GetFileInterval.Location = new System.Drawing.Point(139, 15);
            this.numericUpDown_GetFileInterval.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.numericUpDown_GetFileInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown_GetFileInterval.Name = "numericUpDown_GetFileInterval";
            this.numericUpDown_GetFileInterval.Size = new System.Drawing.Size(94, 19);
            this.numericUpDown_GetFileInterval.TabIndex = 4;
            this.numericUpDown_GetFileInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_GetFileInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown_GetFileInterval.ValueChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_DoProcessSoon
            // 
            this.checkBox_DoProcessSoon.AutoSize = true;
            this.checkBox_DoProcessSoon.Location = new System.Drawing.Point(24, 43);
            this.checkBox_DoProcessSoon.Name = "checkBox_DoProcessSoon";
            this.checkBox_DoProcessSoon.Size = new System.Drawing.Size(218, 16);
            this.checkBox_DoProcessSoon.TabIndex = 8;
            this.checkBox_DoProcessSoon.Text = "起動時すぐにダウンロード動作を開始する";
            this.checkBox_DoProcessSoon.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox_DoProcessSoon.UseVisualStyleBackColor = true;
            this.checkBox_DoProcessSoon.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_OnClickCloseButtonToDispose
            // 
            this.checkBox_OnClickCloseButtonToDispose.AutoSize = true;
            this.checkBox_OnClickCloseButtonToDispose.Location = new System.Drawing.Point(11, 259);
            this.checkBox_OnClickCloseButtonToDispose.Name = "checkBox_OnClickCloseButtonToDispose";
            this.checkBox_OnClickCloseButtonToDispose.Size = new System.Drawing.Size(187, 16);
            this.checkBox_OnClickCloseButtonToDispose.TabIndex = 9;
            this.checkBox_OnClickCloseButtonToDispose.Text = "ウィンドウの閉じるボタンで終了する";
            this.checkBox_OnClickCloseButtonToDispose.UseVisualStyleBackColor = true;
            this.checkBox_OnClickCloseButtonToDispose.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_CheckFtpStrAndEnd
            // 
            this.checkBox_CheckFtpStrAndEnd.AutoSize = true;
            this.checkBox_CheckFtpStrAndEnd.Location = new System.Drawing.Point(11, 335);
            this.checkBox_CheckFtpStrAndEnd.Name = "checkBox_CheckFtpStrAndEnd";
            this.checkBox_CheckFtpStrAndEnd.Size = new System.Drawing.Size(325, 16);
            this.checkBox_CheckFtpStrAndEnd.TabIndex = 11;
            this.checkBox_CheckFtpStrAndEnd.Text = "FtpStr, FtpEndのチェック（エキスプレスサーバーオプション）不可視";
            this.checkBox_CheckFtpStrAndEnd.UseVisualStyleBackColor = true;
            this.checkBox_CheckFtpStrAndEnd.Visible = false;
            this.checkBox_CheckFtpStrAndEnd.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // checkBox_ShowWindowWhenStartup
            // 
            this.checkBox_ShowWindowWhenStartup.AutoSize = true;
            this.checkBox_ShowWindowWhenStartup.Location = new System.Drawing.Point(11, 237);
            this.checkBox_ShowWindowWhenStartup.Name = "checkBox_ShowWindowWhenStartup";
            this.checkBox_ShowWindowWhenStartup.Size = new System.Drawing.Size(164, 16);
            this.checkBox_ShowWindowWhenStartup.TabIndex = 8;
            this.checkBox_ShowWindowWhenStartup.Text = "起動時にウィンドウを表示する";
            this.checkBox_ShowWindowWhenStartup.UseVisualStyleBackColor = true;
            this.checkBox_ShowWindowWhenStartup.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_LogDir
            // 
            this.label_LogDir.AutoSize = true;
            this.label_LogDir.Location = new System.Drawing.Point(9, 11);
            this.label_LogDir.Name = "label_LogDir";
            this.label_LogDir.Size = new System.Drawing.Size(94, 12);
            this.label_LogDir.TabIndex = 4;
            this.label_LogDir.Text = "ログ保存先フォルダ";
            // 
            // textBox_LogDir
            // 
            this.textBox_LogDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_LogDir.Location = new System.Drawing.Point(11, 26);
            this.textBox_LogDir.Name = "textBox_LogDir";
            this.textBox_LogDir.Size = new System.Drawing.Size(310, 19);
            this.textBox_LogDir.TabIndex = 1;
            this.textBox_LogDir.TextChanged += new System.EventHandler(this.ChangeValue);
            this.textBox_LogDir.MouseHover += new System.EventHandler(this.ShowTextBoxToolTip);
            // 
            // label_LogTerm
            // 
            this.label_LogTerm.AutoSize = true;
            this.label_LogTerm.Location = new System.Drawing.Point(9, 58);
            this.label_LogTerm.Name = "label_LogTerm";
            this.label_LogTerm.Size = new System.Drawing.Size(117, 12);
            this.label_LogTerm.TabIndex = 7;
            this.label_LogTerm.Text = "ログ保存数（ファイル数）";
            // 
            // numericUpDown_LogTerm
            // 
            this.numericUpDown_LogTerm.Location = new System.Drawing.Point(127, 54);
            this.numericUpDown_LogTerm.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.numericUpDown_LogTerm.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_LogTerm.Name = "numericUpDown_LogTerm";
            this.numericUpDown_LogTerm.Size = new System.Drawing.Size(81, 19);
            this.numericUpDown_LogTerm.TabIndex = 3;
            this.numericUpDown_LogTerm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_LogTerm.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_LogTerm.ValueChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_RetryInterval
            // 
            this.label_RetryInterval.AutoSize = true;
            this.label_RetryInterval.Location = new System.Drawing.Point(9, 208);
            this.label_RetryInterval.Name = "label_RetryInterval";
            this.label_RetryInterval.Size = new System.Drawing.Size(144, 12);
            this.label_RetryInterval.TabIndex = 10;
            this.label_RetryInterval.Text = "エラー時の時の再開間隔(秒)";
            // 
            // numericUpDown_RetryInterval
            // 
            this.numericUpDown_RetryInterval.DecimalPlaces = 2;
            this.numericUpDown_RetryInterval.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDown_RetryInterval.Location = new System.Drawing.Point(159, 203);
            this.numericUpDown_RetryInterval.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.numericUpDown_RetryInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown_RetryInterval.Name = "numericUpDown_RetryInterval";
            this.numericUpDown_RetryInterval.Size = new System.Drawing.Size(94, 19);
            this.numericUpDown_RetryInterval.TabIndex = 6;
            this.numericUpDown_RetryInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_RetryInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown_RetryInterval.ValueChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_RetryCount
            // 
            this.label_RetryCount.AutoSize = true;
            this.label_RetryCount.Location = new System.Drawing.Point(273, 208);
            this.label_RetryCount.Name = "label_RetryCount";
            this.label_RetryCount.Size = new System.Drawing.Size(61, 12);
            this.label_RetryCount.TabIndex = 12;
            this.label_RetryCount.Text = "リトライ回数";
            // 
            // numericUpDown_RetryCount
            // 
            this.numericUpDown_RetryCount.Location = new System.Drawing.Point(340, 203);
            this.numericUpDown_RetryCount.Name = "numericUpDown_RetryCount";
            this.numericUpDown_RetryCount.Size = new System.Drawing.Size(51, 19);
            this.numericUpDown_RetryCount.TabIndex = 7;
            this.numericUpDown_RetryCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_RetryCount.ValueChanged += new System.EventHandler(this.ChangeValue);
            // 
            // button_BrowseDirLogDir
            // 
            this.button_BrowseDirLogDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseDirLogDir.Image = global::Ralvanex.Products.FilePort.Properties.Resources.openfolderHS;
            this.button_BrowseDirLogDir.Location = new System.Drawing.Point(327, 24);
            this.button_BrowseDirLogDir.Name = "button_BrowseDirLogDir";
            this.button_BrowseDirLogDir.Size = new System.Drawing.Size(28, 23);
            this.button_BrowseDirLogDir.TabIndex = 2;
            this.button_BrowseDirLogDir.UseVisualStyleBackColor = true;
            this.button_BrowseDirLogDir.Click += new System.EventHandler(this.ShowFolderBrowserLogDir);
            this.button_BrowseDirLogDir.MouseHover += new System.EventHandler(this.ShowBrowseFolderToolTip);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.checkBox_ConvertTextEncoding);
            this.tabPage4.Controls.Add(this.groupBox_ConvertTextEncoding);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(411, 354);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "文字コード変換";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // checkBox_ConvertTextEncoding
            // 
            this.checkBox_ConvertTextEncoding.AutoSize = true;
            this.checkBox_ConvertTextEncoding.Location = new System.Drawing.Point(6, 6);
            this.checkBox_ConvertTextEncoding.Name = "checkBox_ConvertTextEncoding";
            this.checkBox_ConvertTextEncoding.Size = new System.Drawing.Size(207, 16);
            this.checkBox_ConvertTextEncoding.TabIndex = 1;
            this.checkBox_ConvertTextEncoding.Text = "テキストファイルの文字コード変換を行う";
            this.checkBox_ConvertTextEncoding.UseVisualStyleBackColor = true;
            this.checkBox_ConvertTextEncoding.CheckedChanged += new System.EventHandler(this.checkBox_ConvertTextEncoding_CheckedChanged);
            // 
            // groupBox_ConvertTextEncoding
            // 
            this.groupBox_ConvertTextEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_ConvertTextEncoding.Controls.Add(this.checkBox_RemoveCrLfCode);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.label_ConvertFileExtentionNote);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.textBox_ConvertFileExtention);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.label_ConvertFileExtentionCaption);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.label_RightArrow);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.label3);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.label2);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.comboBox_DestCharCode);
            this.groupBox_ConvertTextEncoding.Controls.Add(this.comboBox_SrcCharCode);
            this.groupBox_ConvertTextEncoding.Location = new System.Drawing.Point(6, 28);
            this.groupBox_ConvertTextEncoding.Name = "groupBox_ConvertTextEncoding";
            this.groupBox_ConvertTextEncoding.Size = new System.Drawing.Size(399, 172);
            this.groupBox_ConvertTextEncoding.TabIndex = 2;
            this.groupBox_ConvertTextEncoding.TabStop = false;
            this.groupBox_ConvertTextEncoding.Text = "テキストファイルの変換";
            // 
            // checkBox_RemoveCrLfCode
            // 
            this.checkBox_RemoveCrLfCode.AutoSize = true;
            this.checkBox_RemoveCrLfCode.Location = new System.Drawing.Point(15, 148);
            this.checkBox_RemoveCrLfCode.Name = "checkBox_RemoveCrLfCode";
            this.checkBox_RemoveCrLfCode.Size = new System.Drawing.Size(169, 16);
            this.checkBox_RemoveCrLfCode.TabIndex = 8;
            this.checkBox_RemoveCrLfCode.Text = "改行コード（CR, LF）を取り除く";
            this.checkBox_RemoveCrLfCode.UseVisualStyleBackColor = true;
            this.checkBox_RemoveCrLfCode.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_ConvertFileExtentionNote
            // 
            this.label_ConvertFileExtentionNote.AutoSize = true;
            this.label_ConvertFileExtentionNote.Location = new System.Drawing.Point(13, 111);
            this.label_ConvertFileExtentionNote.Name = "label_ConvertFileExtentionNote";
            this.label_ConvertFileExtentionNote.Size = new System.Drawing.Size(307, 24);
            this.label_ConvertFileExtentionNote.TabIndex = 7;
            this.label_ConvertFileExtentionNote.Text = "※複数の拡張子を指定するときは、カンマ（ , ）で区切ってください\r\n\u3000 例）txt,csv,html";
            // 
            // textBox_ConvertFileExtention
            // 
            this.textBox_ConvertFileExtention.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ConvertFileExtention.Location = new System.Drawing.Point(15, 89);
            this.textBox_ConvertFileExtention.Name = "textBox_ConvertFileExtention";
            this.textBox_ConvertFileExtention.Size = new System.Drawing.Size(370, 19);
            this.textBox_ConvertFileExtention.TabIndex = 6;
            this.textBox_ConvertFileExtention.TextChanged += new System.EventHandler(this.ChangeValue);
            // 
            // label_ConvertFileExtentionCaption
            // 
            this.label_ConvertFileExtentionCaption.AutoSize = true;
            this.label_ConvertFileExtentionCaption.Location = new System.Drawing.Point(13, 74);
            this.label_ConvertFileExtentionCaption.Name = "label_ConvertFileExtentionCaption";
            this.label_ConvertFileExtentionCaption.Size = new System.Drawing.Size(133, 12);
            this.label_ConvertFileExtentionCaption.TabIndex = 5;
            this.label_ConvertFileExtentionCaption.Text = "変換対象ファイルの拡張子";
            // 
            // label_RightArrow
            // 
            this.label_RightArrow.AutoSize = true;
            this.label_RightArrow.Location = new System.Drawing.Point(121, 38);
            this.label_RightArrow.Name = "label_RightArrow";
            this.label_RightArrow.Size = new System.Drawing.Size(41, 12);
            this.label_RightArrow.TabIndex = 4;
            this.label_RightArrow.Text = "――→";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(166, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "変換先の文字コード";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "変換元の文字コード";
            // 
            // comboBox_DestCharCode
            // 
            this.comboBox_DestCharCode.FormattingEnabled = true;
            this.comboBox_DestCharCode.Location = new System.Drawing.Point(168, 35);
            this.comboBox_DestCharCode.Name = "comboBox_DestCharCode";
            this.comboBox_DestCharCode.Size = new System.Drawing.Size(100, 20);
            this.comboBox_DestCharCode.TabIndex = 1;
            this.comboBox_DestCharCode.TextChanged += new System.EventHandler(this.ChangeValue);
            this.comboBox_DestCharCode.Leave += new System.EventHandler(this.CheckValidCharCode);
            // 
            // comboBox_SrcCharCode
            // 
            this.comboBox_SrcCharCode.FormattingEnabled = true;
            this.comboBox_SrcCharCode.Location = new System.Drawing.Point(15, 35);
            this.comboBox_SrcCharCode.Name = "comboBox_SrcCharCode";
            this.comboBox_SrcCharCode.Size = new System.Drawing.Size(100, 20);
            this.comboBox_SrcCharCode.TabIndex = 0;
            this.comboBox_SrcCharCode.TextChanged += new System.EventHandler(this.ChangeValue);
            this.comboBox_SrcCharCode.Leave += new System.EventHandler(this.CheckValidCharCode);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.textBox_Description);
            this.tabPage5.Controls.Add(this.checkBox_EnableCheckMD5);
            this.tabPage5.Controls.Add(this.groupBox_EnableCheckMD5);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(411, 354);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "ファイルの検証";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // textBox_Description
            // 
            this.textBox_Description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Description.Location = new System.Drawing.Point(12, 65);
            this.textBox_Description.Multiline = true;
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.ReadOnly = true;
            this.textBox_Description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Description.Size = new System.Drawing.Size(385, 283);
            this.textBox_Description.TabIndex = 2;
            this.textBox_Description.Text = resources.GetString("textBox_Description.Text");
            // 
            // checkBox_EnableCheckMD5
            // 
            this.checkBox_EnableCheckMD5.AutoSize = true;
            this.checkBox_EnableCheckMD5.Location = new System.Drawing.Point(6, 6);
            this.checkBox_EnableCheckMD5.Name = "checkBox_EnableCheckMD5";
            this.checkBox_EnableCheckMD5.Size = new System.Drawing.Size(170, 16);
            this.checkBox_EnableCheckMD5.TabIndex = 0;
            this.checkBox_EnableCheckMD5.Text = "MD5によるファイル検証を行なう";
            this.checkBox_EnableCheckMD5.UseVisualStyleBackColor = true;
            this.checkBox_EnableCheckMD5.CheckedChanged += new System.EventHandler(this.checkBox_EnableCheckMD5_CheckedChanged);
            // 
            // groupBox_EnableCheckMD5
            // 
            this.groupBox_EnableCheckMD5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_EnableCheckMD5.Controls.Add(this.checkBox_PreCheckServerMD5);
            this.groupBox_EnableCheckMD5.Location = new System.Drawing.Point(12, 10);
            this.groupBox_EnableCheckMD5.Name = "groupBox_EnableCheckMD5";
            this.groupBox_EnableCheckMD5.Size = new System.Drawing.Size(385, 49);
            this.groupBox_EnableCheckMD5.TabIndex = 1;
            this.groupBox_EnableCheckMD5.TabStop = false;
            // 
            // checkBox_PreCheckServerMD5
            // 
            this.checkBox_PreCheckServerMD5.AutoSize = true;
            this.checkBox_PreCheckServerMD5.Location = new System.Drawing.Point(6, 18);
            this.checkBox_PreCheckServerMD5.Name = "checkBox_PreCheckServerMD5";
            this.checkBox_PreCheckServerMD5.Size = new System.Drawing.Size(371, 16);
            this.checkBox_PreCheckServerMD5.TabIndex = 0;
            this.checkBox_PreCheckServerMD5.Text = "ローカルファイルとサーバー側のMD5値が一致した場合はダウンロードしない";
            this.checkBox_PreCheckServerMD5.UseVisualStyleBackColor = true;
            this.checkBox_PreCheckServerMD5.CheckedChanged += new System.EventHandler(this.ChangeValue);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(194, 397);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Location = new System.Drawing.Point(275, 397);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Apply
            // 
            this.button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Apply.Location = new System.Drawing.Point(356, 397);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(75, 23);
            this.button_Apply.TabIndex = 3;
            this.button_Apply.Text = "適用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // linkLabel_Ralvanex
            // 
            this.linkLabel_Ralvanex.ActiveLinkColor = System.Drawing.Color.OrangeRed;
            this.linkLabel_Ralvanex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_Ralvanex.AutoSize = true;
            this.linkLabel_Ralvanex.LinkColor = System.Drawing.Color.MidnightBlue;
            this.linkLabel_Ralvanex.Location = new System.Drawing.Point(13, 394);
            this.linkLabel_Ralvanex.Name = "linkLabel_Ralvanex";
            this.linkLabel_Ralvanex.Size = new System.Drawing.Size(140, 24);
            this.linkLabel_Ralvanex.TabIndex = 4;
            this.linkLabel_Ralvanex.TabStop = true;
            this.linkLabel_Ralvanex.Text = "サンプル株式会社\r\nhttp://www.vendor.example/";
            this.linkLabel_Ralvanex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Ralvanex_LinkClicked);
            this.linkLabel_Ralvanex.MouseEnter += new System.EventHandler(this.linkLabel_Ralvanex_MouseEnter);
            this.linkLabel_Ralvanex.MouseLeave += new System.EventHandler(this.linkLabel_Ralvanex_MouseLeave);
            // 
            // checkBox_NotUseSystemProxy
            // 
            this.checkBox_NotUseSystemProxy.AutoSize = true;
            this.checkBox_NotUseSystemProxy.Location = new System.Drawing.Point(19, 290);
            this.checkBox_NotUseSystemProxy.Name = "checkBox_NotUseSystemProxy";
            this.checkBox_NotUseSystemProxy.Size = new System.Drawing.Size(196, 16);
            this.checkBox_NotUseSystemProxy.TabIndex = 13;
            this.checkBox_NotUseSystemProxy.Text = "システムのプロキシ設定を使用しない";
            this.checkBox_NotUseSystemProxy.UseVisualStyleBackColor = true;
            // 
            // button_ChangeProxy
            // 
            this.button_ChangeProxy.Location = new System.Drawing.Point(286, 310);
            this.button_ChangeProxy.Name = "button_ChangeProxy";
            this.button_ChangeProxy.Size = new System.Drawing.Size(119, 23);
            this.button_ChangeProxy.TabIndex = 14;
            this.button_ChangeProxy.Text = "プロキシ設定の変更....";
            this.button_ChangeProxy.UseVisualStyleBackColor = true;
            this.button_ChangeProxy.Click += new System.EventHandler(this.button_ChangeProxy_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 309);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(253, 24);
            this.label5.TabIndex = 15;
            this.label5.Text = "※FilePortはシステムのプロキシ設定を利用します。\r\nプロキシを使用しないときは、チェックを入れてください。";
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 432);
            this.Controls.Add(this.linkLabel_Ralvanex);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button_Apply);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FilePort設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.contextMenuStrip_ListView.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Port)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox_AutoDownlod.ResumeLayout(false);
            this.groupBox_AutoDownlod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GetFileInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LogTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetryInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetryCount)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox_ConvertTextEncoding.ResumeLayout(false);
            this.groupBox_ConvertTextEncoding.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox_EnableCheckMD5.ResumeLayout(false);
            this.groupBox_EnableCheckMD5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label_GetFileList;
        private System.Windows.Forms.ListView listView_GetFiles;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button button_AddGetFile;
        private System.Windows.Forms.TextBox textBox_AddFile;
        private System.Windows.Forms.Label label_AddFile;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.TextBox textBox_PutDir;
        private System.Windows.Forms.Label label_PutDir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label_ServerAddress;
        private System.Windows.Forms.TextBox textBox_ServerAddress;
        private System.Windows.Forms.TextBox textBox_ServerUserName;
        private System.Windows.Forms.Label label_ServerUserName;
        private System.Windows.Forms.TextBox textBox_ServerDirectory;
        private System.Windows.Forms.Label label_ServerDirectory;
        private System.Windows.Forms.TextBox textBox_ServerPassword;
        private System.Windows.Forms.Label label_ServerPassword;
        private System.Windows.Forms.Label label_LogTerm;
        private System.Windows.Forms.NumericUpDown numericUpDown_LogTerm;
        private System.Windows.Forms.TextBox textBox_LogDir;
        private System.Windows.Forms.Label label_LogDir;
        private System.Windows.Forms.NumericUpDown numericUpDown_RetryCount;
        private System.Windows.Forms.Label label_RetryCount;
        private System.Windows.Forms.NumericUpDown numericUpDown_RetryInterval;
        private System.Windows.Forms.Label label_RetryInterval;
        private System.Windows.Forms.NumericUpDown numericUpDown_GetFileInterval;
        private System.Windows.Forms.Label label_GetFileInterval;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog2;
        private System.Windows.Forms.ToolTip toolTip_TextBoxValue;
        private System.Windows.Forms.ToolTip toolTip_BrowseFolderButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ListView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Cancel;
        private System.Windows.Forms.Label label_AddressNotice;
        private System.Windows.Forms.Label label_ftp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_ConnectTest;
        private System.Windows.Forms.CheckBox checkBox_DoProcessSoon;
        private System.Windows.Forms.CheckBox checkBox_ShowWindowWhenStartup;
        private System.Windows.Forms.CheckBox checkBox_CheckFtpStrAndEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Button button_BrowseDirPutDir;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_EditGetFile;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Delete;
        private System.Windows.Forms.Button button_BrowseDirLogDir;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox_ConvertTextEncoding;
        private System.Windows.Forms.CheckBox checkBox_ConvertTextEncoding;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_DestCharCode;
        private System.Windows.Forms.ComboBox comboBox_SrcCharCode;
        private System.Windows.Forms.Label label_RightArrow;
        private System.Windows.Forms.TextBox textBox_ConvertFileExtention;
        private System.Windows.Forms.Label label_ConvertFileExtentionCaption;
        private System.Windows.Forms.Label label_ConvertFileExtentionNote;
        private System.Windows.Forms.CheckBox checkBox_RemoveCrLfCode;
        private System.Windows.Forms.CheckBox checkBox_CheckCert;
        private System.Windows.Forms.CheckBox checkBox_EnableSsl;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.CheckBox checkBox_EnableCheckMD5;
        private System.Windows.Forms.GroupBox groupBox_EnableCheckMD5;
        private System.Windows.Forms.CheckBox checkBox_PreCheckServerMD5;
        private System.Windows.Forms.TextBox textBox_Description;
        private System.Windows.Forms.CheckBox checkBox_OnClickCloseButtonToDispose;
        private System.Windows.Forms.Button button_OpenFtpClient;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader Destination;
        private System.Windows.Forms.Label label_ItemCount;
        private System.Windows.Forms.RadioButton radioButton_FileType_Directory;
        private System.Windows.Forms.RadioButton radioButton_FileType_File;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_DoProcessSoon;
        private System.Windows.Forms.GroupBox groupBox_AutoDownlod;
        private System.Windows.Forms.CheckBox checkBox_AutoDownLoad;
        private System.Windows.Forms.LinkLabel linkLabel_Ralvanex;
        private System.Windows.Forms.CheckBox checkBox_IncludeMd5;
        private System.Windows.Forms.Label label_IncludeMd5;
        private System.Windows.Forms.CheckBox checkBox_UsePassiveMode;
        private System.Windows.Forms.CheckBox checkBox_EnableUtf8;
        private System.Windows.Forms.NumericUpDown numericUpDown_Port;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.Button button_SetDefaultPortNumber;
        private System.Windows.Forms.CheckBox checkBox_ExitWhenDownloaded;
        private System.Windows.Forms.Button button_ChangeProxy;
        private System.Windows.Forms.CheckBox checkBox_NotUseSystemProxy;
        private System.Windows.Forms.Label label5;
    }
}
