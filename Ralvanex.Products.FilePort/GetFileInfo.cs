/*
 * Holds a list of download entries and offers name lookup, removal by name and copying, all
 * working on the one list that FileList exposes. Names are compared with ==, so matching is
 * ordinal and case-sensitive.
 */
using System;
using System.Collections.Generic;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// 取得対象ファイル・ディレクトリの一覧
    /// </summary>
    public class GetFileInfo
    {
        private List<FpDownloadFileInfo> fileList = new List<FpDownloadFileInfo>();
        /// <summary>取得対象ファイル・ディレクトリのリスト</summary>
        public List<FpDownloadFileInfo> FileList
        {
            get { return this.fileList; }
            set { this.fileList = value; }
        }

        /// <summary>
        /// 同じ名前が一覧に登録されているか
        /// </summary>
        /// <param name="name">ファイル名</param>
        public bool IsMatchFileName(string name)
        {
            // Passes -1, which no list index equals, so every entry is compared.
            return IsMatchFileName(name, -1);
        }

        /// <summary>
        /// 指定したインデックス以外に同じ名前が一覧に登録されているか
        /// </summary>
        /// <param name="name">ファイル名</param>
        /// <param name="exceptIndex">比較から除くインデックス</param>
        public bool IsMatchFileName(string name, int exceptIndex)
        {
            for (int i = 0; i < this.fileList.Count; i++)
            {
                // For names [a, b, a], exceptIndex 0 still finds index 2 and returns true; for [a,
                // b] it returns false.
                if (i != exceptIndex && this.fileList[i].Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定した名前を一覧から削除する
        /// </summary>
        /// <param name="name">ファイル名</param>
        public void DeleteFileName(string name)
        {
            // Removes every entry with that name, not just the first; an absent name leaves the
            // list unchanged.
            this.fileList.RemoveAll(delegate(FpDownloadFileInfo info) { return info.Name == name; });
        }

        /// <summary>
        /// 複製を作成する
        /// </summary>
        public GetFileInfo Copy()
        {
            GetFileInfo copy = new GetFileInfo();
            foreach (FpDownloadFileInfo info in this.fileList)
            {
                // Each entry goes through its own Copy, and the result gets a new list, so the two
                // objects never share a list instance.
                copy.FileList.Add(info.Copy());
            }
            return copy;
        }
    }
}
