/*
 * Holds one entry of a download list: a server path below the base URI, its kind, and options for
 * where and how it is saved. Defaults are empty strings, the File kind, false flags, and -1 for
 * both size and parent index. GetDestinationPath resolves the local path from the entry's own
 * overrides or a caller default. The static helpers convert the kind to and from the Type
 * attribute string of the settings file.
 */
using System;
using System.IO;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// 取得対象ファイル・ディレクトリの情報
    /// </summary>
    public class FpDownloadFileInfo
    {
        /// <summary>
        /// ファイルの種類
        /// </summary>
        public enum FileTypes
        {
            /// <summary>ファイル</summary>
            File = 0,
            /// <summary>ディレクトリ</summary>
            Directory = 1,
            /// <summary>リンク</summary>
            Lisk = 2
        }

        /// <summary>
        /// Slash-separated; GetDestinationPath passes it with '/' to derive the default save name.
        /// </summary>
        private string name = string.Empty;
        /// <summary>BaseURIからのサーバー側のパス（/区切り）</summary>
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

        private string destinationDirectory = string.Empty;
        /// <summary>保存先フォルダ（空ならデフォルトの保存先）</summary>
        public string DestinationDirectory
        {
            get { return this.destinationDirectory; }
            set { this.destinationDirectory = value; }
        }

        private string destinationName = string.Empty;
        /// <summary>保存する名前（空ならサーバー側の名前）</summary>
        public string DestinationName
        {
            get { return this.destinationName; }
            set { this.destinationName = value; }
        }

        private bool recursive;
        /// <summary>サブディレクトリも取得するか</summary>
        public bool Recursive
        {
            get { return this.recursive; }
            set { this.recursive = value; }
        }

        private bool removeDestinationFile;
        /// <summary>サーバー側にないファイルを保存先から削除するか</summary>
        public bool RemoveDestinationFile
        {
            get { return this.removeDestinationFile; }
            set { this.removeDestinationFile = value; }
        }

        private bool createDirectory;
        /// <summary>保存先にディレクトリを作成するか</summary>
        public bool CreateDirectory
        {
            get { return this.createDirectory; }
            set { this.createDirectory = value; }
        }

        private string addExtensionName = string.Empty;
        /// <summary>保存するファイルに付加する拡張子（ドットなし）</summary>
        public string AddExtensionName
        {
            get { return this.addExtensionName; }
            set { this.addExtensionName = value; }
        }

        private bool addExtensionOnlyError;
        /// <summary>書き込みに失敗したときのみ拡張子を付加するか</summary>
        public bool AddExtensionOnlyError
        {
            get { return this.addExtensionOnlyError; }
            set { this.addExtensionOnlyError = value; }
        }

        /// <summary>
        /// -1 marks an unknown size, kept distinct from a real empty file of size 0.
        /// </summary>
        private long size = -1;
        /// <summary>ファイルサイズ（-1は未取得。ダウンロード時にサーバーに問い合わせる）</summary>
        public long Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// -1 means the entry has no parent in the download list.
        /// </summary>
        private int parentIndex = -1;
        /// <summary>ダウンロードリスト上の親ディレクトリのインデックス</summary>
        public int ParentIndex
        {
            get { return this.parentIndex; }
            set { this.parentIndex = value; }
        }

        private bool lastSameParentFile;
        /// <summary>同じ親ディレクトリの最後のファイルか</summary>
        public bool LastSameParentFile
        {
            get { return this.lastSameParentFile; }
            set { this.lastSameParentFile = value; }
        }

        private bool preDownloadProcessError;
        /// <summary>ダウンロード前の処理（ディレクトリのリスト取得）でエラーが発生したか</summary>
        public bool PreDownloadProcessError
        {
            get { return this.preDownloadProcessError; }
            set { this.preDownloadProcessError = value; }
        }

        /// <summary>
        /// 保存先のパスを取得する
        /// </summary>
        /// <param name="defaultDir">デフォルトの保存先フォルダ</param>
        /// <returns>ファイルなら保存するファイルのパス、ディレクトリならファイルを保存するフォルダ</returns>
        public string GetDestinationPath(string defaultDir)
        {
            // Null and empty overrides both fall back. Path.Combine throws on null, so a null
            // default with no override only survives the early directory return.
            string dir = string.IsNullOrEmpty(this.destinationDirectory) ? defaultDir : this.destinationDirectory;
            // Computed even when the early return below discards it.
            string destName = string.IsNullOrEmpty(this.destinationName) ? Utilities.GetNameFromSepalatedPath(this.name, '/') : this.destinationName;
            // Example with DestinationName "data" and default "C:\dl": a Directory with
            // CreateDirectory false gives "C:\dl", with true gives "C:\dl\data". A File or Lisk
            // entry also gives "C:\dl\data".
            if (this.fileType == FileTypes.Directory && !this.createDirectory)
            {
                return dir;
            }
            return Path.Combine(dir, destName);
        }

        /// <summary>
        /// 複製を作成する
        /// </summary>
        public FpDownloadFileInfo Copy()
        {
            // Every field is a string, enum, bool or number, so the shallow copy shares no mutable
            // state with the original.
            return (FpDownloadFileInfo)this.MemberwiseClone();
        }

        /// <summary>
        /// 設定ファイルのType属性からファイルの種類を取得する
        /// </summary>
        public static FileTypes GetFileTypeFromString(string type)
        {
            // Matching is exact and case-sensitive. Any other value, including null or "File",
            // maps to File, so an unknown attribute never throws.
            switch (type)
            {
                case "Directory":
                    return FileTypes.Directory;
                case "Lisk":
                    return FileTypes.Lisk;
                default:
                    return FileTypes.File;
            }
        }

        /// <summary>
        /// ファイルの種類から設定ファイルのType属性の文字列を取得する
        /// </summary>
        public static string GetStringFromFileType(FileTypes fileType)
        {
            // Enum names double as attribute strings, so this round-trips with
            // GetFileTypeFromString. An undefined numeric value gives its digits, which read back
            // as File.
            return fileType.ToString();
        }
    }
}
