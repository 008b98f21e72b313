/*
 * Appends timestamped lines to one file per day, named from the constructor path plus the date,
 * and prunes older daily files whenever a new day's file is created; all file work happens under
 * one lock, and any I/O error is swallowed.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// ログ出力
    /// </summary>
    /// <remarks>
    /// "Log\log.txt"を指定すると、日ごとに"Log\log_yyyyMMdd.txt"へ書き込み、
    /// 新しいものからログ保存数（ファイル数）分のファイルを残す。
    /// </remarks>
    public class Log
    {
        /// <summary>
        /// ログの種類
        /// </summary>
        public enum Types
        {
            /// <summary>通知</summary>
            N,
            /// <summary>情報</summary>
            I,
            /// <summary>警告</summary>
            W,
            /// <summary>エラー</summary>
            E
        }

        private string directory;
        private string fileName;
        private string extension;
        private int term;
        /// <summary>
        /// Serializes writing and pruning across threads that use this instance; separate Log
        /// objects on the same path do not share it.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">ログファイルのパス</param>
        /// <param name="term">ログ保存数（ファイル数）</param>
        public Log(string path, int term)
        {
            this.directory = Path.GetDirectoryName(path);
            this.fileName = Path.GetFileNameWithoutExtension(path);
            this.extension = Path.GetExtension(path);
            this.term = term;
        }

        /// <summary>
        /// ログを書き込む
        /// </summary>
        /// <param name="type">ログの種類</param>
        /// <param name="message">メッセージ</param>
        public void Write(Types type, string message)
        {
            DateTime now = DateTime.Now;
            string path = Path.Combine(this.directory, string.Format("{0}_{1:yyyyMMdd}{2}", this.fileName, now, this.extension));
            try
            {
                lock (this.lockObject)
                {
                    // Checked before writing, since the file exists afterwards; this makes pruning
                    // run at most once per new daily file.
                    bool newFile = !File.Exists(path);
                    Directory.CreateDirectory(this.directory);
                    using (StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8))
                    {
                        sw.WriteLine("{0:yyyy/MM/dd HH:mm:ss} [{1}] {2}", now, type, message);
                    }
                    if (newFile)
                    {
                        RemoveOldFiles();
                    }
                }
            }
            catch
            {
                //ログが書けなくても処理は続行する
            }
        }

        /// <summary>
        /// ログ保存数を超えた古いログファイルを削除する
        /// </summary>
        private void RemoveOldFiles()
        {
            string[] files = Directory.GetFiles(this.directory, this.fileName + "_*" + this.extension);
            // The date part is yyyyMMdd after a common prefix, so sorting by name puts the oldest
            // files first.
            Array.Sort(files);
            // With term 7 and 9 files, indices 0 and 1 are deleted, leaving the newest 7; a term
            // of 0 or less deletes every matching file.
            for (int i = 0; i < files.Length - this.term; i++)
            {
                File.Delete(files[i]);
            }
        }
    }
}
