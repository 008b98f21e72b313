/*
 * Shows a bitmap as the background of a form sized to fit it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralvanex.Products.FilePort
{
    /// <summary>
    /// フォームに画像を表示する
    /// </summary>
    public class LayerdWindow
    {
        private Form form;
        private Bitmap bitmap;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form">表示するフォーム</param>
        /// <param name="bitmap">表示する画像</param>
        public LayerdWindow(Form form, Bitmap bitmap)
        {
            this.form = form;
            this.bitmap = bitmap;
        }

        /// <summary>
        /// 画像の大きさにしたフォームに画像を表示する
        /// </summary>
        public void SelectBitmap()
        {
            // The client area is set to the bitmap size first so the background image fills it
            // exactly once; the bitmap is only referenced here, never disposed.
            this.form.ClientSize = this.bitmap.Size;
            this.form.BackgroundImage = this.bitmap;
        }
    }
}
