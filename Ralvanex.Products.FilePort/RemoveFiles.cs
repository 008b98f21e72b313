/*
 * Collects full paths of files to delete, deletes them in one pass and records which deletions
 * failed. Add normalizes each path with Path.GetFullPath, and Remove matches against that
 * normalized form. RemoveAllFiles refills the shared failure list on every call, so
 * GetUnRemovedFiles reflects only the latest run.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// 削除するファイルの一覧
    /// </summary>
    public class RemoveFiles
    {
        private List<string> items = new List<string>();
        /// <summary>削除するファイルのパス</summary>
        public List<string> Items
        {
            get { return this.items; }
        }

        private List<string> unRemovedFiles = new List<string>();

        /// <summary>
        /// 削除するファイルを追加する
        /// </summary>
        public void Add(string path)
        {
            // Add does not check for duplicates, so the same file can be listed and deleted more
            // than once.
            this.items.Add(Path.GetFullPath(path));
        }

        /// <summary>
        /// 削除するファイルから除く
        /// </summary>
        public void Remove(string path)
        {
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, and RemoveAll drops every matching entry, including
            // duplicates.
            this.items.RemoveAll(delegate(string item) { return string.Compare(item, fullPath, true) == 0; });
        }

        /// <summary>
        /// 一覧のファイルをすべて削除する
        /// </summary>
        /// <returns>すべて削除できればtrue</returns>
        public bool RemoveAllFiles()
        {
            // Clearing first keeps failures from an earlier run out of the result.
            this.unRemovedFiles.Clear();
            foreach (string item in this.items)
            {
                try
                {
                    File.Delete(item);
                }
                catch
                {
                    // Any exception records the path and the loop continues with the rest.
                    this.unRemovedFiles.Add(item);
                }
            }
            return this.unRemovedFiles.Count == 0;
        }

        /// <summary>
        /// 削除できなかったファイルを取得する
        /// </summary>
        public List<string> GetUnRemovedFiles()
        {
            // This returns the internal list itself, so the next RemoveAllFiles call clears what
            // the caller holds.
            return this.unRemovedFiles;
        }
    }
}
