/*
 * Dialog that lists, one per line, the files whose MD5 file could not be created; its only button
 * returns OK and answers both Enter and Escape.
 */
using System;
using System.Windows.Forms;

namespace Ralvanex.Products.FilePort.CreateMD5
{
    /// <summary>
    /// MD5ファイルを生成できなかったファイルの一覧を表示する
    /// </summary>
    public class ErrorListForm : Form
    {
        private System.Windows.Forms.Label label_Message;
        private System.Windows.Forms.TextBox textBox_ErrorList;
        private System.Windows.Forms.Button button_Close;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="errorList">改行で区切られたエラーのファイルパス</param>
        public ErrorListForm(string errorList)
        {
            InitializeComponent();
            // Shown as given, read-only and without wrapping.
            this.textBox_ErrorList.Text = errorList;
        }

        private void InitializeComponent()
        {
            this.label_Message = new System.Windows.Forms.Label();
            this.textBox_ErrorList = new System.Windows.Forms.TextBox();
            this.button_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.AutoSize = true;
            this.label_Message.Location = new System.Drawing.Point(12, 9);
            this.label_Message.Name = "label_Message";
            this.label_Message.Text = "以下のファイルのMD5ファイルを生成できませんでした。";
            // 
            // textBox_ErrorList
            // 
            this.textBox_ErrorList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ErrorList.Location = new System.Drawing.Point(12, 28);
            this.textBox_ErrorList.Multiline = true;
            this.textBox_ErrorList.Name = "textBox_ErrorList";
            this.textBox_ErrorList.ReadOnly = true;
            this.textBox_ErrorList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_ErrorList.Size = new System.Drawing.Size(400, 180);
            this.textBox_ErrorList.WordWrap = false;
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Close.Location = new System.Drawing.Point(337, 216);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.Text = "閉じる";
            // 
            // ErrorListForm
            // 
            this.AcceptButton = this.button_Close;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(424, 251);
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.textBox_ErrorList);
            this.Controls.Add(this.button_Close);
            this.MinimizeBox = false;
            this.Name = "ErrorListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreateMD5 - エラー一覧";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
