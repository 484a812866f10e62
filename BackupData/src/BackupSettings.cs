/*
 * Holds the settings for one backup run, builds the filtered list of files to copy, and hands that
 * list out in batches. A caller feeds candidate paths through AddFile, which checks them against
 * the target-directory rules and then the target-file rules. Matching paths go into the nested
 * CustomList, whose Add drops anything that matches the exclusion rules. getNextFiles then walks
 * that list with the shared EndFileCount cursor and raises EndFileEvent once the list is used up.
 * The settings can be written to and read back from a binary file, and getCopyDirectryName expands
 * $-placeholders into the destination folder name.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace BackupData
{
    /// <summary>
    /// Serializable so that settingExport and settingLoad can round-trip the whole object,
    /// including auto-property backing fields and the nested file list, through BinaryFormatter.
    /// </summary>
    [Serializable]
    public class BackupSettings
    {
        /// <summary>
        /// Backing field for BaseDirectory, kept separate so that settingExport and settingLoad can
        /// copy it directly without running the setter.
        /// </summary>
        string _BaseDirectory = null;
        /// <summary>
        /// String list whose hiding Add rejects paths that match ExclusionDirectory or
        /// ExclusionFiles; calls that go through a List&lt;string&gt; reference or AddRange reach
        /// the base Add and skip this filter.
        /// </summary>
        [Serializable()]
        public class CustomList:List<string>
        {
            public List<string> ExclusionFiles { get; set; }
            public List<string> ExclusionDirectory { get; set; }
            /// <summary>
            /// Used by Exclusion to strip the base prefix before matching plain directory names;
            /// BackupSettings.BaseDirectory's setter keeps it in sync.
            /// </summary>
            public string BaseDirectory { get; set; }

            public CustomList():base()
            {
                this.ExclusionDirectory = new List<string>();
                this.ExclusionFiles = new List<string>();
            }

            /// <summary>
            /// Directory exclusions are checked before file exclusions, and either match silently
            /// discards the item.
            /// </summary>
            public new void Add(string item)
            {
                if (this.Exclusion(item))
                    return;
                if (this.ExclusionFile(item))
                    return;

                base.Add(item);
            }

            /// <summary>
            /// Returns true on the first exclusion entry that matches. A rooted entry is a path
            /// prefix, an entry with * or ? is a wildcard, and anything else is a plain directory
            /// name.
            /// </summary>
            bool Exclusion(string path)
            {
                foreach (string ex in this.ExclusionDirectory)
                {
                    if (DirectoryCheck(ex))
                    {
                        if (path.StartsWith(ex))
                            return true;
                        else
                            continue;
                    }
                    if (ex.IndexOf('*') != -1 || ex.IndexOf('?') != -1)
                    {
                        // Non-anchored pattern with a trailing separator, matched against the
                        // file's folder plus a separator, so "sav*" matches any folder segment
                        // beginning with "sav" anywhere in the path.
                        if (WildCardToRegex(ex, false).IsMatch(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar))
                            return true;
                        else
                            continue;
                    }

                    // Example: BaseDirectory "C:\base", ex "logs", path "C:\base\logs\a.txt" gives
                    // "\logs\a.txt", which contains "\logs\", so the path is excluded; this step
                    // needs BaseDirectory to be non-null.
                    string absolutePath = path.Replace(this.BaseDirectory, "");
                    if (absolutePath.IndexOf(Path.DirectorySeparatorChar + ex + Path.DirectorySeparatorChar) != -1)
                    {
                        return true;
                    }

                }
                return false;
            }

            /// <summary>
            /// Rooted entries must equal the full path. Wildcard entries and plain names are
            /// compared only against the file name.
            /// </summary>
            bool ExclusionFile(string path)
            {
                foreach (string ex in this.ExclusionFiles)
                {
                    if (Path.IsPathRooted(ex))
                    {
                        if (ex == path)
                            return true;
                        else
                            continue;
                    }

                    // The first test handles ?-only patterns with a length check and an anchored
                    // regex; the second handles * with an unanchored, separator-free regex, so a
                    // match anywhere in the file name counts.
                    if (ex.IndexOf('*') != -1 || ex.IndexOf('?') != -1)
                    {
                        //*.txt対応
                        if (ex.IndexOf('*') == -1 &&
                            ex.Length == Path.GetFileName(path).Length &&
                            WildCardToRegex(ex).IsMatch(Path.GetFileName(path)))
                        {
                            return true;
                        }

                        string nextString = Path.GetFileName(path);

                        if (ex.IndexOf('*') != -1 && WildCardToRegex(ex, false, false).IsMatch(nextString))
                        {
                            return true;
                        }
                        continue;
                    }

                    if (Path.GetFileName(path) == ex)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Limits deserialization in settingLoad to the listed types; any other type name in the
        /// stream throws SerializationException before an object is built.
        /// </summary>
        sealed class SettingsBinder : SerializationBinder
        {
            static readonly Type[] AllowedTypes =
            {
                typeof(BackupSettings), typeof(CustomList), typeof(List<string>),
                typeof(string), typeof(string[]), typeof(DateTime)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is resolved from the stream's own name strings, and an unresolvable
                // name yields null and is rejected like a type that isn't listed.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || Array.IndexOf(AllowedTypes, type) == -1)
                    throw new SerializationException("Unexpected type in settings file: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// Keeps subscribed handlers out of the binary file, so exporting doesn't try to serialize
        /// the objects that listen to this event.
        /// </summary>
        [field:NonSerialized,]
        public event EventHandler EndFileEvent;

        /// <summary>
        /// Raised with a null sender and null args, so handlers must not rely on either.
        /// </summary>
        protected virtual void OnEndFile()
        {
            if (EndFileEvent != null)
            {
                EndFileEvent(null, null);
            }
        }

        public string destDirectory { get; set; }
        public string copyDirectryName { get; set; }
        public string BaseDirectory {
            get
            {
                return this._BaseDirectory;
            }
            // BackupFiles must already be assigned, because the setter also pushes the value into
            // the list's own BaseDirectory.
            set
            {
                this._BaseDirectory = value;
                this.BackupFiles.BaseDirectory = value;
            }
        }
        /// <summary>
        /// Files to back up, in insertion order; getNextFiles reads it by index using EndFileCount.
        /// </summary>
        CustomList BackupFiles;
        /// <summary>
        /// Cursor into BackupFiles for batched reads; BackupDataReset sets it back to zero.
        /// </summary>
        public int EndFileCount = 0;
        public short BackupThread { get; set; }
        public List<string> TargetFiles { get; set; }
        public List<string> TargetDirectory { get; set; }

        public bool EndBackup { get; set; }

        public string BackupName { get; set; }
        public DateTime BackupTime { get; set; }

        public BackupSettings():this(new CustomList()) { }

        public BackupSettings(CustomList FileList)
        {
            // Assigned first because the BaseDirectory setter below writes into this list.
            this.BackupFiles = FileList;

            // The base directory is set only if that folder exists under roaming application data;
            // otherwise it stays null.
            if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + ".Minecraft"))
            {
                this.BaseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + ".Minecraft";
            }

            this.TargetFiles = new List<string>();
            this.TargetDirectory = new List<string>();
            this.TargetFiles = new List<string>();
            this.destDirectory = "";
            this.EndFileCount = 0;
            this.EndBackup = false;
            // Default template, expanded by getCopyDirectryName.
            this.copyDirectryName = "MinecraftBackup $DATE";
            this.BackupName = "none";
        }

        public CustomList getFile()
        {
            return this.BackupFiles;
        }

        public void AddExclusionDirectory(string s)
        {
            this.BackupFiles.ExclusionDirectory.Add(s);
        }
        public void AddExclusionFile(string s)
        {
            this.BackupFiles.ExclusionFiles.Add(s);
        }
        public void Clear()
        {
            this.BackupFiles.Clear();
        }
        /// <summary>
        /// インスタンスに格納されたFileのList以外のクリア
        /// </summary>
        public void SettingClear()
        {
            this.BackupFiles.ExclusionDirectory.Clear();
            this.BackupFiles.ExclusionFiles.Clear();
            this.TargetDirectory.Clear();
            this.TargetFiles.Clear();
        }
        /// <summary>
        /// With no target directories every file moves on to the file-name filter; otherwise the
        /// first target that matches sends it on once and the loop stops.
        /// </summary>
        public void AddFile(string File)
        {
            if (this.TargetDirectory.Count != 0)
            {
                //TargetDirectory(Targetに指定されたディレクトリ群)だけ格納
                foreach (string Taget in this.TargetDirectory)
                {
                    //パスが記されている場合
                    if (DirectoryCheck(Taget))
                    {
                        if (File.StartsWith(Taget))
                        {
                            this.fileSearchToAdd(File);
                            break;
                        }
                        else
                            continue;
                    }

                    //このif文2回目くらいだけど、頭の都合で一回目の*と.と.jarを別々に判定してます(*.jarとか)
                    if (Taget.IndexOf('*') != -1 || Taget.IndexOf('?') != -1)
                    {
                        // ?-only targets go through SpeedDirectorySearch, which tests every folder
                        // segment; * targets must match the immediate parent folder name in full,
                        // for example "mod*" matches "C:\base\mods\a.jar" through the segment
                        // "mods".
                        if (Taget.IndexOf('*') == -1)
                        {
                            if (SpeedDirectorySearch(Taget, File))
                            {
                                this.fileSearchToAdd(File);
                                break;
                            }
                        }
                        else if (WildCardToRegex(Taget, true).IsMatch(GetDirectoryName(File)))
                        {
                            this.fileSearchToAdd(File);
                            break;
                        }
                        continue;
                    }

                    //*が入ってないくて、ディレクトリならOK
                    //Pathの機能使う
                    if ((Path.GetDirectoryName(File) + Path.DirectorySeparatorChar).IndexOf(Path.DirectorySeparatorChar + Taget + Path.DirectorySeparatorChar) != -1)
                    {
                        // Reached for a plain name. Example: target "mods" and file
                        // "C:\base\mods\a.jar" give "C:\base\mods\", which contains "\mods\".
                        this.fileSearchToAdd(File);
                        break;
                    }

                }
            }
            else
            {
                this.fileSearchToAdd(File);
            }
        }
        /// <summary>
        /// Goes through the inherited AddRange, so neither the target rules nor the exclusions are
        /// applied.
        /// </summary>
        public void AddFileRange(string[] Files)
        {
            this.BackupFiles.AddRange(Files);
        }

        /// <summary>
        /// targetDirectory以外に指定している場合に
        /// ファイルのサーチをしてAddしている
        /// </summary>
        void fileSearchToAdd(string Path)
        {
            // The parameter is named Path and hides System.IO.Path, so the path helpers below are
            // written fully qualified.
            if (this.TargetFiles.Count == 0)
            {
                this.BackupFiles.Add(Path);
                return;
            }


            foreach (string file in this.TargetFiles)
            {
                // Rooted targets must equal the path exactly; other targets are compared by file
                // name only.
                if (DirectoryCheck(file))
                {
                    if (Path == file)
                    {
                        this.BackupFiles.Add(Path);
                        break;
                    }
                    else
                        continue;
                }

                if (file.IndexOf('*') != -1 || file.IndexOf('?') != -1)
                {
                    // A ?-only pattern needs the same length and an anchored match, so "a?.txt"
                    // takes "ab.txt" but not "abc.txt"; a * pattern needs an anchored match on the
                    // whole name.
                    if (file.IndexOf('*') == -1)
                    {
                        //txt?
                        if (file.Length == System.IO.Path.GetFileName(Path).Length
                            && WildCardToRegex(file).IsMatch(System.IO.Path.GetFileName(Path)))
                        {
                            this.BackupFiles.Add(Path);
                            break;
                        }
                    }
                    else if (WildCardToRegex(file).IsMatch(System.IO.Path.GetFileName(Path)))
                    {
                        this.BackupFiles.Add(Path);
                        break;
                    }

                    continue;
                }

                // Both sides are reduced to file names, so a plain target such as "x\opt.txt"
                // still matches any file named "opt.txt".
                if (System.IO.Path.GetFileName(Path) == System.IO.Path.GetFileName(file))
                {
                    this.BackupFiles.Add(Path);
                    break;
                }

            }

        }

        /// <summary>
        /// Example with 5 files and Count 3: the first call returns 3 items and leaves the cursor
        /// at 3. The second returns 2 items, sets EndBackup and raises EndFileEvent. Later calls
        /// return an empty array and raise the event again.
        /// </summary>
        public string[] getNextFiles(int Count)
        {
            if (this.BackupFiles.Count == 0)
            {
                this.EndBackup = true;
                return new string[0];
            }

            // Count 0 returns the whole list without moving the cursor or setting EndBackup.
            if (Count == 0)
                return this.BackupFiles.ToArray();

            string[] Files = new string[Count];

            int i;
            for (i = 0; i < Count; i++)
            {
                // Reaching the end mid-batch leaves i below Count and the remaining slots null.
                if (EndFileCount >= this.BackupFiles.Count)
                {
                    EndBackup = true;
                    OnEndFile();
                    break;
                }
                Files[i] = this.BackupFiles[EndFileCount];
                EndFileCount++;
            }

            // A full batch is returned as is; a partial batch is copied without its null slots.
            if (i == Count && Files[i - 1] != null)
                return Files;

            List<string> Files2 = new List<string>();

            for (int ii = 0; ii < i; ii++)
            {
                if (Files[ii] != null)
                    Files2.Add(Files[ii]);
            }

            return Files2.ToArray();
        }

        /// <summary>
        /// Clears progress and the cached comment, so the next getCopyDirectryName call prompts
        /// again; the file list itself is kept.
        /// </summary>
        public void BackupDataReset()
        {
            this.EndBackup = false;
            this.EndFileCount = 0;
            this.TEMPCOMENNT = null;
            this.BackupTime = DateTime.MinValue;
        }

        /// <summary>
        /// Counts occurrences by length difference, for example "a\b\c" with '\' gives 5 - 3 = 2.
        /// </summary>
        public static int CountChar(string s, char c)
        {
            return s.Length - s.Replace(c.ToString(), "").Length;
        }

        /// <summary>
        /// パスが記されていたらTrue
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool DirectoryCheck(string s)
        {
            // The rule lists treat rooted entries as full paths and everything else as a name or
            // pattern.
            return Path.IsPathRooted(s);
        }

        /// <summary>
        /// MS-DOSのワイルドカードを使用して、正規表現パターンを取得する。
        /// </summary>
        /// <param name="wildCard">MS-DOSのワイルドカード</param>
        public static Regex WildCardToRegex(string wildCard, bool All = true, bool dir = true)
        {
            // 正規表現に使用される文字をエスケープする。（「?」と「*」以外）
            string pattern = wildCard;
            // Example "*.txt": the escaped text "\*\.txt" becomes ".*?\.txt", then "^.*?\.txt$"
            // when All is true.
            pattern = Regex.Escape(pattern);

            // 「\?」を「.」に戻す。（もう無くてもいいですよね？）
            pattern = pattern.Replace("\\?", ".");

            //　「\*」を「.*?」に戻す。
            pattern = pattern.Replace("\\*", ".*?");

            //先頭と終端にアンカーを打つ。
            //ライブラリファイル対策
            if (All)
            {
                // With All false and dir true, an escaped separator is appended and the pattern
                // stays unanchored; with both false the bare pattern is used.
                pattern = pattern.Insert(0, "^");
                pattern += "$";
            }
            else if (dir)
            {
                pattern += Regex.Escape(Path.DirectorySeparatorChar.ToString());
            }

            //MS-DOSのワイルドカードに対する正規表現のパターンを生成した。
            Regex dosWildCardPattern = new Regex(pattern, RegexOptions.Compiled);


            return dosWildCardPattern;
        }

        /// <summary>
        /// Returns only the last folder name of the file's directory, for example "C:\a\b\c.txt"
        /// gives "b".
        /// </summary>
        public static string GetDirectoryName(string s)
        {
            string k = Path.GetDirectoryName(s);

            // The start index is one past the last separator, and the length runs from there to
            // the end of the directory string.
            return k.Substring(k.LastIndexOf(Path.DirectorySeparatorChar) + 1, k.Length - k.LastIndexOf(Path.DirectorySeparatorChar) - 1);
        }

        /// <param name="wildcard">検索する文字列</param>
        /// <param name="file">経路</param>
        /// <returns>一致すればTrue</returns>
        bool SpeedDirectorySearch(string wildcard, string file)
        {
            // Tests each folder segment below BaseDirectory against a pattern and requires the
            // same length, for example "mod?" matches the segment "mods".
            string relativePath = "";
            //ファイルだったら、すぐにだせる
            if (System.IO.File.Exists(file))
            {
                relativePath = Path.GetDirectoryName(file);
            }


            // The folder is taken only if the file exists on disk; otherwise the empty string
            // splits into a single empty segment, which a non-empty pattern can't match.
            relativePath = relativePath.Replace(BaseDirectory, "");

            string[] relativePathArray = relativePath.Split(Path.DirectorySeparatorChar);

            foreach (string s in relativePathArray)
            {
                if (s.Length == wildcard.Length &&
                    WildCardToRegex(wildcard).IsMatch(s))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// コピー先のディレクトリ名を取得
        /// </summary>
        public string getCopyDirectryName()
        {
            // Reads the clock once, so every placeholder comes from the same instant.
            DateTime DATE = DateTime.Now;

            string ReturnString = copyDirectryName;

            // $DATETIME is replaced before $DATE, because $DATE is a prefix of it and would
            // otherwise leave "TIME" behind.
            ReturnString = ReturnString.Replace("$DATETIME", DATE.ToString("yyyy-MM-dd_HH.mm"));
            ReturnString = ReturnString.Replace("$DATE", DATE.ToString("yyyy-MM-dd"));
            ReturnString = ReturnString.Replace("$YEAR", DATE.Year.ToString());
            ReturnString = ReturnString.Replace("$MONTH", DATE.Month.ToString());
            ReturnString = ReturnString.Replace("$DAY", DATE.Day.ToString());
            ReturnString = ReturnString.Replace("$HOUR", DATE.Hour.ToString());
            ReturnString = ReturnString.Replace("$YEAR", DATE.Year.ToString());
            ReturnString = ReturnString.Replace("$MINUTE", DATE.Minute.ToString());
            ReturnString = ReturnString.Replace("$SECOND", DATE.Second.ToString());

            // The comment is asked for once and cached in TEMPCOMENNT, so repeated calls within a
            // run give the same folder name.
            if (ReturnString.IndexOf("$COMMENT") != -1)
            {
                if (this.TEMPCOMENNT == null)
                {
                    inputBox inpbox = new inputBox("コメント", "バックアップ先のフォルダ名に一言追加します。", "");
                    inpbox.ShowDialog();
                    ReturnString = ReturnString.Replace("$COMMENT", inpbox.result);
                    TEMPCOMENNT = inpbox.result;
                    inpbox.Dispose();
                }
                else
                    ReturnString = ReturnString.Replace("$COMMENT", this.TEMPCOMENNT);
            }

            // A separator is appended when missing; the template must be non-empty, because the
            // last character is read at index Length - 1.
            if (char.Parse(ReturnString.Substring(ReturnString.Length - 1, 1)) != Path.DirectorySeparatorChar)
                ReturnString = ReturnString + Path.DirectorySeparatorChar;


            return ReturnString;
        }
        
        //設定のエクスポートインポート
        public void settingExport(string Path)
        {
            // Copies the settings into a new instance and serializes that instance; the file list
            // and rule lists are shared by reference, not copied.
            FileStream fs = null;

            // Built by the constructor, so the file carries EndFileCount 0, EndBackup false and a
            // null TEMPCOMENNT, not this object's progress.
            BackupSettings bsc = new BackupSettings();

            bsc._BaseDirectory = this._BaseDirectory;
            bsc.BackupFiles = this.BackupFiles;
            bsc.BackupFiles.ExclusionDirectory = this.BackupFiles.ExclusionDirectory;
            bsc.BackupFiles.ExclusionFiles = this.BackupFiles.ExclusionFiles;
            bsc.BackupThread = this.BackupThread;
            bsc.BaseDirectory = this.BaseDirectory;
            bsc.copyDirectryName = this.copyDirectryName;
            bsc.destDirectory = this.destDirectory;
            bsc.TargetDirectory = this.TargetDirectory;
            bsc.TargetFiles = this.TargetFiles;
            bsc.BackupName = this.BackupName;
            bsc.BackupTime = this.BackupTime;

            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                fs = new System.IO.FileStream(Path, System.IO.FileMode.Create);
                // Works on FileMode.Create, so an existing file at Path is overwritten; the stream
                // is closed in finally even if serialization throws.
                bf.Serialize(fs, bsc);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Replaces this object's settings and file list with those read from Path; progress fields
        /// and the cached comment are left as they are.
        /// </summary>
        public void settingLoad(string Path)
        {
            BinaryFormatter bfc = new BinaryFormatter();
            // Without this binder the formatter would build whatever types the file names.
            bfc.Binder = new SettingsBinder();
            FileStream fs2 = null;

            try
            {
                fs2 = new System.IO.FileStream(Path, System.IO.FileMode.Open);
                BackupSettings createFromDataBackupSettings = (BackupSettings)bfc.Deserialize(fs2);

                this._BaseDirectory = createFromDataBackupSettings._BaseDirectory;
                // The loaded list, with its queued files and exclusions, replaces the current one.
                this.BackupFiles = createFromDataBackupSettings.BackupFiles;
                this.BackupFiles.ExclusionDirectory = createFromDataBackupSettings.BackupFiles.ExclusionDirectory;
                this.BackupFiles.ExclusionFiles = createFromDataBackupSettings.BackupFiles.ExclusionFiles;
                this.BackupThread = createFromDataBackupSettings.BackupThread;
                // Runs the setter after BackupFiles has been replaced, so the loaded list's
                // BaseDirectory is set again from the loaded value.
                this.BaseDirectory = createFromDataBackupSettings.BaseDirectory;
                this.copyDirectryName = createFromDataBackupSettings.copyDirectryName;
                this.destDirectory = createFromDataBackupSettings.destDirectory;
                this.TargetDirectory = createFromDataBackupSettings.TargetDirectory;
                this.TargetFiles = createFromDataBackupSettings.TargetFiles;
                //20181213 Ver1.47->1.48で追加
                this.BackupName = createFromDataBackupSettings.BackupName;
                this.BackupTime = createFromDataBackupSettings.BackupTime;
            }
            catch(Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs2 != null)
                    fs2.Close();
            }
        }

        /// <summary>
        /// Cache for the $COMMENT text used by getCopyDirectryName; null means no comment has been
        /// entered yet in this run.
        /// </summary>
        public string TEMPCOMENNT = null;
    }
}
