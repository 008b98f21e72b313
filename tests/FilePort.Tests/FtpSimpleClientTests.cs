using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Ralvanex.Products.FilePort;
using Xunit;

namespace FilePort.Tests
{
    /// <summary>
    /// The server browser and the upload by drop onto it, opened from the main window
    /// the way ConfigForm opens it, against a pyftpdlib server, under Xvfb.
    /// </summary>
    [Collection("UI")]
    public class FtpSimpleClientTests : IClassFixture<FtpServer>, IDisposable
    {
        readonly FtpServer server;
        readonly string prefix = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string local;

        public FtpSimpleClientTests(FtpServer server)
        {
            this.server = server;
            local = Path.Combine(Path.GetTempPath(), "fsc_" + prefix);
            Directory.CreateDirectory(local);
        }

        public void Dispose()
        {
            Directory.Delete(local, true);
        }

        /// <summary>A server folder of this test holding "sub/c.txt" and "a.txt".</summary>
        string ServerFolder(string name)
        {
            string f = prefix + "/" + name;
            Directory.CreateDirectory(server.Local(f + "/sub"));
            File.WriteAllText(server.Local(f + "/sub/c.txt"), "c");
            File.WriteAllText(server.Local(f + "/a.txt"), "a");
            return f;
        }

        /// <summary>A config on the fixture, BaseURI without slashes as ConfigForm keeps it.</summary>
        AppConfig Config(string baseUri)
        {
            Directory.CreateDirectory(Path.Combine(local, "site"));
            var c = new AppConfig(Path.Combine(local, "site", "FilePort.config"));
            server.Configure(c.Server, baseUri);
            c.RetryCount = 1;
            c.RetryInterval = 100;
            return c;
        }

        /// <summary>MainForm.ShowFtpSimpleClient, then the browser it opened.</summary>
        static FtpSimpleClient Open(MainForm main, AppConfig config)
        {
            main.ShowFtpSimpleClient(config);
            return Application.OpenForms.OfType<FtpSimpleClient>().Last();
        }

        static ListView List(Form f) { return Ui.Field<ListView>(f, "listView_Files"); }

        static string[] Names(Form f) { return List(f).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        static string Shown(Form f) { return Ui.Field<Label>(f, "label_CurrentDirectory").Text; }

        /// <summary>Drops local paths on the listing and waits until the upload has finished.</summary>
        static void DropAndWait(Form f, params string[] paths)
        {
            var data = new DataObject(DataFormats.FileDrop, paths);
            Ui.Call(f, "listView_Files_DragDrop", List(f), new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.True(Ui.WaitFor(() => !Ui.Field<Button>(f, "button_Cancel").Enabled), "upload did not finish");
        }

        // Folders before files; a double-click enters a folder; 上へ goes back, not above BaseURI.
        [Fact]
        public void Browser_ListsEntersFolderAndGoesBackUp()
        {
            string dir = ServerFolder("browse");
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                var f = Open(main, Config(dir));
                Assert.Equal(new[] { "sub", "a.txt" }, Names(f));
                Assert.Equal("/" + dir, Shown(f));

                List(f).Items[0].Selected = true;
                Ui.Call(f, "listView_Files_MouseDoubleClick", List(f), new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal("/" + dir + "/sub", Shown(f));
                Assert.Equal(new[] { "c.txt" }, Names(f));

                Ui.Call(f, "button_Up_Click", null, EventArgs.Empty);
                Assert.Equal("/" + dir, Shown(f));
                Assert.Equal(new[] { "sub", "a.txt" }, Names(f));
                Assert.False(Ui.Field<Button>(f, "button_Up").Enabled);
                f.Close();
                main.Dispose();
            });
        }

        // A real drag (Mono's X11 drag loop) from the browser ConfigForm opened onto
        // ConfigForm's list: the pointer is moved there and the drop is let go through
        // QueryContinueDrag, which stands in for the mouse button.
        [Fact]
        public void DraggedEntries_AreAddedToConfigFormList()
        {
            string dir = ServerFolder("drag");
            Ui.Run(() =>
            {
                AppConfig saved = Config(dir);
                Assert.True(saved.WriteDataToXml(), saved.ErrorMessage);
                var main = new MainForm(false);
                var cf = new ConfigForm(saved.ConfigFilePath) { StartPosition = FormStartPosition.Manual, Location = new Point(640, 0) };
                cf.Show(main);
                Ui.Call(cf, "button_OpenFtpClient_Click", null, EventArgs.Empty);
                var f = Application.OpenForms.OfType<FtpSimpleClient>().Last();
                f.Location = new Point(0, 0);
                foreach (ListViewItem i in List(f).Items) i.Selected = true;
                Ui.WaitFor(() => false, 500); // let both windows map before pointing at them

                var target = Ui.Field<ListView>(cf, "listView_GetFiles");
                Point p = target.PointToScreen(new Point(target.Width / 2, target.Height / 2));
                Cursor.Position = p;
                bool dropped = false;
                int ticks = 0, overs = 0;
                target.DragOver += (s, e) => overs++;
                // Dropped once, when the list has answered a drag position over it: the second
                // DragOver comes only after the first answer reached the drag, however slow the
                // machine (Mono's XDND drops only onto a target that said it accepts).
                List(f).QueryContinueDrag += (s, e) =>
                {
                    e.Action = dropped ? DragAction.Cancel : overs >= 2 ? DragAction.Drop : DragAction.Continue;
                    dropped |= overs >= 2;
                };
                // Mono ticks timers inside the drag loop only when it runs under DoEvents (or
                // Application.Run, whose quit message would go to the process's first UI thread).
                bool done = false;
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) => Cursor.Position = new Point(p.X + ++ticks % 2, p.Y);
                    timer.Start();
                    f.BeginInvoke(new Action(() =>
                    {
                        Ui.Call(f, "listView_Files_ItemDrag", List(f), new ItemDragEventArgs(MouseButtons.Left, List(f).SelectedItems[0]));
                        done = true;
                    }));
                    Assert.True(Ui.WaitFor(() => done), "drag did not end");
                }
                // The drop reaches the list through X after the drag has ended.
                Ui.WaitFor(() => target.Items.Count >= 2, 5000);

                var added = Ui.Field<AppConfig>(cf, "config").Files.FileList.Select(i => i.Name + ":" + i.FileType);
                Assert.Equal(new[] { "sub:Directory", "a.txt:File" }, added);
                Assert.Equal(2, target.Items.Count);
                f.Close();
                cf.Close();
                main.Dispose();
            });
        }

        // A dropped folder is uploaded into the folder shown, subfolders created, with x.md5.
        [Fact]
        public void DroppedFolder_IsUploadedWithMd5()
        {
            string dir = ServerFolder("upload");
            string folder = Path.Combine(local, "new folder");
            Directory.CreateDirectory(Path.Combine(folder, "deep"));
            File.WriteAllText(Path.Combine(folder, "x.txt"), "upload me");
            File.WriteAllBytes(Path.Combine(folder, "deep", "y.bin"), Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray());
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                AppConfig config = Config(dir);
                config.EnableCheckMD5 = true;
                config.RetryCount = 0; // each x.md5 is still sent once
                var f = Open(main, config);
                DropAndWait(f, folder);
                Assert.Equal(new[] { "new folder", "sub", "a.txt" }, Names(f));
                Assert.Equal("", Ui.Field<TextBox>(f, "textBox_ErrorMessage").Text);
                f.Close();
                main.Dispose();
            });
            foreach (string file in new[] { "x.txt", "deep/y.bin" })
            {
                string uploaded = server.Local(dir + "/new folder/" + file);
                byte[] bytes = File.ReadAllBytes(Path.Combine(folder, file));
                Assert.Equal(bytes, File.ReadAllBytes(uploaded));
                string md5 = string.Concat(MD5.Create().ComputeHash(bytes).Select(b => b.ToString("x2")));
                Assert.Equal(md5, File.ReadAllText(uploaded + ".md5"));
            }
        }

        // Into a folder the user may not write: errors in the error box, the failed file
        // counted (TotalErrorFileCount) and told in a message box.
        [Fact]
        public void UploadIntoReadOnlyFolder_ReportsAndCountsError()
        {
            string folder = Path.Combine(local, "denied");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "z.txt"), "z");
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                using (var closer = new DialogCloser())
                {
                    var f = Open(main, Config(FtpServer.ReadOnlyFolder));
                    DropAndWait(f, folder);
                    Assert.True(Ui.WaitFor(() => closer.Seen.Count > 0), "no message to the user");
                    Assert.Contains("1件のファイルをアップロードできませんでした。", closer.Seen.Single());
                    Assert.Contains("\"readonly/denied\"ディレクトリを作成できません。", Ui.Field<TextBox>(f, "textBox_ErrorMessage").Text);
                    f.Close();
                }
                main.Dispose();
            });
            Assert.False(Directory.Exists(server.Local(FtpServer.ReadOnlyFolder + "/denied")));
        }
    }
}
