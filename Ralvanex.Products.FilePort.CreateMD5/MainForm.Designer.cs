namespace Ralvanex.Products.FilePort.CreateMD5
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label_Description = new System.Windows.Forms.Label();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.panel_Image = new System.Windows.Forms.Panel();
            this.label_Note = new System.Windows.Forms.Label();
            this.button_Exit = new System.Windows.Forms.Button();
            this.checkBox_Recursive = new System.Windows.Forms.CheckBox();
            this.linkLabel_CompanyName = new System.Windows.Forms.LinkLabel();
            this.label_Copyright = new System.Windows.Forms.Label();
            this.label_InTextBox = new System.Windows.Forms.Label();
            this.listView_List = new System.Windows.Forms.ListView();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_OpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel_Progress = new System.Windows.Forms.Panel();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label_CurrentFile = new System.Windows.Forms.Label();
            this.label_Progress = new System.Windows.Forms.Label();
            this.checkBox_SaveList = new System.Windows.Forms.CheckBox();
            this.button_SaveFileList = new System.Windows.Forms.Button();
            this.button_OpenFileList = new System.Windows.Forms.Button();
            this.button_Clear = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel_Top.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel_Progress.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Description
            // 
            this.label_Description.AutoSize = true;
            this.label_Description.BackColor = System.Drawing.Color.Transparent;
            this.label_Description.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Description.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_Description.Location = new System.Drawing.Point(13, 9);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(339, 12);
            this.label_Description.TabIndex = 2;
            this.label_Description.Text = "指定したファイルのMD5ハッシュ値を格納したファイルを生成します";
            // 
            // panel_Top
            // 
            this.panel_Top.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Top.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel_Top.Controls.Add(this.panel_Image);
            this.panel_Top.Controls.Add(this.label_Note);
            this.panel_Top.Controls.Add(this.label_Description);
            this.panel_Top.Location = new System.Drawing.Point(-3, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(456, 55);
            this.panel_Top.TabIndex = 3;
            this.panel_Top.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Top_Paint);
            // 
            // panel_Image
            // 
            this.panel_Image.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Image.BackColor = System.Drawing.Color.Transparent;
            this.panel_Image.BackgroundImage = global::Ralvanex.Products.FilePort.Properties.Resources.MD5_48;
            this.panel_Image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_Image.Location = new System.Drawing.Point(405, 3);
            this.panel_Image.Name = "panel_Image";
            this.panel_Image.Size = new System.Drawing.Size(48, 48);
            this.panel_Image.TabIndex = 1;
            // 
            // label_Note
            // 
            this.label_Note.AutoSize = true;
            this.label_Note.BackColor = System.Drawing.Color.Transparent;
            this.label_Note.Location = new System.Drawing.Point(10, 39);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(292, 12);
            this.label_Note.TabIndex = 3;
            this.label_Note.Text = "下のボックスにファイル・フォルダをドラッグ＆ドロップしてください。";
            // 
            // button_Exit
            // 
            this.button_Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Exit.Location = new System.Drawing.Point(375, 301);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(75, 23);
            this.button_Exit.TabIndex = 8;
            this.button_Exit.Text = "終了";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // checkBox_Recursive
            // 
            this.checkBox_Recursive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_Recursive.AutoSize = true;
            this.checkBox_Recursive.Checked = true;
            this.checkBox_Recursive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Recursive.Location = new System.Drawing.Point(12, 274);
            this.checkBox_Recursive.Name = "checkBox_Recursive";
            this.checkBox_Recursive.Size = new System.Drawing.Size(151, 16);
            this.checkBox_Recursive.TabIndex = 6;
            this.checkBox_Recursive.Text = "サブフォルダを処理に含める";
            this.checkBox_Recursive.UseVisualStyleBackColor = true;
            // 
            // linkLabel_CompanyName
            // 
            this.linkLabel_CompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_CompanyName.AutoSize = true;
            this.linkLabel_CompanyName.LinkColor = System.Drawing.Color.MidnightBlue;
            this.linkLabel_CompanyName.Location = new System.Drawing.Point(10, 306);
            this.linkLabel_CompanyName.Name = "linkLabel_CompanyName";
            this.linkLabel_CompanyName.Size = new System.Drawing.Size(216, 12);
            this.linkLabel_CompanyName.TabIndex = 9;
            this.linkLabel_CompanyName.TabStop = true;
            this.linkLabel_CompanyName.Text = "サンプル株式会社 http://www.vendor.example/";
            this.linkLabel_CompanyName.MouseLeave += new System.EventHandler(this.linkLabel_CompanyName_MouseLeave);
            this.linkLabel_CompanyName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_CompanyName_LinkClicked);
            this.linkLabel_CompanyName.MouseEnter += new System.EventHandler(this.linkLabel_CompanyName_MouseEnter);
            // 
            // label_Copyright
            // 
            this.label_Copyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_Copyright.AutoSize = true;
            this.label_Copyright.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Copyright.Location = new System.Drawing.Point(10, 327);
            this.label_Copyright.Name = "label_Copyright";
            this.label_Copyright.Size = new System.Drawing.Size(384, 11);
            this.label_Copyright.TabIndex = 4;
            this.label_Copyright.Text = "CreateMD5  Copyright(C) 2009-2010, Ralvanex Corporation. All Rights Reserved.";
            // 
            // label_InTextBox
            // 
            this.label_InTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_InTextBox.AutoSize = true;
            this.label_InTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.label_InTextBox.Enabled = false;
            this.label_InTextBox.Location = new System.Drawing.Point(121, 150);
            this.label_InTextBox.Name = "label_InTextBox";
            this.label_InTextBox.Size = new System.Drawing.Size(145, 12);
            this.label_InTextBox.TabIndex = 9;
            this.label_InTextBox.Text = "ここにドラッグ＆ドロップします。";
            // 
            // listView_List
            // 
            this.listView_List.AllowDrop = true;
            this.listView_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Name});
            this.listView_List.ContextMenuStrip = this.contextMenuStrip1;
            this.listView_List.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView_List.Location = new System.Drawing.Point(9, 61);
            this.listView_List.Name = "listView_List";
            this.listView_List.ShowItemToolTips = true;
            this.listView_List.Size = new System.Drawing.Size(360, 207);
            this.listView_List.SmallImageList = this.imageList1;
            this.listView_List.TabIndex = 0;
            this.listView_List.UseCompatibleStateImageBehavior = false;
            this.listView_List.View = System.Windows.Forms.View.Details;
            this.listView_List.SizeChanged += new System.EventHandler(this.listView_List_SizeChanged);
            this.listView_List.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_List_DragDrop);
            this.listView_List.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_List_DragEnter);
            this.listView_List.DragLeave += new System.EventHandler(this.listView_List_DragLeave);
            this.listView_List.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_List_KeyDown);
            // 
            // columnHeader_Name
            // 
            this.columnHeader_Name.Width = 356;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_OpenFolder,
            this.toolStripSeparator1,
            this.ToolStripMenuItem_Remove,
            this.toolStripSeparator2,
            this.ToolStripMenuItem_Cancel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(139, 82);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // ToolStripMenuItem_OpenFolder
            // 
            this.ToolStripMenuItem_OpenFolder.Image = global::Ralvanex.Products.FilePort.Properties.Resources.openfolderHS;
            this.ToolStripMenuItem_OpenFolder.Name = "ToolStripMenuItem_OpenFolder";
            this.ToolStripMenuItem_OpenFolder.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem_OpenFolder.Text = "フォルダを開く...";
            this.ToolStripMenuItem_OpenFolder.Click += new System.EventHandler(this.ToolStripMenuItem_OpenFolder_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(135, 6);
            // 
            // ToolStripMenuItem_Remove
            // 
            this.ToolStripMenuItem_Remove.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Erase;
            this.ToolStripMenuItem_Remove.Name = "ToolStripMenuItem_Remove";
            this.ToolStripMenuItem_Remove.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem_Remove.Text = "削除";
            this.ToolStripMenuItem_Remove.Click += new System.EventHandler(this.ToolStripMenuItem_Remove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(135, 6);
            // 
            // ToolStripMenuItem_Cancel
            // 
            this.ToolStripMenuItem_Cancel.Name = "ToolStripMenuItem_Cancel";
            this.ToolStripMenuItem_Cancel.Size = new System.Drawing.Size(138, 22);
            this.ToolStripMenuItem_Cancel.Text = "キャンセル";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Document_Blank.png");
            this.imageList1.Images.SetKeyName(1, "Folder_Closed.png");
            // 
            // panel_Progress
            // 
            this.panel_Progress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel_Progress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Progress.Controls.Add(this.button_Cancel);
            this.panel_Progress.Controls.Add(this.progressBar1);
            this.panel_Progress.Controls.Add(this.label_CurrentFile);
            this.panel_Progress.Controls.Add(this.label_Progress);
            this.panel_Progress.Location = new System.Drawing.Point(70, 108);
            this.panel_Progress.Name = "panel_Progress";
            this.panel_Progress.Size = new System.Drawing.Size(324, 100);
            this.panel_Progress.TabIndex = 10;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Cancel;
            this.button_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Cancel.Location = new System.Drawing.Point(120, 65);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 41);
            this.progressBar1.MarqueeAnimationSpeed = 30;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(298, 18);
            this.progressBar1.Step = 30;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 2;
            // 
            // label_CurrentFile
            // 
            this.label_CurrentFile.AutoSize = true;
            this.label_CurrentFile.Location = new System.Drawing.Point(12, 25);
            this.label_CurrentFile.Name = "label_CurrentFile";
            this.label_CurrentFile.Size = new System.Drawing.Size(0, 12);
            this.label_CurrentFile.TabIndex = 1;
            // 
            // label_Progress
            // 
            this.label_Progress.AutoSize = true;
            this.label_Progress.Location = new System.Drawing.Point(6, 7);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(233, 12);
            this.label_Progress.TabIndex = 0;
            this.label_Progress.Text = "MD5ハッシュ値を格納したファイルを生成中です。\r\n";
            // 
            // checkBox_SaveList
            // 
            this.checkBox_SaveList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_SaveList.AutoSize = true;
            this.checkBox_SaveList.Checked = true;
            this.checkBox_SaveList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_SaveList.Location = new System.Drawing.Point(185, 275);
            this.checkBox_SaveList.Name = "checkBox_SaveList";
            this.checkBox_SaveList.Size = new System.Drawing.Size(126, 16);
            this.checkBox_SaveList.TabIndex = 7;
            this.checkBox_SaveList.Text = "終了時にリストを保存";
            this.checkBox_SaveList.UseVisualStyleBackColor = true;
            // 
            // button_SaveFileList
            // 
            this.button_SaveFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SaveFileList.Image = global::Ralvanex.Products.FilePort.Properties.Resources.saveHS;
            this.button_SaveFileList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_SaveFileList.Location = new System.Drawing.Point(386, 245);
            this.button_SaveFileList.Name = "button_SaveFileList";
            this.button_SaveFileList.Size = new System.Drawing.Size(64, 23);
            this.button_SaveFileList.TabIndex = 5;
            this.button_SaveFileList.Text = "保存....";
            this.button_SaveFileList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_SaveFileList.UseVisualStyleBackColor = true;
            this.button_SaveFileList.Click += new System.EventHandler(this.button_SaveFileList_Click);
            // 
            // button_OpenFileList
            // 
            this.button_OpenFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OpenFileList.Image = global::Ralvanex.Products.FilePort.Properties.Resources.openfolderHS;
            this.button_OpenFileList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_OpenFileList.Location = new System.Drawing.Point(386, 216);
            this.button_OpenFileList.Name = "button_OpenFileList";
            this.button_OpenFileList.Size = new System.Drawing.Size(64, 23);
            this.button_OpenFileList.TabIndex = 4;
            this.button_OpenFileList.Text = "開く....";
            this.button_OpenFileList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_OpenFileList.UseVisualStyleBackColor = true;
            this.button_OpenFileList.Click += new System.EventHandler(this.button_OpenFileList_Click);
            // 
            // button_Clear
            // 
            this.button_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Clear.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Erase;
            this.button_Clear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Clear.Location = new System.Drawing.Point(393, 108);
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.Size = new System.Drawing.Size(57, 23);
            this.button_Clear.TabIndex = 3;
            this.button_Clear.Text = "クリア";
            this.button_Clear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Clear.UseVisualStyleBackColor = true;
            this.button_Clear.Click += new System.EventHandler(this.button_Clear_Click);
            // 
            // button_Start
            // 
            this.button_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Start.Image = global::Ralvanex.Products.FilePort.Properties.Resources.Run;
            this.button_Start.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Start.Location = new System.Drawing.Point(375, 61);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(75, 41);
            this.button_Start.TabIndex = 1;
            this.button_Start.Text = "生成開始";
            this.button_Start.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 348);
            this.Controls.Add(this.panel_Progress);
            this.Controls.Add(this.button_SaveFileList);
            this.Controls.Add(this.button_OpenFileList);
            this.Controls.Add(this.checkBox_SaveList);
            this.Controls.Add(this.label_InTextBox);
            this.Controls.Add(this.listView_List);
            this.Controls.Add(this.label_Copyright);
            this.Controls.Add(this.linkLabel_CompanyName);
            this.Controls.Add(this.checkBox_Recursive);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_Clear);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.panel_Top);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 300);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CreateMD5";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel_Progress.ResumeLayout(false);
            this.panel_Progress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel_Image;
        private System.Windows.Forms.Label label_Description;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Clear;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.CheckBox checkBox_Recursive;
        private System.Windows.Forms.LinkLabel linkLabel_CompanyName;
        private System.Windows.Forms.Label label_Copyright;
        private System.Windows.Forms.Label label_InTextBox;
        private System.Windows.Forms.ListView listView_List;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel_Progress;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.Label label_CurrentFile;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox checkBox_SaveList;
        private System.Windows.Forms.Button button_OpenFileList;
        private System.Windows.Forms.Button button_SaveFileList;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_OpenFolder;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Remove;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Cancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
