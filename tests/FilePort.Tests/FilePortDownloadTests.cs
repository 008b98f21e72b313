using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Ralvanex.Products.FilePort;
using Xunit;

namespace FilePort.Tests
{
    /// <summary>
    /// FilePort's default site. The csproj runs the tests with HOME (Mono's Documents folder) in
    /// obj/testhome, so this is never the user's own site.
    /// </summary>
    static class DefaultSite
    {
        /// <summary>The site folder, checked to lie under the test HOME before anything touches it.</summary>
        public static string Folder
        {
            get
            {
                string folder = AppConfig.GetDefaultSiteDirectory();
                Assert.Contains("testhome", folder);
                return folder;
            }
        }

        /// <summary>Writes the site's FilePort.config as the program does: defaults, then set.</summary>
        public static AppConfig Write(Action<AppConfig> set)
        {
            Clear();
            var c = new AppConfig();
            set(c);
            Assert.True(c.WriteDataToXml());
            Assert.Equal("", c.ErrorMessage);
            return c;
        }

        public static void Clear()
        {
            File.Delete(Path.Combine(Folder, AppConfig.DefaultConfigFileName));
        }
    }

    /// <summary>
    /// Downloads as the user runs them: the default site's FilePort.config on the
    /// pyftpdlib fixture, a MainForm on it and its Start button, then the local files, the rows of
    /// the main window's list and the log; and the connection test of its ConfigForm.
    /// </summary>
    [Collection("UI")]
    public class FilePortDownloadTests : IClassFixture<FtpServer>, IDisposable
    {
        readonly FtpServer server;
        readonly string baseUri = "d" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string local;

        public FilePortDownloadTests(FtpServer server)
        {
            this.server = server;
            local = Path.Combine(Path.GetTempPath(), "fpd_" + baseUri);
            Directory.CreateDirectory(Path.Combine(local, "dest"));
        }

        public void Dispose()
        {
            DefaultSite.Clear();
            Directory.Delete(local, true);
        }

        string Dest(string name) { return Path.Combine(local, "dest", name); }

        void Put(string path, string text) { Put(path, Encoding.UTF8.GetBytes(text)); }

        void Put(string path, byte[] data)
        {
            string p = server.Local(baseUri + "/" + path);
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            File.WriteAllBytes(p, data);
        }

        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
        }

        static FpDownloadFileInfo Entry(string name, bool folder = false)
        {
            return new FpDownloadFileInfo { Name = name, FileType = folder ? FpDownloadFileInfo.FileTypes.Directory : FpDownloadFileInfo.FileTypes.File };
        }

        /// <summary>Writes the site's config on the fixture (RetryCount 2 every 100 ms).</summary>
        AppConfig Site(Action<AppConfig> set, params FpDownloadFileInfo[] files)
        {
            return DefaultSite.Write(c =>
            {
                server.Configure(c.Server, baseUri);
                c.DefaultDestDir = Path.Combine(local, "dest");
                c.LogDir = Path.Combine(local, "log");
                c.RetryCount = 2;
                c.RetryInterval = 100;
                c.Files.FileList.AddRange(files);
                if (set != null) set(c);
            });
        }

        /// <summary>
        /// Opens the main window on the site, clicks Start, waits until the manager stops and
        /// returns the list's rows: name -> {size, status}. No temp file of the run is left,
        /// whether a file was saved, skipped, failed or retried.
        /// </summary>
        Dictionary<string, string[]> Start(Action<AppConfig> set, params FpDownloadFileInfo[] files)
        {
            Site(set, files);
            string[] temps = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");
            var rows = new Dictionary<string, string[]>();
            Ui.Run(() =>
            {
                using (var main = new MainForm(false))
                {
                    main.Show();
                    Ui.Call(main, "button_Start_Click", null, EventArgs.Empty);
                    Assert.True(Ui.WaitFor(() => main.managerStatus == MainForm.ManagerRunStatus.Stopped, 8000), "the download did not end " + main.managerStatus + Ui.Field<TextBox>(main, "textBox_Message").Text);
                    Assert.Contains("---- ダウンロード処理が終了しました。----", Ui.Field<TextBox>(main, "textBox_Message").Text);
                    foreach (ListViewItem i in Ui.Field<ListView>(main, "listView_Files").Items)
                        rows.Add(i.Text, new[] { i.SubItems[1].Text, i.SubItems[2].Text });
                    main.Close();
                }
            });
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Except(temps));
            return rows;
        }

        string Log()
        {
            return File.ReadAllText(Path.Combine(local, "log", "log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"));
        }

        static void AssertStatus(Dictionary<string, string[]> rows, string status, params string[] names)
        {
            foreach (string n in names)
                Assert.True(rows.ContainsKey(n) && rows[n][1] == status, n + ": " + (rows.ContainsKey(n) ? rows[n][1] : "no row"));
        }

        // 接続テスト on ConfigForm's 接続 tab, opened from the main window, reports success with
        // the site's login and the server's refusal (530) with a wrong password.
        [Fact]
        public void ConnectionTest_ReportsSuccessAndRefusal()
        {
            Directory.CreateDirectory(server.Local(baseUri));
            Site(null);
            Ui.Run(() =>
            {
                using (var main = new MainForm(false))
                using (var closer = new DialogCloser())
                {
                    main.Show();
                    var cf = FilePortConfigTests.OpenConfig(main);
                    var test = Ui.Field<Button>(cf, "button_ConnectTest");
                    Ui.Call(cf, "button_ConnectTest_Click", test, EventArgs.Empty);
                    Ui.Field<TextBox>(cf, "textBox_ServerPassword").Text = "wrong";
                    Ui.Call(cf, "button_ConnectTest_Click", test, EventArgs.Empty);
                    Assert.Contains("接続に成功しました。", closer.Seen[0]);
                    Assert.Contains("接続に失敗しました。", closer.Seen[1]);
                    Assert.Contains("530", closer.Seen[1]);
                    cf.Close();
                    main.Close();
                }
            });
        }

        // A missing file (retried RetryCount times) and a folder the server lacks give error
        // rows and the run goes on; a file (its extension added only on a write failure, so not
        // here); a folder with a subfolder (Recursive, CreateDirectory) into its own destination
        // under a new name, its files with the added extension.
        [Fact]
        public void Start_DownloadsFilesAndFolders_GoesOnAfterErrors()
        {
            Put("one.txt", "one");
            Put("dir/a.dat", "a");
            Put("dir/sub/b.dat", "b");
            var one = Entry("one.txt");
            one.AddExtensionName = "err";
            one.AddExtensionOnlyError = true;
            var dir = Entry("dir", true);
            dir.Recursive = dir.CreateDirectory = true;
            dir.DestinationDirectory = Path.Combine(local, "other");
            dir.DestinationName = "renamed";
            dir.AddExtensionName = "bak";

            var rows = Start(null, Entry("missing.txt"), Entry("nodir", true), one, dir);

            AssertStatus(rows, Download.Status.Error, "missing.txt", "nodir");
            AssertStatus(rows, Download.Status.Completed, "one.txt", "dir", "dir/a.dat", "dir/sub", "dir/sub/b.dat");
            Assert.Equal("3", rows["one.txt"][0]);
            Assert.Equal(new[] { Dest("one.txt") }, Directory.GetFiles(Dest("")));
            Assert.Equal("one", File.ReadAllText(Dest("one.txt")));
            string renamed = Path.Combine(local, "other", "renamed");
            Assert.Equal("a", File.ReadAllText(Path.Combine(renamed, "a.dat.bak")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(renamed, "sub", "b.dat.bak")));
            string log = Log();
            // the first try and RetryCount retries
            Assert.Equal(3, log.Split('\n').Count(l => l.Contains("\"missing.txt\"のダウンロード中にエラーが発生しました")));
            Assert.Contains("\"nodir\"ディレクトリのリストを取得できません", log);
            Assert.Contains("\"dir/sub/b.dat\"のダウンロードが完了しました", log);
        }

        // Files in a folder's destination that the server does not have are removed after
        // the run, the others stay (updated); with IncludeMD5File the folder's .md5 files come too.
        [Fact]
        public void FolderWithRemove_RemovesLocalFilesNotOnServer_IncludesMd5Files()
        {
            Put("rm/keep.txt", "new");
            Put("rm/keep.txt.md5", Md5("new"));
            File.WriteAllText(Dest("keep.txt"), "old");
            File.WriteAllText(Dest("gone.txt"), "old");
            var dir = Entry("rm", true);
            dir.RemoveDestinationFile = true;

            var rows = Start(c => c.IncludeMD5File = true, dir);

            AssertStatus(rows, Download.Status.Completed, "rm", "rm/keep.txt", "rm/keep.txt.md5");
            Assert.False(File.Exists(Dest("gone.txt")));
            Assert.Equal("new", File.ReadAllText(Dest("keep.txt")));
            Assert.Equal(Md5("new"), File.ReadAllText(Dest("keep.txt.md5")));
        }

        // Removing what the server lacks must spare a file just downloaded with an added
        // extension, and must not empty the destination when the folder's listing fails.
        [Theory]
        [InlineData("bak", "k.txt.bak")]
        [InlineData(null, "k.txt")]
        public void FolderWithRemove_KeepsFilesItCannotJudge(string extension, string kept)
        {
            Put("rx/k.txt", "k");
            if (extension == null) File.WriteAllText(Dest("k.txt"), "k");
            var dir = Entry(extension == null ? "missing" : "rx", true);
            dir.RemoveDestinationFile = true;
            dir.AddExtensionName = extension ?? "";
            Start(null, dir);
            Assert.True(File.Exists(Dest(kept)), kept + " was removed");
        }

        // A listed extension is re-encoded shift_jis -> utf-8 without CR/LF, another is copied
        // byte for byte; a file that cannot be written gets its added extension when that is
        // set for write failures only.
        [Fact]
        public void TextConversion_ReencodesListedExtensionOnly()
        {
            byte[] sjis = Encoding.GetEncoding("shift_jis").GetBytes("日本語\r\nテキスト\r\n");
            Put("conv/a.txt", sjis);
            Put("conv/b.dat", sjis);
            Put("conv/c.txt", sjis);
            var c = Entry("conv/c.txt");
            c.AddExtensionName = "err";
            c.AddExtensionOnlyError = true;
            Directory.CreateDirectory(Dest("c.txt")); // a folder in the way: writing c.txt fails

            var rows = Start(s =>
            {
                s.ConvertTextEncoding = s.RemoveCrLfCode = true;
                s.ConvertFileExtention = "txt";
                s.SrcCharCode = "shift_jis";
                s.DestCharCode = "utf-8";
            }, Entry("conv/a.txt"), Entry("conv/b.dat"), c);

            AssertStatus(rows, Download.Status.Completed, "conv/a.txt", "conv/b.dat", "conv/c.txt");
            Assert.Equal("日本語テキスト", File.ReadAllText(Dest("a.txt"), Encoding.UTF8));
            Assert.Equal(sjis, File.ReadAllBytes(Dest("b.dat")));
            Assert.Equal("日本語テキスト", File.ReadAllText(Dest("c.txt.err"), Encoding.UTF8));
        }

        // A destination folder that cannot be made stops the manager, with the reason shown.
        [Fact]
        public void Start_DestinationCannotBeMade_ShowsReasonAndStops()
        {
            File.WriteAllText(Dest("plain"), "");
            Site(c => c.DefaultDestDir = Path.Combine(Dest("plain"), "sub"), Entry("one.txt"));
            Ui.Run(() =>
            {
                using (var main = new MainForm(false))
                {
                    main.Show();
                    Ui.Call(main, "button_Start_Click", null, EventArgs.Empty);
                    Assert.Equal(MainForm.ManagerRunStatus.Stopped, main.managerStatus);
                    Assert.True(Ui.Field<Button>(main, "button_Start").Enabled);
                    Assert.Contains("フォルダの作成にも失敗しました", Ui.Field<TextBox>(main, "textBox_Message").Text);
                    main.Close();
                }
            });
        }

        // With EnableCheckMD5 a file matching its name.md5 is saved, a mismatch is not (error);
        // with PreCheckServerMD5 a local file that already matches is skipped untouched; a folder's
        // .md5 files are left out without IncludeMD5File.
        [Fact]
        public void Md5Check_SavesMatch_RefusesMismatch_SkipsMatchingLocalFile()
        {
            Put("good.txt", "good");
            Put("good.txt.md5", Md5("good"));
            Put("bad.txt", "bad");
            Put("bad.txt.md5", Md5("other"));
            Put("same.txt", "same");
            Put("same.txt.md5", Md5("same"));
            Put("m/x.txt", "x");
            Put("m/x.txt.md5", Md5("x"));
            File.WriteAllText(Dest("same.txt"), "same");
            var old = new DateTime(2001, 2, 3, 4, 5, 6);
            File.SetLastWriteTime(Dest("same.txt"), old);

            var rows = Start(c => c.EnableCheckMD5 = c.PreCheckServerMD5 = true,
                Entry("good.txt"), Entry("bad.txt"), Entry("same.txt"), Entry("m", true));

            AssertStatus(rows, Download.Status.Completed, "good.txt", "m/x.txt");
            AssertStatus(rows, Download.Status.Error, "bad.txt");
            AssertStatus(rows, Download.Status.Canceled, "same.txt");
            Assert.False(rows.ContainsKey("m/x.txt.md5"));
            Assert.Equal(new[] { "good.txt", "same.txt", "x.txt" }, Directory.GetFiles(Dest("")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(old, File.GetLastWriteTime(Dest("same.txt")));
            Assert.Contains("\"bad.txt\" ダウンロード後のMD5検証に失敗しました", Log());
        }

        // With CheckFtpStrAndEnd a file is saved when its folder's FtpStr and FtpEnd agree, and
        // not when they differ (the check after the download fails).
        [Fact]
        public void FtpStrEndCheck_SavesOnlyWhenMarkersMatch()
        {
            Put("ok/f.txt", "ok");
            Put("ok/FtpStr", "7");
            Put("ok/FtpEnd", "7");
            Put("ng/f.txt", "ng");
            Put("ng/FtpStr", "7");
            Put("ng/FtpEnd", "8");
            var ng = Entry("ng/f.txt");
            ng.DestinationName = "g.txt";

            var rows = Start(c => c.CheckFtpStrAndEnd = true, Entry("ok/f.txt"), ng);

            AssertStatus(rows, Download.Status.Completed, "ok/f.txt");
            AssertStatus(rows, Download.Status.Error, "ng/f.txt");
            Assert.Equal("ok", File.ReadAllText(Dest("f.txt")));
            Assert.False(File.Exists(Dest("g.txt")));
            Assert.Contains("ダウンロード後チェック: NG", Log());
        }

        // With AutoDownload and DoProcessSoon the program downloads as soon as its window runs,
        // and with ExitWhenDownloaded it then exits, removing its lock file.
        [Fact]
        public void AutoDownload_DownloadsAtOnceAndExits()
        {
            Put("auto.txt", "auto");
            AppConfig c = Site(s =>
            {
                s.AutoDownload = s.DoProcessSoon = s.ExitWhenDownloaded = true;
                s.Server.Interval = 600000;
            }, Entry("auto.txt"));
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                bool closed = false;
                main.FormClosed += delegate { closed = true; };
                main.Show();
                Assert.True(Ui.WaitFor(() => closed), "the program did not exit");
                Assert.True(main.IsDisposed);
            });
            Assert.Equal("auto", File.ReadAllText(Dest("auto.txt")));
            Assert.False(File.Exists(c.GetCurrntLockFilePath()));
        }

        // Started hidden (ShowWindowWhenStartup off) through Application.Run, as Program.Main
        // runs it, the program still downloads at once and exits by itself.
        [Fact]
        public void StartHidden_AutoDownload_DownloadsAndExitsFromMessageLoop()
        {
            Put("hidden.txt", "hidden");
            AppConfig c = Site(s =>
            {
                s.AutoDownload = s.DoProcessSoon = s.ExitWhenDownloaded = true;
                s.ShowWindowWhenStartup = false;
                s.Server.Interval = 600000;
            }, Entry("hidden.txt"));
            Ui.Run(() => Application.Run(new MainForm(false)), 20000);
            Assert.Equal("hidden", File.ReadAllText(Dest("hidden.txt")));
            Assert.False(File.Exists(c.GetCurrntLockFilePath()));
        }
    }
}
