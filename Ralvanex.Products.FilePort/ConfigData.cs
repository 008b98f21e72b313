using System;
using System.IO;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// 設定データの基本クラス
    /// </summary>
    public abstract class ConfigData
    {
        /// <summary>
        /// 既定値を設定する
        /// </summary>
        public abstract void SetDefaultValue();

        /// <summary>
        /// ファイルパスからディレクトリ部分を取得する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public static string GetDirectoryFromFilePath(string filePath)
        {
            return Path.GetDirectoryName(filePath);
        }
    }
}
