/*
 * Drives the backup program's main window end to end and checks the settings, status text, file
 * list, dialog messages and copied files that result. Each test first builds its folders, then
 * does all window work inside the delegate passed to Ui.Run. The form is started either with
 * command-line style arguments or through menu and button clicks. Dialog callbacks fill in or
 * answer each dialog the form opens, and their recorded strings are compared at the end. Listed
 * and ListFiles are shared: ListFiles fills the list and waits for it to finish, and Listed reads
 * the finished list back as relative paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using MinecraftBackup;
using Xunit;

namespace Tests
{
    /// <summary>The jobs, each through Form1 as Program starts it.</summary>
    public class FormTests
    {
        /// <summary>
        /// Strips the source root and the one separator after it from each row, then sorts the
        /// rest, so assertions do not depend on listing order; for root "/tmp/x" (length 6), row
        /// "/tmp/x/a.txt" gives Substring(7) = "a.txt". Every row must begin with the root plus one
        /// character.
        /// </summary>
        static string[] Listed(Form1 form)
        {
            string root = form.BackupSetting.BaseDirectory;
            return Ui.Get<ListView>(form, "myListView1").Items.Cast<ListViewItem>()
                .Select(i => i.Text.Substring(root.Length + 1)).OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// Listed is only meaningful after this returns, because the wait for the finished status
        /// means the list is complete.
        /// </summary>
        static void ListFiles(Form1 form)
        {
            Ui.Click(form, "commandLink1");
            Ui.Until(() => Ui.Status(form) == "処理が終了しました");
        }

        [Fact]
        public void StartArgumentsSetTheSettingsOrPutTheirErrorInTheStatusBar()
        {
            // src must exist for "/c" to accept it, and the settings file goes inside the existing
            // dest folder.
            string src = Ui.Folder("a.txt"), dest = Ui.Folder(), file = Path.Combine(dest, "s.sd");
            Ui.Run(() =>
            {
                // "/c" takes source, destination and folder name in that order, and "/h" is what
                // makes the window start minimized, as asserted below.
                var form = new Form1(new[] { "/c", src, dest, "b $DATE", "/h" });
                Assert.Equal(new[] { src, dest, "b $DATE" },
                    new[] { form.BackupSetting.BaseDirectory, form.BackupSetting.destDirectory, form.BackupSetting.copyDirectryName });
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
                // Exporting and then starting a new form with "/l" is a round trip: the reloaded
                // source must match.
                form.BackupSetting.settingExport(file);
                Assert.Equal(src, new Form1(new[] { "/l", file }).BackupSetting.BaseDirectory);

                // Each form gets exactly one bad argument: a missing source, a destination that is
                // not a rooted path, a name containing "/", and a missing settings file.
                var errors = new[]
                {
                    new Form1(new[] { "/c", src + "x", dest, "b" }),
                    new Form1(new[] { "/c", src, "dest", "b" }),
                    new Form1(new[] { "/c", src, dest, "a/b" }),
                    new Form1(new[] { "/l", file + "x" }),
                };
                // The status texts come back in the same order as the forms, one error each.
                Assert.Equal(new[]
                {
                    "引数解析エラー：指定のバックアップ元パスは存在しません。",
                    "引数解析エラー：指定のバックアップ先文字列はパスではありません。",
                    "引数解析エラー：ファイル名に使用できない文字が指定されています。",
                    "引数解析エラー：指定の設定ファイルは存在しません。",
                }, errors.Select(Ui.Status));
                // A rejected argument is never stored; for the destination the setting stays the
                // empty string.
                Assert.NotEqual(src + "x", errors[0].BackupSetting.BaseDirectory);
                Assert.Equal("", errors[1].BackupSetting.destDirectory);
                Assert.NotEqual("a/b", errors[2].BackupSetting.copyDirectryName);
            });
        }

        [Fact]
        public void SettingsDialogEditsTheSettingsAndItsRulesDecideTheFileList()
        {
            string src = Ui.Folder("saves/w/level.dat", "saves/w/debug.log", "logs/a.dat"), dest = Ui.Folder();
            Ui.Run(() =>
            {
                var shown = new List<string>();
                Ui.Dialogs(f =>
                {
                    // boxes[0] through boxes[6] are textBox1 through textBox7.
                    TextBox[] boxes = Enumerable.Range(1, 7).Select(i => Ui.Get<TextBox>(f, "textBox" + i)).ToArray();
                    shown.Add(string.Join("|", boxes.Select(b => b.Text)));
                    boxes[0].Text = src;
                    boxes[1].Text = dest;
                    boxes[2].Text = "b";
                    // The trailing blank lines are dropped, because the setting and the reopened
                    // dialog both show "saves" alone.
                    boxes[3].Text = "saves" + Environment.NewLine + Environment.NewLine;
                    boxes[6].Text = "*.log";
                    // Only the first opening is confirmed with button1; the second uses button2,
                    // and the asserts below show that it leaves the settings untouched.
                    Ui.Click(f, shown.Count == 1 ? "button1" : "button2");
                });
                var form = Ui.Start();
                Ui.Click(form, "backUpItemSelectToolStripMenuItem");
                Assert.Equal(new[] { src, dest, "b", "saves", "*.log" }, new[] { form.BackupSetting.BaseDirectory,
                    form.BackupSetting.destDirectory, form.BackupSetting.copyDirectryName,
                    form.BackupSetting.TargetDirectory.Single(), form.BackupSetting.getFile().ExclusionFiles.Single() });
                Assert.True(Ui.Get<Button>(form, "commandLink1").Enabled && Ui.Get<Button>(form, "commandLink2").Enabled);

                // Setting "/d" directly checks that the dialog reads its fields from the current
                // settings when it opens.
                form.BackupSetting.destDirectory = "/d";
                Ui.Click(form, "backUpItemSelectToolStripMenuItem");
                // shown[1] is the text before the callback edits it: "/d" appears, the target box
                // holds only "saves", and boxes 5 and 6 are empty.
                Assert.Equal(src + "|/d|b|saves|||*.log", shown[1]);
                Assert.Equal("/d", form.BackupSetting.destDirectory);

                // With target "saves" and exclusion "*.log", logs/a.dat lies outside the target
                // and debug.log is excluded, so only level.dat is left.
                ListFiles(form);
                Assert.Equal(new[] { "saves/w/level.dat" }, Listed(form));
            });
        }

        [Fact]
        public void FileListShowsEveryFileUnderTheSource()
        {
            string src = Ui.Folder("a.txt", "saves/w/level.dat");
            Ui.Run(() =>
            {
                // With no target or exclusion rules, every file under the source is listed, nested
                // folders included.
                var form = Ui.Start("/c", src, Ui.Folder(), "b");
                ListFiles(form);
                Assert.Equal(new[] { "a.txt", "saves/w/level.dat" }, Listed(form));
            });
        }

        [Fact]
        public void BackupCopiesTheFilesIntoTheNamedFolder()
        {
            string src = Ui.Folder("a.txt", "saves/w/level.dat"), dest = Ui.Folder();
            // The expected folder name assumes $DATE expands to the current date in yyyy-MM-dd
            // form.
            string folder = Path.Combine(dest, "b " + DateTime.Now.ToString("yyyy-MM-dd"));
            string data = Path.Combine(folder, "BackupDatas.bdata");
            Ui.Run(() =>
            {
                var answers = Ui.Dialogs(f => f.DialogResult = DialogResult.Yes);
                // "/s" starts the backup with no click, and the appearance of BackupDatas.bdata in
                // the named folder marks it as finished.
                var form = Ui.Start("/c", src, dest, "b $DATE", "/s");
                Ui.Until(() => File.Exists(data));
                // The assertion expects each copy's content to equal its relative path.
                Assert.Equal("saves/w/level.dat", File.ReadAllText(Path.Combine(folder, "saves/w/level.dat")));
                Assert.Equal("a.txt", File.ReadAllText(Path.Combine(folder, "a.txt")));
                // The label reports two copied files and a normal end.
                Assert.Equal("endCount:2[end]", Ui.Get<Label>(form, "label1").Text);

                // バックアップ開始 after ファイル一覧取得: the list stays and each copied row is coloured
                Directory.Delete(folder, true);
                // Deleting the folder first makes the next wait see a freshly written data file
                // rather than the earlier one.
                ListFiles(form);
                Ui.Click(form, "commandLink2");
                Ui.Until(() => File.Exists(data));
                Assert.Equal(new[] { "a.txt", "saves/w/level.dat" }, Listed(form));
                Assert.All(Ui.Get<ListView>(form, "myListView1").Items.Cast<ListViewItem>(),
                    i => Assert.Equal(Color.FromArgb(0, 20, 208), i.ForeColor));

                // the settings file goes where the files went, though the name holds the time
                string timed = Ui.Folder();
                // The exact folder name cannot be predicted, so the test only requires one data
                // file somewhere below timed and a.txt in its single subfolder.
                Ui.Start("/c", src, timed, "b $SECOND", "/s");
                Ui.Until(() => Directory.GetFiles(timed, "BackupDatas.bdata", SearchOption.AllDirectories).Length == 1);
                Assert.True(File.Exists(Path.Combine(Directory.GetDirectories(timed).Single(), "a.txt")));

                // The destination dest+"x" does not exist, so this start yields the second
                // recorded message instead of a backup.
                Ui.Start("/c", src, dest + "x", "b", "/s");
                Ui.Until(() => answers.Count == 2);
                Assert.Equal(new[] { "バックアップ処理を開始します。\n処理には数分かかる場合がありますが、実行しますか？",
                    "コピー先指定を指定してください" }, answers);
            });
        }

        [Fact]
        public void CommentTemplateIsAskedOnceABackup()
        {
            string src = Ui.Folder("a.txt"), dest = Ui.Folder();
            Ui.Run(() =>
            {
                // Dequeue throws on a third request, so each backup may ask for a comment only
                // once.
                var comments = new Queue<string>(new[] { "one", "two" });
                var asked = Ui.Dialogs(f =>
                {
                    Ui.Get<TextBox>(f, "textBox1").Text = comments.Dequeue();
                    Ui.Click(f, "button1");
                });
                // The text typed into the dialog replaces $COMMENT, which gives the folder name "b
                // one".
                var form = Ui.Start("/c", src, dest, "b $COMMENT", "/s");
                Ui.Until(() => File.Exists(Path.Combine(dest, "b one", "BackupDatas.bdata")));
                // A second backup asks again rather than reusing "one", which produces "b two".
                Ui.Click(form, "startToolStripMenuItem");
                Ui.Until(() => File.Exists(Path.Combine(dest, "b two", "BackupDatas.bdata")));
                Assert.Equal(new[] { "コメント", "コメント" }, asked);
                Assert.True(File.Exists(Path.Combine(dest, "b two", "a.txt")));
            });
        }

        [Fact]
        public void StopCancelsTheCopyAndClosingIsRefusedWhileItRuns()
        {
            string src = Ui.Folder(), pipe = Path.Combine(src, "pipe");
            // copying a named pipe waits until something is written to it
            Process.Start(new ProcessStartInfo("mkfifo", pipe) { UseShellExecute = false }).WaitForExit();
            Ui.Run(() =>
            {
                var answers = Ui.Dialogs(f => f.DialogResult = DialogResult.OK);
                var form = Ui.Start("/c", src, Ui.Folder(), "b");
                var panel = Ui.Get<Panel>(form, "panel2");
                // Each click toggles panel2's visibility.
                Ui.Click(form, "StatsShowToolStripMenuItem");
                Assert.True(panel.Visible);
                Ui.Click(form, "StatsShowToolStripMenuItem");
                Assert.False(panel.Visible);

                Ui.Click(form, "startToolStripMenuItem");
                var copy = Ui.Get<BackgroundWorker>(form, "filesCopyWorker");
                // The copy stays busy because reading the pipe blocks.
                Ui.Until(() => copy.IsBusy);
                // Closing while the worker is busy only shows the message; the form is not
                // disposed.
                form.Close();
                Assert.Equal(new[] { "現在バックアップ処理が進行中です。\nソフトウェアを終了するにはバックアップを停止してください。" }, answers);
                Assert.False(form.IsDisposed);

                Ui.Click(form, "stopToolStripMenuItem");
                // Opening the pipe for writing and closing it at once lets the blocked read
                // return; without this the worker never finishes, even after the stop request.
                using (new FileStream(pipe, FileMode.Open, FileAccess.Write)) { }
                Ui.Until(() => !copy.IsBusy);
                // One file was handled and the end reason is the user stop.
                Assert.Equal("endCount:1[UserStop]", Ui.Get<Label>(form, "label1").Text);
                form.Close();
                Assert.True(form.IsDisposed);
                // A successful close writes both files found next to the program.
                Assert.True(File.Exists(Ui.Beside("LastBackup.sd")) && File.Exists(Ui.Beside("Setting.ssd")));
            });
        }

        [Fact]
        public void SaveAndOpenWriteAndReadASettingsFile()
        {
            string src = Ui.Folder("a.txt"), file = Path.Combine(Ui.Folder(), "s.sd");
            Ui.Run(() =>
            {
                Ui.Dialogs(f =>
                {
                    // The save and open dialogs both get the path typed into their first editable
                    // combo box, and accepting them goes through AcceptButton.
                    Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)f.AcceptButton).PerformClick();
                });
                // "/d" is a rooted path, so it is accepted as the destination without existing.
                Ui.Click(Ui.Start("/c", src, "/d", "b"), "saveToolStripMenuItem");
                var other = Ui.Start();
                Ui.Click(other, "openToolStripMenuItem");
                Assert.Equal(new[] { src, "/d", "b" }, new[] { other.BackupSetting.BaseDirectory,
                    other.BackupSetting.destDirectory, other.BackupSetting.copyDirectryName });
            });
        }

        /// <summary>
        /// Lists every descendant depth-first, each child before its own children.
        /// </summary>
        static IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));
        }

        [Fact]
        public void SoftwareSettingsSurviveARestartAndLastSettingLoadBringsTheLastBackupBack()
        {
            string src = Ui.Folder("a.txt");
            Ui.Run(() =>
            {
                Ui.Dialogs(f =>
                {
                    Ui.Get<CheckBox>(f, "checkBox2").Checked = true;
                    Ui.Get<CheckBox>(f, "checkBox4").Checked = false;
                    Ui.Click(f, "button1");
                });
                var form = Ui.Start("/c", src, Ui.Folder(), "b");
                Ui.Click(form, "softwareSettingToolStripMenuItem");
                form.Close();

                var again = Ui.Start();
                SoftwareSettings s = again.SoftwareSetting;
                // The checkbox edits persist through close and restart; UpdateCheck and EndSound
                // are true without being touched here.
                Assert.Equal(new[] { true, true, true, false }, new[] { s.UpdateCheck, s.LastSettingLoad, s.EndSound, s.ListViewRefresh });
                // With LastSettingLoad on, a start with no arguments restores the last backup's
                // source.
                Assert.Equal(src, again.BackupSetting.BaseDirectory);
                string other = Ui.Folder();
                // Start arguments take precedence over the restored settings.
                Assert.Equal(other, Ui.Start("/c", other, "/d", "b").BackupSetting.BaseDirectory);

                // After a freshly constructed SoftwareSettings is written over Setting.ssd, the
                // next start no longer restores src.
                new SoftwareSettings().settingExport(Ui.Beside("Setting.ssd"));
                Assert.NotEqual(src, Ui.Start().BackupSetting.BaseDirectory);
            });
        }

        [Fact]
        public void UpdateCheckComparesTheServedVersionWithTheProgramsOwn()
        {
            string site = Ui.Folder("software/Update/MinecraftBackup");
            string version = Path.Combine(site, "software/Update/MinecraftBackup");
            // The served line is version, a flag, a link and a message, separated by commas;
            // serving the program's own version makes the first check report it is up to date.
            File.WriteAllText(version, typeof(Form1).Assembly.GetName().Version + ",on,http://download.example/,msg");
            Ui.Run(() =>
            {
                var answers = Ui.Dialogs(f => f.DialogResult = DialogResult.No);
                Process server = Ui.Server(site);
                try
                {
                    var form = Ui.Start();
                    var checker = Ui.Get<BackgroundWorker>(form, "UpdetaChecker");
                    // Waiting until UpdetaChecker is idle makes each check's dialog recorded
                    // before the next step.
                    Action check = () =>
                    {
                        Ui.Click(form, "最新バージョン確認ToolStripMenuItem");
                        Ui.Until(() => !checker.IsBusy);
                    };
                    check();
                    // A higher version makes the second check offer a download, with the served
                    // message after a blank line; answering No declines it.
                    File.WriteAllText(version, "9.9.9.9,on,http://download.example/new,新しい版です");
                    check();
                    // With the server gone, the third check ends in the error message.
                    server.Kill();
                    server.WaitForExit();
                    check();
                    Assert.Equal(new[] { "最新バージョンを使用しています。", "新しいバージョンが公開されています。\nダウンロードしますか？\n\n新しい版です" }, answers.Take(2));
                    Assert.Equal(3, answers.Count);
                    Assert.StartsWith("処理中にエラーが発生しました。\n", answers[2]);
                }
                finally
                {
                    // The server is killed even if an assertion fails, so no process is left
                    // running.
                    if (!server.HasExited) server.Kill();
                }
            });
        }

        [Fact]
        public void RestoreDownloadsTheToolAndHidesTheWindowWhileItRuns()
        {
            Ui.Run(() =>
            {
                var answers = Ui.Dialogs(f => f.DialogResult = DialogResult.OK);
                var form = Ui.Start();
                // The first click runs with the default proxy pointed at a local port from
                // Ui.FreePort, and its only dialog is the message checked next.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Ui.FreePort());
                Ui.Click(form, "commandLink3");
                Assert.Equal(new[] { "復元には現在対応していません。\n" }, answers);

                Process server = Ui.Server(Ui.Stubs("download/site"));
                bool hiddenWhileRunning = false;
                // Polls up to 600 times, 50 ms apart (30 seconds), for a process whose command
                // line names 復元.exe, notes whether the form is hidden at that moment, then kills
                // the tool.
                var closer = new Thread(() =>
                {
                    Process tool = null;
                    for (int i = 0; i < 600 && tool == null; i++, Thread.Sleep(50))
                        tool = Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains("復元.exe"));
                    hiddenWhileRunning = !form.Visible;
                    tool.Kill();
                });
                closer.Start();
                try { Ui.Click(form, "commandLink3"); }
                finally { server.Kill(); }
                closer.Join();
                Assert.True(File.Exists(Ui.Beside("復元.exe")));
                // The form must be hidden while the tool runs and visible again after it exits.
                Assert.True(hiddenWhileRunning && form.Visible);
            });
        }

        static string CommandLine(Process p)
        {
            // /proc/<pid>/cmdline holds the arguments separated by NUL bytes, and Contains still
            // matches across them. A process that exits between listing and reading throws
            // IOException and yields "", so it is skipped.
            try { return File.ReadAllText("/proc/" + p.Id + "/cmdline"); }
            catch (IOException) { return ""; }
        }

        [Fact]
        public void ContactOpensTheRenrakuWindow()
        {
            Ui.Run(() =>
            {
                Ui.Click(Ui.Start(), "RenrakuToolStripMenuItem");
                // Exactly one Renraku window must be open after the menu click.
                Renraku renraku = Application.OpenForms.OfType<Renraku>().Single();
                Assert.Equal("連絡", renraku.Text);
                Assert.Equal("http://download.example/", Ui.Get<TextBox>(renraku, "textBox1").Text);
            });
        }
    }
}
