/*
 * Holds one parsed directory-listing entry as plain settable values. FtpCommand fills in name,
 * type, size, date and time from each listing line, and for Unix lines also permissions, owner,
 * group and link count. Strings start empty and FileType starts as File, so any value a listing
 * does not supply keeps its default.
 */
namespace Ralvanex.Utilities.Ftp
{
    /// <summary>
    /// Ftpファイル/ディレクトリ情報
    /// </summary>
    public class FtpFileInfo
    {
        /// <summary>
        /// ファイルの種類の定義
        /// </summary>
        public enum FileTypes
        {
            /// <summary>
            /// ファイル
            /// </summary>
            File = 0,
            /// <summary>
            /// ディレクトリ
            /// </summary>
            Directory = 1,
            /// <summary>
            /// リンクファイル
            /// </summary>
            Link = 2,
            /// <summary>
            /// 種類不明
            /// </summary>
            Unknown = 3
        }

        string name = string.Empty;
        /// <summary>
        /// Nine characters, such as rwxr-xr-x for Unix lines, or all dashes for MS-DOS lines.
        /// </summary>
        string permission = string.Empty;
        string group = string.Empty;
        string user = string.Empty;
        /// <summary>
        /// yyyy/MM/dd text, or empty when the listing date could not be parsed.
        /// </summary>
        string date = string.Empty;
        /// <summary>
        /// HH:MM from Unix lines only for entries listed without a year, or the MS-DOS time column
        /// exactly as listed.
        /// </summary>
        string time = string.Empty;
        /// <summary>
        /// 0 for MS-DOS directories and whenever the size column is not a number.
        /// </summary>
        long size;
        FileTypes fileType;
        /// <summary>
        /// Link count from the second column of a Unix line; stays 0 for MS-DOS lines.
        /// </summary>
        int directoryCount;
        FtpFileInfo directoryList;

        /// <summary>
        /// ファイル名を取得/設定
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 権限を取得/設定
        /// </summary>
        public string Permission
        {
            get { return permission; }
            set { permission = value; }
        }

        /// <summary>
        /// グループを取得/設定
        /// </summary>
        public string Group
        {
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// ユーザーを取得/設定
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// 日付を取得/設定
        /// </summary>
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// 時刻を取得/設定
        /// </summary>
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// サイズを取得/設定
        /// </summary>
        public long Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// ファイルの種類を取得/設定
        /// </summary>
        public FileTypes FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        /// <summary>
        /// ディレクトリの数を取得/設定
        /// </summary>
        public int DirectoryCount
        {
            get { return directoryCount; }
            set { directoryCount = value; }
        }

        /// <summary>
        /// ディレクトリかファイルのリストを取得/設定
        /// </summary>
        public FtpFileInfo DirectoryList
        {
            get { return directoryList; }
            set { directoryList = value; }
        }

        /// <summary>
        /// クラスの新しいインスタンスを初期化します
        /// </summary>
        public FtpFileInfo()
        {
            // Every new entry counts as a file until the parser sets its type.
            fileType = FileTypes.File;
        }
    }
}
