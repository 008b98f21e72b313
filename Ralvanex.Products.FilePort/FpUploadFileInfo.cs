/*
 * Describes one local file or folder queued for upload: its local path, kind, byte size and
 * slash-separated destination below the upload folder. GetDestinationPath joins that destination
 * onto a base folder.
 */
using System;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// アップロードするファイル・ディレクトリの情報
    /// </summary>
    public class FpUploadFileInfo
    {
        /// <summary>
        /// ファイルの種類
        /// </summary>
        public enum FileTypes
        {
            /// <summary>ファイル</summary>
            File = 0,
            /// <summary>ディレクトリ</summary>
            Directory = 1
        }

        private string name = string.Empty;
        /// <summary>ローカルのパス</summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private FileTypes fileType = FileTypes.File;
        /// <summary>ファイルの種類</summary>
        public FileTypes FileType
        {
            get { return this.fileType; }
            set { this.fileType = value; }
        }

        /// <summary>
        /// Defaults to 0, unlike the -1 used for unknown download sizes.
        /// </summary>
        private long size;
        /// <summary>ファイルサイズ</summary>
        public long Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        private string destinationName = string.Empty;
        /// <summary>アップロード先のフォルダからのパス（/区切り）</summary>
        public string DestinationName
        {
            get { return this.destinationName; }
            set { this.destinationName = value; }
        }

        /// <summary>
        /// サーバー側のアップロード先のパスを取得する
        /// </summary>
        /// <param name="uploadBaseDirectory">アップロード先のフォルダ</param>
        /// <returns>/区切りのサーバー側のパス</returns>
        public string GetDestinationPath(string uploadBaseDirectory)
        {
            // Slashes on both ends of the base are dropped, so "/pub/" and "pub" both give
            // "pub/a.txt" for destination "a.txt". An empty or all-slash base yields the
            // destination alone, and a null base throws.
            string baseDir = uploadBaseDirectory.Trim('/');
            return baseDir == string.Empty ? this.destinationName : baseDir + "/" + this.destinationName;
        }
    }
}
