using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralvanex.Products.FilePort.CreateMD5;
using Xunit;

namespace FilePort.Tests
{
    /// <summary>
    /// CreateMD5's MainForm shown under Xvfb and driven through its own handlers.
    /// </summary>
    [Collection("UI")]
    public class CreateMD5Tests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "md5test_" + Guid.NewGuid().ToString("N"));
        readonly string data, single, listPath;

        // Properties.Settings is internal to CreateMD5.
        static ApplicationSettingsBase Settings
        {
            get
            {
                return (ApplicationSettingsBase)typeof(MainForm).Assembly
                    .GetType("Ralvanex.Products.FilePort.Properties.Settings")
                    .GetProperty("Default").GetValue(null);
            }
        }

        public CreateMD5Tests()
        {
            // data/{a.txt, b c.bin, old.md5, sub/s.txt} and single.txt beside it.
            data = Path.Combine(dir, "data");
            Directory.CreateDirectory(Path.Combine(data, "sub"));
            File.WriteAllText(Path.Combine(data, "a.txt"), "hello");
            File.WriteAllBytes(Path.Combine(data, "b c.bin"), Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            File.WriteAllText(Path.Combine(data, "old.md5"), "0123");
            File.WriteAllText(Path.Combine(data, "sub", "s.txt"), "sub file");
            single = Path.Combine(dir, "single.txt");
            File.WriteAllText(single, "single");

            // Defaults, whatever earlier runs left in user.config; the last list is an empty file
            // here, so nothing is written to the home folder.
            listPath = Path.Combine(dir, "last.lst");
            File.WriteAllText(listPath, "");
            Settings.Reset();
            Settings["LastFileListPath"] = listPath;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Shows a MainForm (Load runs), runs body, then closes it (FormClosing runs).</summary>
        static void WithForm(Action<MainForm, DialogCloser> body)
        {
            Ui.Run(() =>
            {
                using (var closer = new DialogCloser())
                using (var form = new MainForm())
                {
                    form.Show();
                    Application.DoEvents();
                    body(form, closer);
                    form.Close();
                }
            });
        }

        static void Drop(MainForm form, params string[] paths)
        {
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Ui.Call(form, "listView_List_DragDrop", Ui.Field<ListView>(form, "listView_List"), e);
        }

        static string[] Items(MainForm form)
        {
            return Ui.Field<ListView>(form, "listView_List").Items.Cast<ListViewItem>().Select(i => i.ToolTipText).ToArray();
        }

        static CheckBox Check(MainForm form, string name)
        {
            return Ui.Field<CheckBox>(form, name);
        }

        /// <summary>Clicks Start, waits for the worker, returns the dialog it ended with.</summary>
        static string Start(MainForm form, DialogCloser closer, bool cancel = false)
        {
            int before = closer.Seen.Count;
            Ui.Call(form, "button_Start_Click", form, EventArgs.Empty);
            // Cancel before any message is pumped: the worker is then blocked on its first Invoke,
            // and Start stays off until it has ended.
            if (cancel)
            {
                Ui.Call(form, "button_Cancel_Click", form, EventArgs.Empty);
                Assert.False(Ui.Field<Button>(form, "button_Start").Enabled);
            }
            Assert.True(Ui.WaitFor(() => closer.Seen.Count > before && !Ui.Field<Thread>(form, "thread").IsAlive), "worker did not finish");
            return closer.Seen[before];
        }

        static string Md5(string path)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(File.ReadAllBytes(path)).Select(b => b.ToString("x2")));
        }

        string[] Md5Files()
        {
            return Directory.GetFiles(dir, "*.md5", SearchOption.AllDirectories)
                .Select(p => p.Substring(dir.Length + 1)).OrderBy(p => p).ToArray();
        }

        // List and options saved on exit come back at the next start, only with "save list".
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void NextStart_RestoresListOnlyWhenSaveListIsOn(bool saveList)
        {
            WithForm((form, closer) =>
            {
                Drop(form, data, single);
                Check(form, "checkBox_Recursive").Checked = false;
                Check(form, "checkBox_SaveList").Checked = saveList;
            });
            Settings.Reload(); // as a new process would: read user.config back

            WithForm((form, closer) =>
            {
                Assert.Equal(saveList ? new[] { data, single } : new string[0], Items(form));
                Assert.False(Check(form, "checkBox_Recursive").Checked);
                Assert.Equal(saveList, Check(form, "checkBox_SaveList").Checked);
                Assert.Empty(closer.Seen);
            });
        }

        // Drop adds files and folders but not .md5 files; Delete key, context menu and Clear remove.
        [Fact]
        public void DropAndRemove()
        {
            WithForm((form, closer) =>
            {
                var list = Ui.Field<ListView>(form, "listView_List");
                Drop(form, data, Path.Combine(data, "old.md5"), single, Path.Combine(data, "a.txt"));
                Assert.Equal(new[] { data, single, Path.Combine(data, "a.txt") }, Items(form));

                list.Items[0].Selected = true;
                Ui.Call(form, "listView_List_KeyDown", list, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { single, Path.Combine(data, "a.txt") }, Items(form));

                list.Items[1].Selected = true;
                Ui.Call(form, "ToolStripMenuItem_Remove_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { single }, Items(form));

                Ui.Call(form, "button_Clear_Click", form, EventArgs.Empty);
                Assert.Empty(Items(form));
            });
        }

        // x.md5 beside every listed file and every file of listed folders, subfolders only
        // when Recursive; .md5 files get none; a finish message.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Start_WritesMd5BesideEachFile(bool recursive)
        {
            WithForm((form, closer) =>
            {
                Check(form, "checkBox_Recursive").Checked = recursive;
                Drop(form, data, single);
                Assert.Contains("処理が完了しました。", Start(form, closer));
            });

            var expected = new[] { "data/a.txt.md5", "data/b c.bin.md5", "data/old.md5", "single.txt.md5" }.ToList();
            if (recursive) expected.Add("data/sub/s.txt.md5");
            Assert.Equal(expected.OrderBy(p => p), Md5Files());
            foreach (var md5File in expected.Where(p => p != "data/old.md5"))
            {
                var file = Path.Combine(dir, md5File.Substring(0, md5File.Length - 4));
                Assert.Equal(Md5(file), File.ReadAllText(file + ".md5"));
            }
        }

        // A file whose x.md5 cannot be written is listed in the error window; the others are done.
        [Fact]
        public void Start_ShowsErrorListForUnwritableFile()
        {
            string bad = Path.Combine(data, "a.txt");
            Directory.CreateDirectory(bad + ".md5"); // the x.md5 path is taken by a folder
            WithForm((form, closer) =>
            {
                Drop(form, data);
                string dialog = Start(form, closer);
                Assert.Contains("エラー一覧", dialog);
                Assert.Contains(bad, dialog);
                Assert.DoesNotContain(Path.Combine(data, "b c.bin"), dialog);
            });
            Assert.True(File.Exists(Path.Combine(data, "b c.bin.md5")));
        }

        // Cancel stops after the file in hand, inside a folder and in the list, and says so;
        // the next Start runs the whole list again.
        [Fact]
        public void Cancel_StopsAfterCurrentFile()
        {
            string folder = Path.Combine(dir, "two");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "1.txt"), "1");
            File.WriteAllText(Path.Combine(folder, "2.txt"), "2");
            WithForm((form, closer) =>
            {
                Drop(form, folder, single);
                Assert.Contains("処理がキャンセルされました。", Start(form, closer, cancel: true));
                Assert.Single(Directory.GetFiles(folder, "*.md5"));
                Assert.False(File.Exists(single + ".md5"));

                Assert.Contains("処理が完了しました。", Start(form, closer));
            });
            Assert.Equal(2, Directory.GetFiles(folder, "*.md5").Length);
            Assert.True(File.Exists(single + ".md5"));
        }

        // A list is saved as UTF-16, one path a line, and read back; a missing list is reported.
        [Fact]
        public void SaveAndOpenList()
        {
            string lst = Path.Combine(dir, "saved.lst");
            WithForm((form, closer) =>
            {
                Drop(form, data, single);
                Ui.Call(form, "SaveFileList", lst);
                byte[] bytes = File.ReadAllBytes(lst);
                Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
                Assert.Equal(new[] { data, single },
                    Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));

                Ui.Call(form, "button_Clear_Click", form, EventArgs.Empty);
                Ui.Call(form, "ReadFileList", lst);
                Assert.Equal(new[] { data, single }, Items(form));

                Ui.Call(form, "ReadFileList", lst + ".missing");
                Assert.Contains("ファイルリストを開けません", closer.Seen.Single());
            });
        }
    }
}
