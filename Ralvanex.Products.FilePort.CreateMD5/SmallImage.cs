namespace Ralvanex.Products.FilePort.CreateMD5
{
    /// <summary>
    /// リストビューのイメージリストのインデックス
    /// </summary>
    enum SmallImage
    {
        /// <summary>ファイル</summary>
        File = 0,
        /// <summary>フォルダ</summary>
        Folder = 1
    }
}
