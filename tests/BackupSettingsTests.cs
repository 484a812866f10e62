/*
 * xUnit tests that fix the behaviour of BackupSettings. They check how full-path, plain-name and
 * wildcard target and exclusion rules filter the file list that Listed builds. They also cover how
 * getNextFiles hands out batches and signals the end, how the tokens in the folder name expand,
 * the settings file round trip, the path helpers and the default source folder. Expected paths are
 * written with '/' separators.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BackupData;
using Xunit;

namespace Tests
{
    /// <summary>The rules of the BackupData library that the jobs rest on.</summary>
    public class BackupSettingsTests
    {
        // as ファイル一覧取得 does: every file under the source through AddFile, then getFile()
        static string[] Listed(BackupSettings settings)
        {
            // Clear runs first because each test lists the same settings object again after
            // changing a rule. Each path loses the source folder and one separator and is then
            // sorted. For example, root /t/x and file /t/x/mods/m.jar give mods/m.jar.
            string root = settings.BaseDirectory;
            settings.Clear();
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                settings.AddFile(file);
            return settings.getFile().Select(f => f.Substring(root.Length + 1)).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void TargetFolderRules()
        {
            var s = new BackupSettings { BaseDirectory = Ui.Folder("saves/top.dat", "saves/w1/level.dat", "saves/w1/region/r.mca", "saves/w12/x.dat", "mods/m.jar", "a.txt") };
            s.TargetDirectory.Add(Path.Combine(s.BaseDirectory, "mods"));
            // A full-path target keeps only the files under that folder. a.txt at the top is left
            // out.
            Assert.Equal(new[] { "mods/m.jar" }, Listed(s));
            s.TargetDirectory[0] = "regi*";
            // The wildcard is matched against folder names at any depth, so the test expects only
            // region, which sits two levels down, to match.
            Assert.Equal(new[] { "saves/w1/region/r.mca" }, Listed(s));
            s.TargetDirectory[0] = "w?";
            // "?" stands for exactly one character, so w1 matches and w12 does not. Files in w1's
            // nested region folder come along with w1.
            Assert.Equal(new[] { "saves/w1/level.dat", "saves/w1/region/r.mca" }, Listed(s));
            s.TargetDirectory[0] = "saves";
            // A plain folder name takes the files directly inside it as well as everything below
            // it.
            Assert.Equal(new[] { "saves/top.dat", "saves/w1/level.dat", "saves/w1/region/r.mca", "saves/w12/x.dat" }, Listed(s));
            s.TargetDirectory.Add("w1");
            // A second rule that covers files already chosen adds no duplicates, so the count
            // stays at 4.
            Assert.Equal(4, Listed(s).Length);
        }

        [Fact]
        public void TargetFileRules()
        {
            var s = new BackupSettings { BaseDirectory = Ui.Folder("a.txt", "ab.txt", "w/level.dat", "mods/m.jar") };
            s.TargetFiles.Add(Path.Combine(s.BaseDirectory, "a.txt"));
            // A full-path file rule does not take ab.txt along with a.txt.
            Assert.Equal(new[] { "a.txt" }, Listed(s));
            s.TargetFiles[0] = "*.dat";
            Assert.Equal(new[] { "w/level.dat" }, Listed(s));
            s.TargetFiles[0] = "?.txt";
            // "?" stands for exactly one character, so ab.txt stays out.
            Assert.Equal(new[] { "a.txt" }, Listed(s));
            s.TargetFiles[0] = "m.jar";
            // A plain file name matches at any depth.
            Assert.Equal(new[] { "mods/m.jar" }, Listed(s));
        }

        [Fact]
        public void ExclusionFolderRules()
        {
            // the source itself lies below a folder named like the plain rule
            string root = Ui.Folder("logs/base/a.txt", "logs/base/logs/b.txt", "logs/base/cache/x/c.txt", "logs/base/cache/e.txt", "logs/base/mods/d.txt");
            // The source itself lies inside a logs folder, yet a.txt survives. The "logs" rule is
            // therefore tested only against the part of the path below the source.
            var s = new BackupSettings { BaseDirectory = Path.Combine(root, "logs/base") };
            s.AddExclusionDirectory(Path.Combine(s.BaseDirectory, "mods"));
            s.AddExclusionDirectory("cach?");
            s.AddExclusionDirectory("logs");
            // With no target rules, every file that is not excluded is listed. cach? also removes
            // the files nested in cache/x.
            Assert.Equal(new[] { "a.txt" }, Listed(s));
        }

        [Fact]
        public void ExclusionFileRules()
        {
            var s = new BackupSettings { BaseDirectory = Ui.Folder("keep.dat", "gone.dat", "a.txt.bak", "ab.log", "abc.log", "x/thumbs.db") };
            s.AddExclusionFile(Path.Combine(s.BaseDirectory, "gone.dat"));
            s.AddExclusionFile("*.txt");
            s.AddExclusionFile("??.log");
            s.AddExclusionFile("thumbs.db");
            // ab.log matches "??.log" and abc.log does not. thumbs.db goes at depth one. The test
            // also expects a.txt.bak to be dropped.
            Assert.Equal(new[] { "abc.log", "keep.dat" }, Listed(s));

            // AddFileRange passes both checks by
            s.AddFileRange(new[] { Path.Combine(s.BaseDirectory, "gone.dat") });
            // AddFileRange adds gone.dat even though an exclusion rule names it.
            Assert.Contains(Path.Combine(s.BaseDirectory, "gone.dat"), s.getFile());
        }

        [Fact]
        public void BatchesEndWithEndFileEvent()
        {
            var s = new BackupSettings();
            int ended = 0;
            s.EndFileEvent += (o, e) => ended++;
            Assert.Empty(s.getNextFiles(2));
            Assert.True(s.EndBackup);
            // An empty list gives an empty batch and marks the backup as ended, but EndFileEvent
            // is not raised.
            Assert.Equal(0, ended);

            s.BackupDataReset();
            s.AddFileRange(new[] { "1", "2", "3", "4", "5" });
            // A size of 0 returns all five files without moving the position, because the next
            // call still starts at "1".
            Assert.Equal(5, s.getNextFiles(0).Length);
            Assert.Equal(new[] { "1", "2" }, s.getNextFiles(2));
            Assert.Equal(new[] { "3", "4" }, s.getNextFiles(2));
            Assert.False(s.EndBackup);
            // The last batch may be shorter than asked for. It ends the backup and raises
            // EndFileEvent exactly once.
            Assert.Equal(new[] { "5" }, s.getNextFiles(2));
            Assert.True(s.EndBackup);
            Assert.Equal(1, ended);
        }

        [Fact]
        public void FolderNamesExpandTheirTokens()
        {
            var s = new BackupSettings { copyDirectryName = "$DATETIME $DATE $YEAR" };
            Func<DateTime, string> expected = now =>
                now.ToString("yyyy-MM-dd_HH.mm") + " " + now.ToString("yyyy-MM-dd") + " " + now.Year + Path.DirectorySeparatorChar;
            DateTime before = DateTime.Now;
            string name = s.getCopyDirectryName();
            // Two expected names are accepted because the minute can change between reading
            // DateTime.Now and the call.
            Assert.Contains(name, new[] { expected(before), expected(DateTime.Now) });
            s.copyDirectryName = "b/";
            // A name that already ends with '/' comes back unchanged, with no second separator.
            Assert.Equal("b/", s.getCopyDirectryName());
        }

        [Fact]
        public void SettingsFilesKeepTheSettingsAndRefuseOtherTypes()
        {
            string folder = Ui.Folder(), file = Path.Combine(folder, "s.sd");
            var s = new BackupSettings { BaseDirectory = folder, destDirectory = "/d", copyDirectryName = "n" };
            s.TargetDirectory.Add("saves");
            s.TargetFiles.Add("*.dat");
            s.AddExclusionDirectory("logs");
            s.AddExclusionFile("*.log");
            s.settingExport(file);

            var loaded = new BackupSettings();
            loaded.settingLoad(file);
            Assert.Equal(new[] { folder, "/d", "n", "saves", "*.dat", "logs", "*.log" }, new[] { loaded.BaseDirectory,
                loaded.destDirectory, loaded.copyDirectryName, loaded.TargetDirectory.Single(), loaded.TargetFiles.Single(),
                loaded.getFile().ExclusionDirectory.Single(), loaded.getFile().ExclusionFiles.Single() });
            // Loading also sets the base folder of the list that getFile() returns.
            Assert.Equal(folder, loaded.getFile().BaseDirectory);

            using (var stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, new System.Collections.ArrayList());
            Assert.Throws<SerializationException>(() => loaded.settingLoad(file));
        }

        [Fact]
        public void PathHelpers()
        {
            string file = Path.Combine(Path.GetTempPath(), "a", "b", "c.txt");
            // Only the name of the file's parent folder is returned, not its full path.
            Assert.Equal("b", BackupSettings.GetDirectoryName(file));
            // Every occurrence of the character is counted: "a\b\c" holds two backslashes.
            Assert.Equal(2, BackupSettings.CountChar("a\\b\\c", '\\'));
        }

        [Fact]
        public void DefaultSourceIsTheGameFolderUnderApplicationData()
        {
            string config = Ui.Folder(".Minecraft/a.txt");
            string before = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // On Unix, .NET takes the ApplicationData folder from XDG_CONFIG_HOME, so the test
            // points that variable at its own folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                Assert.Equal(Path.Combine(config, ".Minecraft"), new BackupSettings().BaseDirectory);
            }
            finally
            {
                // The old value is restored even when the assertion fails, so the tests that
                // follow see the real environment.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", before);
            }
        }
    }
}
