/*
 * Shared helpers for MD5 checks, drag-and-drop outlines and separator-based path handling.
 * GetMD5FromFile hashes a file into lowercase hex. CheckFileMD5 compares that hash, ignoring case,
 * with the trimmed text of a .md5 file. DrawDnDRectangle draws a temporary outline straight onto a
 * control's surface. The path helpers split on a given separator and ignore trailing separators.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// FilePortとCreateMD5で共通に使用するユーティリティ
    /// </summary>
    static class Utilities
    {
        #region MD5
        /// <summary>
        /// ファイルのMD5値を16進文字列（小文字）で取得する
        /// </summary>
        /// <param name="path">対象ファイル</param>
        /// <returns>MD5値。x.md5ファイルにはこの文字列だけが書き込まれる</returns>
        public static string GetMD5FromFile(string path)
        {
            // FileShare.Read lets other readers open the file during hashing. FileMode.Open throws
            // if the file does not exist.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (MD5 md5 = MD5.Create())
            {
                // ComputeHash reads the stream to its end and returns 16 bytes.
                byte[] hash = md5.ComputeHash(fs);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // "x2" gives two lowercase digits per byte. For example, byte 10 becomes "0a",
                    // and the whole hash becomes 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// ファイルのMD5値が指定されたMD5値と一致するかチェックする
        /// </summary>
        /// <param name="path">対象ファイル</param>
        /// <param name="md5">比較するMD5値（.md5ファイルの内容）</param>
        /// <returns>一致すればtrue。ファイルがなければfalse</returns>
        public static bool CheckFileMD5(string path, string md5)
        {
            // This check stops the missing-file exception from GetMD5FromFile. Other I/O errors
            // still reach the caller.
            if (!File.Exists(path))
            {
                return false;
            }
            // Trim removes the newline or spaces around the .md5 file content, and ignoring case
            // lets uppercase hex match.
            return string.Compare(GetMD5FromFile(path), md5.Trim(), true) == 0;
        }
        #endregion

        #region ドラッグ＆ドロップ
        /// <summary>
        /// ドロップ先のコントロールの周りに枠線を描く。枠線は呼び出し元がRefreshで消去する
        /// </summary>
        /// <param name="target">ドロップ先のコントロール</param>
        /// <param name="surface">枠線を描くコントロール</param>
        /// <param name="draw">falseなら描かずに消去する</param>
        public static void DrawDnDRectangle(Control target, Control surface, bool draw)
        {
            if (!draw)
            {
                // Refresh repaints the surface, which erases an outline drawn earlier.
                surface.Refresh();
                return;
            }
            // The target's client area is mapped to screen coordinates and then into the surface's
            // coordinates. This lets the target be any control placed over the surface.
            Rectangle rect = surface.RectangleToClient(target.RectangleToScreen(target.ClientRectangle));
            // Growing the rectangle by 2 on each side puts the 2-pixel pen just outside the
            // target.
            rect.Inflate(2, 2);
            // Drawing through CreateGraphics is not kept, so the next repaint of the surface
            // removes it.
            using (Graphics g = surface.CreateGraphics())
            using (Pen pen = new Pen(SystemColors.Highlight, 2))
            {
                g.DrawRectangle(pen, rect);
            }
        }
        #endregion

        #region パス操作
        /// <summary>
        /// スラッシュ区切りのパスの各部分をURIで使用できるようにエンコードする
        /// </summary>
        /// <param name="path">"dir/file name.txt"など</param>
        /// <returns>"dir/file%20name.txt"など。区切りのスラッシュはそのまま</returns>
        public static string GetUriEncordingPath(string path)
        {
            // A leading slash gives an empty first part, and that part stays empty. For example,
            // "/a b" becomes "/a%20b".
            string[] names = path.Split('/');
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Uri.EscapeDataString(names[i]);
            }
            return string.Join("/", names);
        }

        /// <summary>
        /// 区切り文字で区切られたパスから親ディレクトリ部分を取得する
        /// </summary>
        /// <returns>"a/b/c"なら"a/b"。区切りがなければ空文字</returns>
        public static string GetDirectoryFromPath(string path, char separator)
        {
            // Trailing separators are trimmed first. For example, "a/b/" becomes "a/b", the last
            // '/' is at index 1, and the result is "a".
            string trimmedPath = path.TrimEnd(separator);
            int index = trimmedPath.LastIndexOf(separator);
            return index < 0 ? string.Empty : trimmedPath.Substring(0, index);
        }

        /// <summary>
        /// 区切り文字で区切られたパスから最後の名前を取得する
        /// </summary>
        /// <returns>"a/b/c"なら"c"</returns>
        public static string GetNameFromSepalatedPath(string path, char separator)
        {
            string trimmedPath = path.TrimEnd(separator);
            // When there is no separator, LastIndexOf returns -1, so the substring starts at 0 and
            // the whole trimmed string is returned.
            return trimmedPath.Substring(trimmedPath.LastIndexOf(separator) + 1);
        }
        #endregion
    }
}
