/*
 * Tests FilePort's startup, site locking, settings window, window options, About box and log
 * against the default site of the test HOME. Each test either prepares that site through
 * DefaultSite first or clears it, then builds a MainForm inside Ui.Run. It reaches private
 * controls and handlers by name through the Ui helpers. DialogCloser records the dialogs that
 * appear and, through its OnDialog callback, can answer them. Lock files are named from a process
 * id, so the tests can tell this process's lock from a foreign or stale one. A per-test temporary
 * folder holds extra site folders and log files, and Dispose removes it after clearing the default
 * site.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ralvanex.Products.FilePort;
using Xunit;

namespace FilePort.Tests
{
    /// <summary>
    /// FilePort's start and site lock, ConfigForm and its list, the window options
    /// and About, through the main window under Xvfb on the default site of the test
    /// HOME; and the log.
    /// </summary>
    [Collection("UI")]
    public class FilePortConfigTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, so busy/free site folders and log files from
        /// different tests never collide.
        /// </summary>
        readonly string local = Path.Combine(Path.GetTempPath(), "fpc_" + Guid.NewGuid().ToString("N"));

        public FilePortConfigTests()
        {
            Directory.CreateDirectory(local);
        }

        public void Dispose()
        {
            // The default site is cleared first so that a FilePort.config written by one test does
            // not change how the next test's MainForm starts.
            DefaultSite.Clear();
            Directory.Delete(local, true);
        }

        /// <summary>
        /// Gives the lock name this test process would create in a site folder, built from the
        /// current process id.
        /// </summary>
        static string OwnLock(string folder)
        {
            return Path.Combine(folder, "_fileport_" + Process.GetCurrentProcess().Id + ".lock");
        }

        /// <summary>
        /// Clicks the main window's Config button, then finds the settings window among the open
        /// forms. Single fails the test unless exactly one ConfigForm is open, which also shows
        /// that the button does not block until the window closes.
        /// </summary>
        internal static ConfigForm OpenConfig(MainForm main)
        {
            Ui.Call(main, "button_Config_Click", null, EventArgs.Empty);
            return Application.OpenForms.OfType<ConfigForm>().Single();
        }

        static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Selects the item at index and deselects every other item, so handlers that act on the
        /// selection see exactly one entry.
        /// </summary>
        static void Select(ListView list, int index)
        {
            foreach (ListViewItem i in list.Items) i.Selected = i.Index == index;
        }

        // Without a FilePort.config the main window opens on the default site, marks it with
        // _fileport_<pid>.lock and removes the lock on exit.
        [Fact]
        public void Start_OpensDefaultSite_LocksItWhileRunning()
        {
            // Clearing the site makes MainForm take the no-config path, and deleting any leftover
            // lock makes the existence check below meaningful.
            DefaultSite.Clear();
            string lockFile = OwnLock(DefaultSite.Folder);
            File.Delete(lockFile);
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                main.Show();
                // The title carries the default site name, which shows that no other site was
                // chosen.
                Assert.Equal("FilePort - " + AppConfig.DefaultSiteNameString, main.Text);
                Assert.True(File.Exists(lockFile));
                main.Close();
                Assert.False(File.Exists(lockFile));
            });
        }

        // The default site locked by another running FilePort makes the program ask for a
        // site: a folder in use is refused with a warning, a free one is taken. The lock of a
        // process that no longer runs is removed.
        [Fact]
        public void SiteInUse_AsksForAnother_RefusesOneInUse()
        {
            string site = DefaultSite.Folder;
            string busy = Path.Combine(local, "busy"), free = Path.Combine(local, "free");
            Directory.CreateDirectory(busy);
            Directory.CreateDirectory(free);
            string other = Path.Combine(local, "FilePort.exe"); // stands in for a running FilePort
            File.Copy("/bin/sleep", other);
            using (var p = Process.Start(new ProcessStartInfo(other, "60") { UseShellExecute = false }))
            {
                // Waits up to 5000 ms until /proc reports the process running with the copied path
                // on its command line. Only then are the lock files naming its pid written, so the
                // program can find a live FilePort-named process behind that lock.
                Assert.True(SpinWait.SpinUntil(() => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(other), 5000));
                string otherLock = "_fileport_" + p.Id + ".lock", stale = "_fileport_99999999.lock";
                File.WriteAllText(Path.Combine(site, otherLock), "");
                // The default site gets both a lock of the live process and a stale one, while
                // busy gets only the live lock, so busy must be refused.
                File.WriteAllText(Path.Combine(site, stale), "");
                File.WriteAllText(Path.Combine(busy, otherLock), "");
                try
                {
                    var picks = new Queue<string>(new[] { busy, free });
                    Ui.Run(() =>
                    {
                        using (var closer = new DialogCloser())
                        {
                            closer.OnDialog = f =>
                            {
                                // Folder browsers surface here as a form with a private owner
                                // field holding the FolderBrowserDialog. Only such forms get the
                                // next queued folder and OK; message boxes just return true.
                                var owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                                var browser = owner == null ? null : owner.GetValue(f) as FolderBrowserDialog;
                                if (browser != null)
                                {
                                    browser.SelectedPath = picks.Dequeue();
                                    f.DialogResult = DialogResult.OK;
                                }
                                return true;
                            };
                            var main = new MainForm(false);
                            // Both queued folders were consumed: busy was offered first and
                            // refused, then free was offered and accepted.
                            Assert.Empty(picks);
                            Assert.Contains(closer.Seen, s => s.Contains("選択したサイトは他のFilePortで使用中です。"));
                            Assert.Equal("FilePort - free", main.Text);
                            Assert.True(File.Exists(OwnLock(free)));
                            main.Show();
                            main.Close();
                            Assert.False(File.Exists(OwnLock(free)));
                        }
                    });
                    // The live process's lock in the default site is left in place, while the
                    // stale one has been deleted.
                    Assert.True(File.Exists(Path.Combine(site, otherLock)));
                    Assert.False(File.Exists(Path.Combine(site, stale)));
                }
                finally
                {
                    // The foreign lock is removed before the process is killed, so later tests do
                    // not find the default site in use.
                    File.Delete(Path.Combine(site, otherLock));
                    p.Kill();
                }
            }
        }

        // ConfigForm opened from the main window (whose buttons stay disabled meanwhile) saves
        // what is set on its tabs, and an entry added there, to FilePort.config on Apply; OK
        // re-initialises the main window on it and starts the manager for auto download; Cancel
        // discards.
        [Fact]
        public void ConfigForm_SavesTabs_OkReinitialisesMain_CancelDiscards()
        {
            DefaultSite.Write(c => { });
            Assert.Null(new AppConfig().Copy().Files); // saved with an empty list
            Ui.Run(() =>
            {
                // A ConfigForm given an empty path shows the default-directory string in its title
                // instead of a folder.
                using (var noPath = new ConfigForm(string.Empty))
                    Assert.EndsWith(" - " + ConfigForm.DisplayDefaultDirectoryString, noPath.Text);

                var main = new MainForm(false);
                main.Show();
                var cf = OpenConfig(main);
                // While the settings window is open, the main window disables Start. A manager run
                // started meanwhile must not re-enable Config either.
                Assert.False(Ui.Field<Button>(main, "button_Start").Enabled);
                main.StartManager(); // a run (of an empty list) while the settings are open
                Assert.False(Ui.Field<Button>(main, "button_Config").Enabled);
                Ui.Field<TextBox>(cf, "textBox_ServerAddress").Text = "ftp.example";
                Ui.Field<NumericUpDown>(cf, "numericUpDown_Port").Value = 2121;
                Ui.Field<TextBox>(cf, "textBox_ServerUserName").Text = "user";
                Ui.Field<TextBox>(cf, "textBox_AddFile").Text = "x.txt";
                // The add button puts the name typed in textBox_AddFile into the list; Apply then
                // has one file entry to save.
                Ui.Call(cf, "button_AddGetFile_Click", null, EventArgs.Empty);
                Ui.Field<NumericUpDown>(cf, "numericUpDown_RetryCount").Value = 7;
                Ui.Field<CheckBox>(cf, "checkBox_AutoDownLoad").Checked = true;
                Ui.Field<CheckBox>(cf, "checkBox_DoProcessSoon").Checked = false;
                Ui.Field<NumericUpDown>(cf, "numericUpDown_GetFileInterval").Value = 600;
                Ui.Field<CheckBox>(cf, "checkBox_ConvertTextEncoding").Checked = true;
                Ui.Field<TextBox>(cf, "textBox_ConvertFileExtention").Text = "txt,csv";
                Ui.Field<ComboBox>(cf, "comboBox_SrcCharCode").Text = "euc-jp";
                Ui.Field<CheckBox>(cf, "checkBox_RemoveCrLfCode").Checked = true;
                Ui.Field<CheckBox>(cf, "checkBox_EnableCheckMD5").Checked = true;
                Ui.Field<CheckBox>(cf, "checkBox_PreCheckServerMD5").Checked = true;
                Ui.Call(cf, "button_Apply_Click", Ui.Field<Button>(cf, "button_Apply"), EventArgs.Empty);

                // A new AppConfig reads FilePort.config back from disk, so these checks see what
                // Apply wrote, not the values still held by the form.
                var saved = new AppConfig();
                Assert.Equal("ftp.example", saved.Server.HostName);
                Assert.Equal(2121, saved.Server.Port);
                Assert.Equal("user", saved.Server.LoginName);
                Assert.Equal("x.txt", saved.Files.FileList.Single().Name);
                Assert.Equal(7, saved.RetryCount);
                Assert.True(saved.AutoDownload);
                Assert.False(saved.DoProcessSoon);
                // The interval typed as 600 is stored multiplied by 1000: 600 becomes 600000.
                Assert.Equal(600000, saved.Server.Interval);
                Assert.True(saved.ConvertTextEncoding);
                Assert.Equal("txt,csv", saved.ConvertFileExtention);
                Assert.Equal("euc-jp", saved.SrcCharCode);
                Assert.True(saved.RemoveCrLfCode);
                Assert.True(saved.EnableCheckMD5);
                Assert.True(saved.PreCheckServerMD5);

                Ui.Call(cf, "button_OK_Click", null, EventArgs.Empty);
                Assert.True(cf.IsDisposed);
                // OK reloads the main window from the saved config, so its file list now holds the
                // entry added in the settings window.
                Assert.Equal(new[] { "x.txt" }, Names(Ui.Field<ListView>(main, "listView_Files")));
                Assert.Equal(MainForm.ManagerRunStatus.Waiting, main.managerStatus);
                Assert.Equal(600000, Ui.Field<System.Windows.Forms.Timer>(main, "timer_Manager").Interval); // not at once
                Assert.True(Ui.Field<Button>(main, "button_Stop").Enabled);

                // A second settings window gets an edit that is cancelled. The saved host name
                // keeps the applied value, and Config is enabled again once the window is gone.
                cf = OpenConfig(main);
                Ui.Field<TextBox>(cf, "textBox_ServerAddress").Text = "changed";
                Ui.Call(cf, "button_Cancel_Click", null, EventArgs.Empty);
                Assert.Equal("ftp.example", new AppConfig().Server.HostName);
                Assert.True(Ui.Field<Button>(main, "button_Config").Enabled);
                main.Close();
            });
        }

        // An empty file name is not added, a duplicate is refused with a warning; in
        // EditGetFileForm an empty file name and a duplicate are refused, another name is taken;
        // the Delete key removes the selected entry once confirmed.
        [Fact]
        public void GetFileList_RefusesEmptyAndDuplicate_EditsAndDeletes()
        {
            DefaultSite.Write(c => { });
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                main.Show();
                var cf = OpenConfig(main);
                var list = Ui.Field<ListView>(cf, "listView_GetFiles");
                var seen = new List<string>();
                using (var closer = new DialogCloser())
                {
                    // Confirmation boxes asking for consent are answered Yes. The edit window is
                    // fed an empty name, a duplicate and a new name in turn, and the text left
                    // after each OK is recorded.
                    closer.OnDialog = f =>
                    {
                        var edit = f as EditGetFileForm;
                        if (edit == null)
                        {
                            if (Ui.Describe(f).Contains("よろしいですか")) f.DialogResult = DialogResult.Yes;
                            return true;
                        }
                        var name = Ui.Field<TextBox>(edit, "textBox_FileName");
                        foreach (string n in new[] { "", "a.txt", "c.txt" })
                        {
                            name.Text = n;
                            Ui.Call(edit, "button_OK_Click", null, EventArgs.Empty);
                            seen.Add(name.Text);
                        }
                        return true;
                    };
                    // The empty name is dropped without a message: closer.Seen ends up holding
                    // only the warning for the second a.txt.
                    foreach (string n in new[] { "", "a.txt", "b.txt", "a.txt" })
                    {
                        Ui.Field<TextBox>(cf, "textBox_AddFile").Text = n;
                        Ui.Call(cf, "button_AddGetFile_Click", null, EventArgs.Empty);
                    }
                    Assert.Equal(new[] { "a.txt", "b.txt" }, Names(list));
                    Assert.Contains("\"a.txt\"は一覧に登録されています。", closer.Seen.Single());

                    Select(list, 1);
                    Ui.Call(cf, "EditGetFile", list, EventArgs.Empty);
                    Assert.Equal(new[] { "b.txt", "a.txt", "c.txt" }, seen); // the empty name was put back
                    // Seen[0] is the duplicate warning from adding, so the edit window's refusals
                    // follow at indexes 1 and 2.
                    Assert.Contains("取得ファイルを空にすることはできません。", closer.Seen[1]);
                    Assert.Contains("\"a.txt\"は登録済です。", closer.Seen[2]);
                    Assert.Equal(new[] { "a.txt", "c.txt" }, Names(list));

                    Select(list, 0);
                    // Delete acts on key-up and only after the confirmation, which the handler
                    // above answers Yes.
                    Ui.Call(cf, "listView_GetFiles_KeyUp", list, new KeyEventArgs(Keys.Delete));
                    Assert.Equal(new[] { "c.txt" }, Names(list));
                }
                cf.Close();
                main.Close();
            });
        }

        // With ShowWindowWhenStartup off the program starts in the notification area only;
        // with OnClickCloseButtonToDispose off closing the window hides it there, and the
        // notification menu's exit ends the program.
        [Fact]
        public void WindowOptions_StartHidden_CloseHides_ExitMenuEnds()
        {
            // Both window options are turned off in the saved config before MainForm reads it.
            DefaultSite.Write(c => c.ShowWindowWhenStartup = c.OnClickCloseButtonToDispose = false);
            string lockFile = OwnLock(DefaultSite.Folder);
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                main.Show();
                // Show leaves the window hidden when ShowWindowWhenStartup is off; only the
                // notification icon is visible.
                Assert.False(main.Visible);
                Assert.True(Ui.Field<NotifyIcon>(main, "notifyIcon1").Visible);
                Ui.Call(main, "ShowWindow", null, EventArgs.Empty);
                Assert.True(main.Visible);
                // With OnClickCloseButtonToDispose off, Close only hides the form. The form is not
                // disposed and the site lock stays, because the program is still running.
                main.Close();
                Assert.False(main.Visible);
                Assert.False(main.IsDisposed);
                Assert.True(File.Exists(lockFile));
                // The exit item of the notification menu really ends the program: the form is
                // disposed and its lock is deleted.
                Ui.Field<ToolStripMenuItem>(main, "ToolStripMenuItem_Exit").PerformClick();
                Assert.True(main.IsDisposed);
                Assert.False(File.Exists(lockFile));
            });
        }

        // About, from the main window, shows the picture with the version and copyright drawn
        // on it; a click closes it.
        [Fact]
        public void About_ShowsPictureWithTextDrawn_ClickCloses()
        {
            DefaultSite.Clear();
            Ui.Run(() =>
            {
                var main = new MainForm(false);
                main.Show();
                Form about = null;
                Bitmap shown = null;
                using (var closer = new DialogCloser())
                {
                    // Clicks once and leaves the window open: the closer closes it only if the
                    // click did not.
                    closer.OnDialog = f =>
                    {
                        // Only the first dialog is handled. Any later call returns at once and
                        // lets the closer deal with that window.
                        if (about != null) return true;
                        about = f;
                        // The background image is copied before the click, so the pixels stay
                        // available after the About window closes and disposes its image.
                        shown = new Bitmap(f.BackgroundImage);
                        Ui.Call(f, "AboutForm_MouseClick", f, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                        return false;
                    };
                    Ui.Call(main, "button_About_Click", null, EventArgs.Empty);
                    Assert.IsType<AboutForm>(about);
                    Assert.Empty(closer.Seen);
                }
                // The unmodified picture is loaded from the embedded resource, so the drawn text
                // shows up as pixel differences from it.
                using (var plain = new Bitmap(typeof(AboutForm).Assembly.GetManifestResourceStream("Ralvanex.Products.FilePort.Images.AboutImage.png")))
                {
                    Assert.Equal(plain.Size, shown.Size);
                    // True when any pixel differs between the two images across the full width, in
                    // rows from top up to but not including bottom.
                    Func<int, int, bool> drawn = (top, bottom) =>
                        Enumerable.Range(0, plain.Width).Any(x => Enumerable.Range(top, bottom - top).Any(y => plain.GetPixel(x, y) != shown.GetPixel(x, y)));
                    Assert.True(drawn(40, 75), "no version drawn");
                    Assert.True(drawn(plain.Height - 40, plain.Height), "no copyright drawn");
                }
                main.Close();
            });
        }

        // The log goes to log_yyyyMMdd.txt beside the given path; starting a new day's file
        // keeps the newest LogTerm log files and leaves other files alone.
        [Fact]
        public void Log_WritesDayFile_KeepsNewestLogTermFiles()
        {
            foreach (string name in new[] { "log_20200101.txt", "log_20200102.txt", "log_20200103.txt", "notes.txt" })
                File.WriteAllText(Path.Combine(local, name), "");
            // The log is given log.txt and a LogTerm of 2. Writing one E entry creates today's day
            // file beside it and prunes the older log files.
            new Log(Path.Combine(local, "log.txt"), 2).Write(Log.Types.E, "boom");
            string today = "log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            // Of the four log files (three old plus today's), only the newest two remain: 20200103
            // and today. notes.txt is untouched. Ordinal order puts log_20200103 before today's
            // name and notes.txt last.
            Assert.Equal(new[] { "log_20200103.txt", today, "notes.txt" }, Directory.GetFiles(local).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Contains("[E] boom", File.ReadAllText(Path.Combine(local, today)));
        }
    }
}
