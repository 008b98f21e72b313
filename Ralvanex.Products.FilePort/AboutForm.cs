using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using Ralvanex.Products.FilePort;

namespace Ralvanex.Products.FilePort
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override CreateParams CreateParams
		{
			get
			{ 
				CreateParams cp = base.CreateParams;
				// ORs in one extended window style bit so that the styles set by the base class
				// are kept; it takes effect when the window handle is created.
				cp.ExStyle = cp.ExStyle | 0x00080000;
				return cp;
			}
		}

		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void linkLabel_Copyright_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://www.ralvanex.com");
			}
			catch
			{
			}
		}

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			Bitmap resBmp = GetVersionInfoImage();

			// GetVersionInfoImage returns null on any failure, so the form closes instead of
			// showing without its image.
			if (resBmp == null)
			{
				Close();
				return;
			}

			DrawVersionNumber(resBmp);
			DrawCopyright(resBmp);

			// Both text layers must already be drawn here, because the bitmap is passed on as it
			// stands.
			LayerdWindow lw = new LayerdWindow(this, resBmp);
			lw.SelectBitmap();
		}

		private void DrawVersionNumber(Bitmap bmp)
		{
			Graphics g = Graphics.FromImage(bmp);
			Font font = new Font("MS P Gothic", 12);
			Brush brush = new SolidBrush(Color.Black);
			g.SmoothingMode = SmoothingMode.AntiAlias;

			string ver = string.Format("Version {0}", Application.ProductVersion);
			SizeF size = g.MeasureString(ver, font);

			// Right-aligned with a 15 pixel margin at a fixed top of 47; for example, a 374-wide
			// bitmap with 100-wide text gives x = 259.
			g.DrawString(ver, font, brush, bmp.Width-size.Width-15, 47f);

			g.Dispose();
			font.Dispose();
			brush.Dispose();
		}

		private void DrawCopyright(Bitmap bmp)
		{
			Graphics g = Graphics.FromImage(bmp);
			Font font = new Font("MS P Gothic", 10);
			Brush brush = new SolidBrush(Color.MidnightBlue);
			g.SmoothingMode = SmoothingMode.AntiAlias;

			string copyright = string.Format("Copyright(C) 2006-{0} Ralvanex Corporation. All Rights Reserved.", DateTime.Now.Year);
			SizeF size = g.MeasureString(copyright, font);

			float spareWidth = bmp.Width - size.Width;
			// Centers the text and then shifts it 10 pixels right; for example, width 374 and text
			// width 300 give 37 + 10 = 47. Text wider than the bitmap starts at 10.
			float x = (spareWidth > 0) ? spareWidth/2 : 0;
			x += 10;

			float y = bmp.Height - size.Height - 16;

			g.DrawString(copyright, font, brush, x, y);

			g.Dispose();
			font.Dispose();
			brush.Dispose();
		}

		private Bitmap GetVersionInfoImage()
		{
			Assembly asm = Assembly.GetExecutingAssembly();

			Bitmap retBmp = null;

			Stream stream = null;
			try
			{
				stream = asm.GetManifestResourceStream("Ralvanex.Products.FilePort.Images.AboutImage.png");
				// The picture is copied, so the bitmap does not need the stream closed below.
				using (Bitmap streamBmp = new Bitmap(stream))
				{
					retBmp = new Bitmap(streamBmp);
				}
			}
			catch
			{
				retBmp = null;
			}
			finally
			{
				try { stream.Close(); }
				catch {}
			}

			return retBmp;
		}

		private void AboutForm_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The form has no border, so a click anywhere is the way to close it.
			Close();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.SuspendLayout();
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(374, 118);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "バージョン情報";
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AboutForm_MouseClick);
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
