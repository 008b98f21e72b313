namespace Ralvanex.Products.FilePort
{
    partial class FtpSimpleClient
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpSimpleClient));
            this.label_Location = new System.Windows.Forms.Label();
            this.label_CurrentDirectory = new System.Windows.Forms.Label();
            this.button_Up = new System.Windows.Forms.Button();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.listView_Files = new System.Windows.Forms.ListView();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Size = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Date = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Permission = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label_MainMessageTitle = new System.Windows.Forms.Label();
            this.label_MainMessage = new System.Windows.Forms.Label();
            this.progressBar_Upload = new System.Windows.Forms.ProgressBar();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.textBox_ErrorMessage = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Amount = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Location
            // 
            this.label_Location.AutoSize = true;
            this.label_Location.Location = new System.Drawing.Point(12, 14);
            this.label_Location.Name = "label_Location";
            this.label_Location.Size = new System.Drawing.Size(35, 12);
            this.label_Location.TabIndex = 0;
            this.label_Location.Text = "場所：";
            // 
            // label_CurrentDirectory
            // 
            this.label_CurrentDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_CurrentDirectory.AutoEllipsis = true;
            this.label_CurrentDirectory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_CurrentDirectory.Location = new System.Drawing.Point(53, 10);
            this.label_CurrentDirectory.Name = "label_CurrentDirectory";
            this.label_CurrentDirectory.Size = new System.Drawing.Size(333, 20);
            this.label_CurrentDirectory.TabIndex = 1;
            this.label_CurrentDirectory.Text = "/";
            this.label_CurrentDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Up
            // 
            this.button_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Up.Enabled = false;
            this.button_Up.Location = new System.Drawing.Point(392, 9);
            this.button_Up.Name = "button_Up";
            this.button_Up.Size = new System.Drawing.Size(75, 23);
            this.button_Up.TabIndex = 2;
            this.button_Up.Text = "上へ";
            this.button_Up.UseVisualStyleBackColor = true;
            this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
            // 
            // button_Refresh
            // 
            this.button_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Refresh.Location = new System.Drawing.Point(473, 9);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(75, 23);
            this.button_Refresh.TabIndex = 3;
            this.button_Refresh.Text = "最新に更新";
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // listView_Files
            // 
            this.listView_Files.AllowDrop = true;
            this.listView_Files.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Files.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Name,
            this.columnHeader_Size,
            this.columnHeader_Date,
            this.columnHeader_Permission});
            this.listView_Files.FullRowSelect = true;
            this.listView_Files.HideSelection = false;
            this.listView_Files.Location = new System.Drawing.Point(12, 38);
            this.listView_Files.Name = "listView_Files";
            this.listView_Files.Size = new System.Drawing.Size(536, 236);
            this.listView_Files.SmallImageList = this.imageList1;
            this.listView_Files.TabIndex = 4;
            this.listView_Files.UseCompatibleStateImageBehavior = false;
            this.listView_Files.View = System.Windows.Forms.View.Details;
            this.listView_Files.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_Files_ItemDrag);
            this.listView_Files.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_Files_DragDrop);
            this.listView_Files.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_Files_DragEnter);
            this.listView_Files.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_Files_MouseDoubleClick);
            // 
            // columnHeader_Name
            // 
            this.columnHeader_Name.Text = "名前";
            this.columnHeader_Name.Width = 230;
            // 
            // columnHeader_Size
            // 
            this.columnHeader_Size.Text = "サイズ";
            this.columnHeader_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader_Size.Width = 90;
            // 
            // columnHeader_Date
            // 
            this.columnHeader_Date.Text = "更新日時";
            this.columnHeader_Date.Width = 110;
            // 
            // columnHeader_Permission
            // 
            this.columnHeader_Permission.Text = "属性";
            this.columnHeader_Permission.Width = 80;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Document_Blank.png");
            this.imageList1.Images.SetKeyName(1, "Folder_Closed.png");
            // 
            // label_MainMessageTitle
            // 
            this.label_MainMessageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_MainMessageTitle.AutoEllipsis = true;
            this.label_MainMessageTitle.Location = new System.Drawing.Point(12, 281);
            this.label_MainMessageTitle.Name = "label_MainMessageTitle";
            this.label_MainMessageTitle.Size = new System.Drawing.Size(536, 14);
            this.label_MainMessageTitle.TabIndex = 5;
            this.label_MainMessageTitle.Text = "ファイル・フォルダを一覧にドロップすると、表示中のフォルダにアップロードします。";
            // 
            // label_MainMessage
            // 
            this.label_MainMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_MainMessage.AutoEllipsis = true;
            this.label_MainMessage.Location = new System.Drawing.Point(12, 299);
            this.label_MainMessage.Name = "label_MainMessage";
            this.label_MainMessage.Size = new System.Drawing.Size(536, 14);
            this.label_MainMessage.TabIndex = 6;
            // 
            // progressBar_Upload
            // 
            this.progressBar_Upload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_Upload.Location = new System.Drawing.Point(12, 318);
            this.progressBar_Upload.Name = "progressBar_Upload";
            this.progressBar_Upload.Size = new System.Drawing.Size(455, 21);
            this.progressBar_Upload.TabIndex = 7;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.Enabled = false;
            this.button_Cancel.Location = new System.Drawing.Point(473, 317);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // textBox_ErrorMessage
            // 
            this.textBox_ErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ErrorMessage.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_ErrorMessage.Location = new System.Drawing.Point(12, 346);
            this.textBox_ErrorMessage.Multiline = true;
            this.textBox_ErrorMessage.Name = "textBox_ErrorMessage";
            this.textBox_ErrorMessage.ReadOnly = true;
            this.textBox_ErrorMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_ErrorMessage.Size = new System.Drawing.Size(536, 64);
            this.textBox_ErrorMessage.TabIndex = 9;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Info,
            this.toolStripStatusLabel_Amount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 418);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(560, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_Info
            // 
            this.toolStripStatusLabel_Info.Name = "toolStripStatusLabel_Info";
            this.toolStripStatusLabel_Info.Size = new System.Drawing.Size(469, 17);
            this.toolStripStatusLabel_Info.Spring = true;
            this.toolStripStatusLabel_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_Amount
            // 
            this.toolStripStatusLabel_Amount.Name = "toolStripStatusLabel_Amount";
            this.toolStripStatusLabel_Amount.Size = new System.Drawing.Size(76, 17);
            this.toolStripStatusLabel_Amount.Text = "合計：0項目";
            // 
            // FtpSimpleClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 440);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.textBox_ErrorMessage);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.progressBar_Upload);
            this.Controls.Add(this.label_MainMessage);
            this.Controls.Add(this.label_MainMessageTitle);
            this.Controls.Add(this.listView_Files);
            this.Controls.Add(this.button_Refresh);
            this.Controls.Add(this.button_Up);
            this.Controls.Add(this.label_CurrentDirectory);
            this.Controls.Add(this.label_Location);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 360);
            this.Name = "FtpSimpleClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "サーバー側の一覧";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FtpSimpleClient_FormClosing);
            this.Load += new System.EventHandler(this.FtpSimpleClient_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Location;
        private System.Windows.Forms.Label label_CurrentDirectory;
        private System.Windows.Forms.Button button_Up;
        private System.Windows.Forms.Button button_Refresh;
        private System.Windows.Forms.ListView listView_Files;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_Size;
        private System.Windows.Forms.ColumnHeader columnHeader_Date;
        private System.Windows.Forms.ColumnHeader columnHeader_Permission;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label_MainMessageTitle;
        private System.Windows.Forms.Label label_MainMessage;
        private System.Windows.Forms.ProgressBar progressBar_Upload;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox textBox_ErrorMessage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Info;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Amount;
    }
}
