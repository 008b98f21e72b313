using System;
using System.Windows.Forms;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// テスト用フォーム
    /// </summary>
    public class TEST : Form
    {
    }
}
