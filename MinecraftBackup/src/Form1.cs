/*
 * Backs up every file under a source folder by copying it into a new subfolder of a destination
 * folder, keeping the relative directory tree, and shows the file list in a list view.
 * backgroundWorker1 fills the shared BackupSetting list on a worker thread. Its completion handler
 * loads the list view in batches of 50 and can then call BackupStart, which runs filesCopyWorker
 * over batches of 200. Once the copy worker is idle, the one-second BackupCheck timer exports the
 * settings beside the backup and restores the buttons. BackupSetting keeps a read position that
 * both the list filling and the copying advance, so BackupDataReset must run before each pass.
 * UpdetaChecker downloads a comma-separated version record and the form reports whether it differs
 * from the running assembly version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackupData;
using System.Drawing;
using System.ComponentModel;
using System.Net;
using System.IO.Compression;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace MinecraftBackup
{
    /// <summary>
    /// Main window; settings files are read from and written beside the executable (Setting.ssd,
    /// LastBackup.sd).
    /// </summary>
    public class Form1 : Form
    {

        /// <summary>
        /// Shared by the UI-thread handlers and by the DoWork methods running on worker threads; it
        /// holds the source and destination paths, the file list and the read cursor used by
        /// getNextFiles and EndBackup.
        /// </summary>
        public BackupSettings BackupSetting { get; set; }

        /// <summary>
        /// Fore color given to a list item once its file copied, applied only when
        /// SoftwareSetting.ListViewRefresh is true; assigned once in the constructor.
        /// </summary>
        private readonly System.Drawing.Color color1;
        // プロパティ
        public SoftwareSettings SoftwareSetting { get; set; }

        /// <summary>
        /// One-shot timer: setText arms it with a display time and its Tick blanks the status label
        /// and stops it.
        /// </summary>
        private System.Windows.Forms.Timer StatusClearTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Polls once a second after a copy finishes or is stopped, and finalizes only when
        /// filesCopyWorker is no longer busy.
        /// </summary>
        private System.Windows.Forms.Timer BackupCheck = new System.Windows.Forms.Timer();
        /// <summary>
        /// List view built in code and added to Panel2 in place of the designer's hidden listView1;
        /// copy progress colors its items by the index found in BackupSetting.getFile().
        /// </summary>
        private MyListView myListView1 = new MyListView();
        private System.Media.SoundPlayer sound = new System.Media.SoundPlayer();
        /// <summary>
        /// When true, finishing the file listing goes on to start the copy, but only if the listing
        /// worker was also started with a true argument.
        /// </summary>
        private Boolean EndisBackupStart = true;
        /// <summary>
        /// Set true for /l or /c even when the given path fails its check, so Form1_Load still
        /// skips LastBackup.sd in that case.
        /// </summary>
        private Boolean ArgSetting = false;//引数で設定を指定した (前回の設定を読み込まない)

		/// <summary>
		/// Delegates with an empty array, so the constructor returns before any argument parsing.
		/// </summary>
		public Form1():this(new string[0])
		{
		}

        //コンストラクタ
        public Form1(string[] arg)
        {
			//
			// ColumnHeader 
			//
			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			// The column is configured before InitializeComponent; the control is attached only at
			// the Panel2 step below.
			columnHeader1.Text = "バックアップフォルダ";
			columnHeader1.Name = "Header";
			this.myListView1.Columns.Add(columnHeader1);
            this.myListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myListView1.GridLines = true;
            this.myListView1.Location = new System.Drawing.Point(0, 0);
            this.myListView1.MultiSelect = false;
            this.myListView1.Name = "listView1";
            this.myListView1.ShowItemToolTips = true;
            this.myListView1.Size = new System.Drawing.Size(448, 333);
            this.myListView1.TabIndex = 1;
            this.myListView1.UseCompatibleStateImageBehavior = false;
            this.myListView1.View = System.Windows.Forms.View.Details;
            // Must run before Panel2.Controls.Add, because splitContainer1 is created inside
            // InitializeComponent.
            InitializeComponent();

            this.splitContainer1.Panel2.Controls.Add(this.myListView1);
			// Arguments parsed below write into these fresh objects; Form1_Load may later replace
			// BackupSetting from LastBackup.sd unless ArgSetting is true.
			BackupSetting = new BackupSettings();
			SoftwareSetting = new SoftwareSettings();
			
			color1 = Color.FromArgb(0, 20, 208);

            //起動時の引数がなかったら
            if (arg.Length == 0) return;

            //設定ファイルを読み込む
            if (arg[0] == "/l") {//指定
                // With /l, arg[1] is a settings file path; if it is missing, the error message
                // uses show time 0, so it stays until another setText replaces it.
                if (File.Exists(arg[1]))//ファイルが存在するかどうかでそれぞれ
                {
                    BackupSetting.settingLoad(arg[1]);
                }
                else
                {
                    System.Media.SystemSounds.Hand.Play();
                    setText("引数解析エラー：指定の設定ファイルは存在しません。",0);
                }
            }
            
            //引数でバックアップ設定を読み取る
            if (arg[0] == "/c")
            {
                // Expected form is /c source destination folderName; each value is checked on its
                // own, so a rejected value leaves that field at its default while the others are
                // still applied.
                if (Directory.Exists(arg[1]))//ファイルが存在するかどうかでそれぞれ
                {
                    BackupSetting.BaseDirectory = arg[1];
                }
                else
                {
                    System.Media.SystemSounds.Hand.Play();
                    setText("引数解析エラー：指定のバックアップ元パスは存在しません。", 0);
                }
                // The destination only has to be a rooted path here; whether it exists is checked
                // later in BackupStart.
                if (Path.IsPathRooted(arg[2]))//ファイルが存在するかどうかでそれぞれ
                {
                    BackupSetting.destDirectory = arg[2];
                }
                else
                {
                    System.Media.SystemSounds.Hand.Play();
                    setText("引数解析エラー：指定のバックアップ先文字列はパスではありません。", 0);
                }

                Char[] invalidFileNameChars = Path.GetInvalidFileNameChars();//無効な文字配列の取得
                // The folder name is accepted only if it contains no character invalid in a file
                // name, e.g. "world1" is kept and "a|b" is rejected.
                if (arg[3].IndexOfAny(invalidFileNameChars) < 0)
                {
                    BackupSetting.copyDirectryName = arg[3];
                }
                else
                {
                    System.Media.SystemSounds.Hand.Play();
                    setText("引数解析エラー：ファイル名に使用できない文字が指定されています。", 0);
                }

            }
            
            // Computed after both branches, independent of whether their checks passed.
            ArgSetting = arg[0] == "/l" || arg[0] == "/c";

            //オプション：画面を表示しない
            if (SearchOption("/h", arg))
                WindowState = FormWindowState.Minimized;
            //オプション：バックアップを直ぐに開始する
            if (SearchOption("/s", arg))
            {
                // The worker's true argument is what lets backgroundWorker1_RunWorkerCompleted
                // call BackupStart, so /s lists and copies without any clicks.
                EndisBackupStart = true;//終了後にバックアップ開始
                backgroundWorker1.RunWorkerAsync(true);
            }
        
        }
        
        /// <summary>
        /// オプション検索
        /// </summary>
        /// <param name="s">完全一致</param>
        /// <param name="arg"></param>
        /// <returns>found</returns>
        private Boolean SearchOption(string s,string[] arg) {
            // Exact, case-sensitive match against every argument, including arg[0], so options may
            // appear anywhere; e.g. {"/l", "x.sd", "/h"} finds "/h".
            foreach (string chk in arg) {
                if (chk == s) {
                    return true;
                }
            }
                return false;
		}


        /// <summary>
        /// Default display time of 2800 ms before the status label is blanked.
        /// </summary>
        private void setText(string s)
        {
            setText(s, 2800);          
        }

        /// <summary>
        /// A showTime of 0 leaves the text in place and does not touch the clear timer; any other
        /// value sets the timer's interval and enables it.
        /// </summary>
        private void setText(string s, int showTime)
        {
            toolStripStatusLabel1.Text = s;
            if (showTime != 0)
            {
                StatusClearTimer.Interval = showTime;
                StatusClearTimer.Enabled = true;
            }
        }

        private void setProgress(int prgrs)
        {
            // 0, 100 and anything above 100 hide both the taskbar and status-bar progress; values
            // from 1 to 99 show the bar and set both to that percentage.
            switch (prgrs) {
                case 0:
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                    toolStripProgressBar1.Visible = false;
                    break;
                case 100:
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                    toolStripProgressBar1.Visible = false;
                    break;
                default:
                    if (prgrs >  100)
                    {
                        TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                        toolStripProgressBar1.Visible = false;
                        break;
                    }
                    if (!toolStripProgressBar1.Visible) toolStripProgressBar1.Visible = true;
                    TaskbarManager.Instance.SetProgressValue(prgrs, 100);
                    toolStripProgressBar1.Value = prgrs;
                    break;
            }
        }

        /// <summary>
        /// Loads software settings, wires the timers and the end-of-file event, starts the update
        /// check and then optionally restores the last backup settings, in that order.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Loaded first so that UpdateCheck and LastSettingLoad read further down reflect the
            // saved values rather than defaults.
            if (File.Exists(Path.Combine(Application.StartupPath, "Setting.ssd")))
            {
                SoftwareSetting.settingLoad(Path.Combine(Application.StartupPath, "Setting.ssd"));
            }
            
            // Width is taken from the hidden designer listView1, which fills the same panel, less
            // 4 pixels.
            this.myListView1.Columns[0].Width = listView1.Width - 4;
            this.myListView1.Focus();

            //ステータスクリア用タイマー
            StatusClearTimer.Tick += StatusClearTimer_Tick;

            //バックアップ状況確認タイマー
            BackupCheck.Tick += BackupCheck_Tick;
            // Only the interval is set here; the timer is started by
            // filesCopyWorker_RunWorkerCompleted or BackupStop.
            BackupCheck.Interval = 1000;//ms

            //コピー開始ボタンを押せないようにする
            commandLink2.Enabled = false;
            //バックアップ終了イベント
            BackupSetting.EndFileEvent += BackupSetting_EndFileEvent;
            
            //最新バージョン確認開始
            var e2 = new bool[3];
            // Index 0 true marks an automatic check with update checking turned off, which hides
            // the result unless the server flag says show; index 1 stays false, so errors and the
            // up-to-date message are not shown.
            e2[0] = !SoftwareSetting.UpdateCheck;
            // The worker runs on every load; the UpdateCheck setting only changes how much of its
            // result is displayed.
            UpdetaChecker.RunWorkerAsync(e2);
            

            // Restores the last used backup settings unless command-line settings were given.
            if (SoftwareSetting.LastSettingLoad && !ArgSetting)
            {
                if (File.Exists(Path.Combine(Application.StartupPath, "LastBackup.sd")))
                {
                    BackupSetting.settingLoad(Path.Combine(Application.StartupPath, "LastBackup.sd"));//設定ロード
                }
                
            }
        }

        /// <summary>
        /// バックアップ終了確認タイマー
        /// </summary>
        void BackupCheck_Tick(object sender, EventArgs e)
        {
            //ファイルコピーワーカーがコピーしていなければ
            if (filesCopyWorker.IsBusy == false)
            {
                
                //設定ファイルのエクスポート
                try
                {
                    // The path combines destDirectory with the BackupName chosen in BackupStart,
                    // so the settings land inside the backup folder; a failure only shows a status
                    // message.
                    BackupSetting.settingExport(Path.Combine(BackupSetting.destDirectory, BackupSetting.BackupName, "BackupDatas.bdata"));
                }
                catch (Exception)
                {
                    setText("設定ファイルのエクスポート中にエラー");                   
                }


                // Empty text with a 15-second timer clears the "[Now]" file name left by copy
                // progress.
                setText("",15000);
                this.Activate();//表示
                // Stopped right away so the finishing steps below run once per backup.
                BackupCheck.Stop();


                // Rewinds the read cursor so the next listing or copy starts from the first file.
                BackupSetting.BackupDataReset();
                fileToolStripMenuItem.Enabled = true;
                stopToolStripMenuItem.Enabled = false;
                startToolStripMenuItem.Enabled = true;
                commandLink1.Enabled = true;
                commandLink2.Enabled = true;
                panel2.Visible = false;


                // With end.wav beside the executable, it plays while the completion message box is
                // open and stops when it is dismissed; without the file only the system asterisk
                // sound plays and no message box appears.
                if (SoftwareSetting.EndSound)
                {
                    string endsoundpath = Path.Combine(Application.StartupPath, "end.wav");
                    if (File.Exists(endsoundpath))
                    {
                        sound.SoundLocation = endsoundpath;
                        if (sound != null)
                        {
                            sound.Stop();
                        }
                        sound.Play();
                        MessageBox.Show(this,"バックアップ処理が終了しました。","情報",MessageBoxButtons.OK,MessageBoxIcon.None);
                        sound.Stop();
                    }
                    else
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                    }

                }
            }

        }

        /// <summary>
        /// 古いファイルの削除
        /// </summary>
        /// <param name="Mode"></param>
        void OldFileDelete(SoftwareSettings.BackupModes Mode)
        {
            switch (Mode)
            {
            	case SoftwareSettings.BackupModes.Standard:
            		break;
            	case SoftwareSettings.BackupModes.SizeDelete:
            		var TotalSize = GetDirectoryFileSize(BackupSetting.destDirectory);
            		TotalSize = (long)Math.Floor(TotalSize / Math.Pow(2, 30));
            		break;
            	case SoftwareSettings.BackupModes.CountDelete:
            		break;
            	default:
            		break;
            }
            
        }

        void BackupSetting_EndFileEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ステータス初期化タイマー
        /// </summary>
        void StatusClearTimer_Tick(object sender, EventArgs e)
        {
            // Blanking and stopping here makes each timed setText a single delayed clear.
            toolStripStatusLabel1.Text = " ";
            StatusClearTimer.Stop();
        }

        void Form1_Shown(object sender, EventArgs e)
        {

        }

        private void Form1_Resize(object sender, EventArgs e)
        {
		// Wired to both the form's Resize and Panel2's Resize, keeping the single column 5 pixels
		// narrower than the panel.
		this.myListView1.Columns[0].Width = this.splitContainer1.Panel2.Width - 5;
        }
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	var bytes = GetDirectoryFileSize(BackupSetting.destDirectory);
        	// Whole gibibytes, rounded down: 2,684,354,560 bytes / 2^30 = 2.5, shown as "2 GB".
        	setText((Math.Floor(bytes / Math.Pow(2, 30))).ToString()+" GB");
        	    	
        }

        private void backUpItemSelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the dialog closes, buttons are enabled from the current paths: copying needs a
            // rooted destination and listing needs an existing source directory.
            SettingManagement dlg = new SettingManagement();
            
            dlg.ShowDialog(this);
            dlg.Dispose();

            if (System.IO.Path.IsPathRooted(BackupSetting.destDirectory))
            {
                commandLink2.Enabled = true;
                startToolStripMenuItem.Enabled = true;
                stopToolStripMenuItem.Enabled = false;
            }
            else
            {
                commandLink2.Enabled = false;
                startToolStripMenuItem.Enabled = false;
                stopToolStripMenuItem.Enabled = false;
            }

            if (Directory.Exists(BackupSetting.BaseDirectory))
            {
                commandLink1.Enabled = true;
            }
            else
            {
                commandLink1.Enabled = false;
            }
        }
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // True asks for the copy to start once the listing completes.
            BackStarting(true);                
        }
        
        /// <summary>
        /// If a listing is already running, the call only clears the status after 5 s; otherwise
        /// the cursor is rewound and the listing worker starts with the given flag.
        /// </summary>
        private void BackStarting(Boolean endIsBackupStart = false){
            if (backgroundWorker1.IsBusy == true)
            {
                setText("",5000);
                return;
            }
            BackupSetting.BackupDataReset();
            TaskbarManager.Instance.SetProgressValue(0, 100);//進捗
            setText("バックアップファイル一覧の取得を開始しました");
            backgroundWorker1.RunWorkerAsync(endIsBackupStart);
        }

        /// <summary>
        /// ファイル一覧を取得する非同期
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
        	// Runs on a worker thread; the list is emptied first so a repeated listing does not
        	// append duplicates.
        	BackupSetting.Clear();
        	String[] files = null;
        	
        	// Copied before any early return, so the completion handler sees the start-copy flag
        	// even when enumeration fails.
        	e.Result = e.Argument;
        	
        	BackgroundWorker bw = sender as BackgroundWorker;
            try
            {
                // Recursive enumeration of every file; any exception, such as a missing or
                // unreadable directory, is shown by errShow and leaves files null.
                files = Directory.GetFiles(BackupSetting.BaseDirectory, "*", System.IO.SearchOption.AllDirectories);
            }
            catch (Exception ex)
            {
                errShow(ex);
            }
            if (files == null) return;
            // Step between reports is one hundredth of the count: 1000 files give a step of 10,
            // reporting 1% at i = 10 up to 99% at i = 990. With fewer than 100 files the step is
            // 0, so only i = 0 reports 1%.
            int old = files.Length / 100;//ファイルの100%を計算
            short cnt = 0;

            for(int i = 0; i < files.Length; i++)
            {
                BackupSetting.AddFile(files[i]);
                if (i == old) {
                    old += files.Length / 100;
                    bw.ReportProgress(cnt + 1);
                    cnt++;
                }
            }
        }

        #region メソッド
        /// <summary>
        /// ディレクトリ内のファイルのサイズ
        /// </summary>
        public static long GetDirectoryFileSize(string stDirPath){
        	// Sums the sizes of all files under the path, recursing into every subdirectory.
        	return GetDirectoryFileSize(new DirectoryInfo(stDirPath)); 
        }
        
        /// <summary>
        /// ディレクトリ内のファイルのサイズ
        /// </summary>
        public static long GetDirectoryFileSize(DirectoryInfo hDirectoryInfo) { 
        	long lSize = 0; 
        	// Any unreadable directory makes GetFiles or GetDirectories throw, and the whole sum
        	// fails with it.
        	foreach (System.IO.FileInfo hFileInfo in hDirectoryInfo.GetFiles()) { 
        		lSize += hFileInfo.Length; 
        	}
        	foreach (System.IO.DirectoryInfo hSubDiinfo in hDirectoryInfo.GetDirectories()) {
        		lSize += GetDirectoryFileSize(hSubDiinfo);
        	} 
        	return lSize; }
       #endregion
        
        /// <summary>
        /// ファイル一覧取得が終わった後の処理
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the taskbar progress set during enumeration.
            TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);

			// List view is filled 50 paths at a time from BackupSetting's read cursor.
			short cnt = 50;
			
			var Strings = BackupSetting.getNextFiles(cnt);

			// BeginUpdate suppresses repainting until EndUpdate, so thousands of additions redraw
			// once.
			myListView1.BeginUpdate();//更新開始	
            myListView1.Items.Clear();
			
			// Stops when getNextFiles returns null or, after a batch, when EndBackup reports that
			// the cursor has reached the end.
			while (Strings != null)
			{
				foreach (string s in Strings)
				{
	                myListView1.Items.Add(new ListViewItem(s));
				}

				
				if (BackupSetting.EndBackup == true) {
					break;
				}
				
				Strings = BackupSetting.getNextFiles(cnt);
			}
            
            //  ListView更新完了
            myListView1.EndUpdate();//更新終了

            setText("処理が終了しました");
            // Enabled even when the listing failed and the list is empty.
            commandLink2.Enabled = true;
            

            // Both this field and the worker's argument must be true for the copy to start
            // automatically.
            if (EndisBackupStart)
            {
                //バックアップ開始
                if((bool)e.Result){
                	// BackupStart rewinds the cursor itself, so the position advanced by filling
                	// the list view does not affect the copy.
                	BackupStart(1);
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //  TaskBar特殊機能
            TaskbarManager.Instance.SetProgressValue(e.ProgressPercentage, 100);
            // Drives the status-bar bar, which hides itself once the reported value reaches 100 or
            // more.
            setProgress(e.ProgressPercentage);
        }

        private void commandLink1_Click(object sender, EventArgs e)
        {
        	// Default false: list only, without starting the copy.
        	BackStarting();
        }

        private void commandLink2_Click(object sender, EventArgs e)
        {
            BackupSetting.BackupDataReset();//一覧取得で進んだ位置を戻す (戻さないと一覧が空になる)
            // Uses a task dialog when the platform supports it, otherwise a yes/no message box;
            // either way confirming restarts the listing with true, so files are re-enumerated
            // before copying.
            if (TaskDialog.IsPlatformSupported)
            {
                using (TaskDialog Dialog = new TaskDialog())
                {
                    Dialog.Text = "バックアップ処理を開始します。\n処理には数分かかる場合があります。";
                    Dialog.Icon = TaskDialogStandardIcon.Information;
                    Dialog.InstructionText = "処理を開始を開始します";
                    Dialog.Caption = "確認";
                    var Button1 = new TaskDialogCommandLink("link1", "処理開始");
                    var Button2 = new TaskDialogCommandLink("link2", "キャンセル");
                    Button1.Click += delegate(object sender1, EventArgs e2) { 
                    	setText("バックアップを開始しました");
                    	backgroundWorker1.RunWorkerAsync(true);
                    	Dialog.Close();
                    };
                    Button2.Click += delegate(object sender1, EventArgs e2) { 
                    	Dialog.Close();
                    };
                    Dialog.Controls.Add(Button1);
                    Dialog.Controls.Add(Button2);
                    Dialog.Show();
                }
            }
            else
            {
                if (MessageBox.Show(this,
                                    "バックアップ処理を開始します。\n処理には数分かかる場合がありますが、実行しますか？",
                                    "確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    setText("バックアップを開始しました");
                    backgroundWorker1.RunWorkerAsync(true);
                }
            }
        }

        void BackupStart(short threadCount)
        {
            // Locks the menus and buttons until BackupCheck_Tick or ProgressChangeAll restores
            // them.
            fileToolStripMenuItem.Enabled = false;
            startToolStripMenuItem.Enabled = false;
            stopToolStripMenuItem.Enabled = true;
            commandLink1.Enabled = false;
            commandLink2.Enabled = false;//終わるまでできない
            BackupSetting.BackupDataReset();
            panel2.Visible = true;

            BackupArgument b = new BackupArgument();
            // Copy worker reads 200 paths per getNextFiles call.
            b.Count = 200;
            // Snapshot of the full file list, used only to turn a copied path into its list view
            // index.
            b.ListViewItem = BackupSetting.getFile();


            // The destination folder must already exist; otherwise a warning is shown and the
            // start and both command links stay disabled while the file menu is re-enabled.
            if (Directory.Exists(BackupSetting.destDirectory) == false)
            {
                fileToolStripMenuItem.Enabled = true;
                startToolStripMenuItem.Enabled = false;
                stopToolStripMenuItem.Enabled = true;
                commandLink1.Enabled = false;
                commandLink2.Enabled = false;
                MessageBox.Show("コピー先指定を指定してください", "警告");
                return;
            }
            try
            {
                // BackupName is assigned inside the expression so BackupCheck_Tick later exports
                // the settings into the same folder; if getCopyDirectryName throws, the error is
                // shown and no copy starts.
                b.CopyDirectry = Path.Combine(BackupSetting.destDirectory, BackupSetting.BackupName = BackupSetting.getCopyDirectryName());//終了時の設定ファイルも同じフォルダへ
            }
            catch (Exception e)
            {
                errShow(e);
                return;
            }
            // Recorded just before the copy worker starts.
            BackupSetting.BackupTime = System.DateTime.Now;
            label1.Text = "endCount:";
            filesCopyWorker.RunWorkerAsync(b);
            
        }

        /// <summary>
        /// Static and also called from worker threads. With a task dialog, "終了" closes with Ok and
        /// ends the process through Environment.Exit(0), while "続行" returns to the caller; the
        /// fallback message box only informs.
        /// </summary>
        public static void errShow(Exception ex) {
            if (TaskDialog.IsPlatformSupported)
            {
                using (TaskDialog Dialog = new TaskDialog())
                {
                    Dialog.Caption = "エラー";
                    Dialog.Icon = TaskDialogStandardIcon.Warning;
                    Dialog.InstructionText = "処理中にエラーが発生しました。";
                    Dialog.Text = ex.Message;
                    var Button1 = new TaskDialogButton();
                    Button1.Text = "終了";
                    Button1.Default = true;
                    Button1.Click += delegate(object sender2, EventArgs e2) { 
                    	Dialog.Close(TaskDialogResult.Ok);
                    };
                    Dialog.Controls.Add(Button1);
                    var Button2 = new TaskDialogButton();
                    Button2.Text = "続行";
                    Button2.Click += delegate(object sender3, EventArgs e3) { 
                    	Dialog.Close(TaskDialogResult.Cancel);
                    };
                    Dialog.Controls.Add(Button2);
                    Dialog.DetailsCollapsedLabel = "詳細を表示";
                    Dialog.DetailsExpandedLabel = "隠す";
                    Dialog.DetailsExpandedText = ex.StackTrace;
                    if (Dialog.Show() == TaskDialogResult.Ok)
                    {
                        Environment.Exit(0);
                    }
                }
            }
            else
            {
                MessageBox.Show("処理中にエラーが発生しました。\n" + ex.StackTrace,
                                "エラー",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ファイルコピー用ワーカー
        /// </summary>
        private void filesCopyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and reads the first batch from the cursor rewound by
            // BackupStart.
            BackupArgument arg = (BackupArgument)e.Argument;
            string[] filelist = BackupSetting.getNextFiles(arg.Count);
            BackgroundWorker bw = sender as BackgroundWorker;
            // Counts every attempted file, including failed ones, so it can exceed the number of
            // successful copies.
            int endcount = 0;
            while (true)
            {
                foreach (string s in filelist)
                {
                    BackupProgress bp = new BackupProgress();
                    endcount++;
                    // The destination is the source path with BaseDirectory replaced by the new
                    // backup folder, e.g. C:\saves\w\level.dat becomes D:\bk\b1\w\level.dat when
                    // C:\saves is replaced with D:\bk\b1; Replace is case-sensitive and replaces
                    // every occurrence.
                    if (fileCopy(s, s.Replace(BackupSetting.BaseDirectory,arg.CopyDirectry)) == true)
                    {
                        bp.endCount = endcount;
                        // IndexOf searches the whole snapshot for each file.
                        bp.endListViewItem = arg.ListViewItem.IndexOf(s);
                        bp.fileName = s;
                        bw.ReportProgress(0,bp);
                    }
                    else
                    {
                        // A failed copy is reported with percentage -1 and -1 fields so the
                        // progress handler only shows the file name as an error.
                        bp.endCount = -1;
                        bp.endListViewItem = -1;
                        bp.fileName = s;
                        bw.ReportProgress(-1,bp);
                    }
                    
                    // Cancellation is checked after each file, so a stop request takes effect once
                    // the current copy ends.
                    if (bw.CancellationPending == true) { e.Cancel = true; return; }
                }

                // Checked after each whole batch; the loop ends only here or through cancellation.
                if (BackupSetting.EndBackup) return;//完了
                filelist = BackupSetting.getNextFiles(arg.Count);
            }

        }



        /// <summary>
        /// 存在しない場合はディレクトリとかつくってファイルコピー、存在したら上書き
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <returns></returns>
        private bool fileCopy(string sourceFileName, string destFileName)
        {
            // Any exception, such as access denied or a file locked by another process, becomes a
            // false return instead of stopping the whole backup.
            try
            {
                //コピー先のディレクトリがなければ作成する
                string destDir = Path.GetDirectoryName(destFileName);
                // Creates the parent folder chain on demand, so the source tree is rebuilt under
                // the backup folder.
                if (Directory.Exists(destDir) == false)
                {
                    Directory.CreateDirectory(destDir);
                }

                //同じファイルが存在していたら、常に上書きする
                File.Copy(sourceFileName, destFileName, true);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        private void filesCopyWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread with the BackupProgress built by the copy worker.
            BackupProgress bp = (BackupProgress)e.UserState;

            // Failures only update label5 with the file name; the list item and counter are left
            // unchanged.
            if(e.ProgressPercentage == -1)
            {
                label5.Text = "エラー:" + bp.fileName;
                return;
            }

            // Coloring is optional because of its per-file cost; an index of -1 or a list changed
            // since the copy started throws and is caught as a display error.
            if (SoftwareSetting.ListViewRefresh == true)
            {
                try
                {
                    myListView1.Items[bp.endListViewItem].ForeColor = color1;
                }
                catch (Exception)
                {
                    setText("[表示エラー]");
                }
                
            }

            // Show time 0 keeps the current file name visible until the next report or the final
            // clear.
            setText("[Now]" + bp.fileName,0);
            label1.Text = "endCount:" + bp.endCount;            

            // Finishing steps run from here only if the worker is already idle when this report is
            // handled.
            ProgressChangeAll();
        }
        /// <summary>
        /// ファイルコピー用ワーカー終わった後
        /// </summary>
        private void filesCopyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A normal finish starts BackupCheck to do the export and reset; a cancelled run only
            // marks the label, since BackupStop already started the timer.
            if (e.Cancelled != true)
            {
                setText("バックアップ処理完了");
                label1.Text = label1.Text + "[end]";
                BackupCheck.Start();
                

            }
            else
            {
                setText("処理を停止");
                label1.Text = label1.Text + "[UserStop]";
            }
        }

        /// <summary>
        /// Restores the buttons and plays the end sound like BackupCheck_Tick, but without
        /// exporting settings, rewinding the cursor or showing a message box.
        /// </summary>
        private void ProgressChangeAll()
        {
            if (filesCopyWorker.IsBusy == false)
            {

                setText("",15000);

                //値初期化
                this.Activate();//表示
                BackupCheck.Stop();
                
                System.Media.SystemSounds.Asterisk.Play();
                fileToolStripMenuItem.Enabled = true;
                startToolStripMenuItem.Enabled = true;
                stopToolStripMenuItem.Enabled = false;
                commandLink1.Enabled = true;
                commandLink2.Enabled = true;
                panel2.Visible = false;

                if (SoftwareSetting.EndSound)
                {
                    string endsoundpath = Path.Combine(Application.StartupPath, "end.wav");
                    if (File.Exists(endsoundpath))
                    {
                        sound.SoundLocation = endsoundpath;
                        sound.Play();
                    }
                    else
                    {
                        System.Media.SystemSounds.Asterisk.Play();//大元の音を鳴らす
                    }

                }

            }
        }

        /// <summary>
        /// Shows the counter panel while the menu item is checked.
        /// </summary>
        private void StatsShowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //  情報ステータス表示切り替え
            panel2.Visible = StatsShowToolStripMenuItem.Checked;
        }

        private void softwareSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed as soon as it closes.
            SoftwareSettingForm dlg = new SoftwareSettingForm();
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BackupStop();
        }

        private void BackupStop()
        {
            // CancelAsync only requests a stop; the worker sees it after its current file.
            if (filesCopyWorker.IsBusy)
            	filesCopyWorker.CancelAsync();//処理停止
        	// Started even when nothing is copying, so the finishing steps run as soon as the
        	// worker is idle.
        	BackupCheck.Start();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            //情報保存
            bool bCancel = false;
            // Closing is refused while a copy is running; the user has to stop it first.
            if(filesCopyWorker.IsBusy != false){ bCancel = true;}
            if (bCancel)
            {
                e.Cancel = true;
                if (TaskDialog.IsPlatformSupported)
                {                
                    using (TaskDialog Dialog = new TaskDialog())
                    {
                        Dialog.Caption = "警告";
                        Dialog.InstructionText = "現在バックアップ処理が進行中です";
                        Dialog.Text = "ソフトウェアを終了するにはバックアップを停止してください。";
                        Dialog.Show();
                    }
                }
                else
                {
                    MessageBox.Show(this,
                                    "現在バックアップ処理が進行中です。\nソフトウェアを終了するにはバックアップを停止してください。",
                                    "警告",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }

            // Both files are written on every close attempt, including one just refused above.
            BackupSetting.settingExport(Path.Combine(Application.StartupPath, "LastBackup.sd"));
            SoftwareSetting.settingExport(Path.Combine(Application.StartupPath, "Setting.ssd"));
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Vista-style dialog when supported, otherwise the classic dialog filtered to *.sd.
            if (CommonFileDialog.IsPlatformSupported)
            {
                using (CommonSaveFileDialog dlg = new CommonSaveFileDialog())
                {
                    dlg.Title = "ファイルを保存";
                    dlg.DefaultExtension = "sd";
                    if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        BackupSetting.settingExport(dlg.FileName);
                    }
                }
            }
            else
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Title = "ファイルを保存";
                    dlg.Filter = "対応ファイル|*.sd";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        BackupSetting.settingExport(dlg.FileName);
                    }
                }
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Vista-style dialog sets no filter, so any existing file can be chosen; the
            // classic dialog is limited to *.sd.
            if (CommonFileDialog.IsPlatformSupported)
            {
                using (CommonOpenFileDialog dlg = new CommonOpenFileDialog())
                {
                    dlg.Multiselect = false;
                    dlg.Title = "ファイルを開く";
                    dlg.AllowNonFileSystemItems = false;
                    dlg.EnsureFileExists = true;
                    if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        BackupSetting.settingLoad(dlg.FileName);
                    }
                }
            }
            else
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Multiselect = false;
                    dlg.Title = "ファイルを開く";
                    dlg.Filter = "対応ファイル|*.sd";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        BackupSetting.settingLoad(dlg.FileName);
                    }
                }
            }
        }

		void commandLink3_Click(object sender, EventArgs e)
		{
			// The restore tool is expected beside the executable and is downloaded only when it is
			// missing and a network is available.
			if (!File.Exists(Path.Combine(Application.StartupPath, "復元.exe")))
			{
				if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
				{
					//存在しない場合はダウンロード
					try
					{
						using (WebClient wc = new WebClient())
						{
							wc.DownloadFile("http://download.example/sohuto/zip/minecraftBackup_Back.exe", Path.Combine(Application.StartupPath, "復元.exe"));
							wc.Dispose();
						}
					}
					catch (WebException)
					{
						// A failed download shows an information message, while any other
						// exception goes through errShow.
						MessageShow(this,"復元には現在対応していません。\n",
						            "情報",
						            MessageBoxButtons.OK,
						            TaskDialogStandardIcon.Information);
					}
					catch (Exception ex)
					{
						errShow(ex);
					}
				}
			}
			
			// Checked again so a tool downloaded just now is also launched.
			if (File.Exists(Path.Combine(Application.StartupPath, "復元.exe")))
			{
                // The main window stays hidden and the UI thread waits until the restore tool
                // exits, then the window is shown again.
                this.Hide();//自身を隠す
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "復元.exe"));
                p.WaitForExit();//復元ソフトが閉じるまで
                this.Show();
			}
		}
		
		/// <summary>
		/// メッセージ表示
		/// 
		/// </summary>
		/// <param name="text">表示するメッセージ</param>
		/// <param name="title">ウィンドウタイトルバーのテキスト</param>
		/// <param name="button">ボタンの種類</param>
		/// <param name="icon">アイコンの種類</param>
		/// <returns>dummy</returns>
		private DialogResult MessageShow(IWin32Window owner,string text,string title = "",MessageBoxButtons button = MessageBoxButtons.OK, TaskDialogStandardIcon icon=TaskDialogStandardIcon.None)
		{
			// Task dialog when supported, with the owner window's handle set; otherwise a message
			// box with the icon mapped to the nearest MessageBoxIcon.
			if (TaskDialog.IsPlatformSupported)
			{
                var Dialog = new TaskDialog();
                Dialog.Text = text;
                Dialog.Caption = title;
                Dialog.OwnerWindowHandle = owner.Handle;
                switch (button) {
                	case MessageBoxButtons.OK:
                		break;
                	case MessageBoxButtons.OKCancel:
                		break;
                	case MessageBoxButtons.AbortRetryIgnore:
                		break;
                	case MessageBoxButtons.YesNoCancel:
                		break;
                	case MessageBoxButtons.YesNo:
                		break;
                	case MessageBoxButtons.RetryCancel:
                		break;
                }
                Dialog.Icon = icon;
                Dialog.Show();
                Dialog.Dispose();
			}
			else {
				MessageBoxIcon small_icon = MessageBoxIcon.None;
				
				// Shield maps to Question; any icon not listed stays None.
				switch(icon){
					case TaskDialogStandardIcon.Error:
						small_icon = MessageBoxIcon.Error;
						break;
						case TaskDialogStandardIcon.Information:
						small_icon = MessageBoxIcon.Information;
						break;
					case TaskDialogStandardIcon.None:
						small_icon = MessageBoxIcon.None;
						break;
					case TaskDialogStandardIcon.Shield:
						small_icon = MessageBoxIcon.Question;
						break;
					case TaskDialogStandardIcon.Warning:
						small_icon = MessageBoxIcon.Warning;
						break;
				}
				MessageBox.Show(owner,
				                text,
				                title,
				                button,
				                small_icon);
			}
			// The result is always DialogResult.No, whatever the user clicked, so callers cannot
			// branch on it.
			return DialogResult.No;
		}

		
		void RenrakuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shown modelessly, so several of these windows can be open at once.
			Form frm = new Renraku();
            frm.Show();
		}

		void endToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close still goes through Form1_FormClosing, which can refuse while a copy runs.
			this.Close();
		}

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void UpdetaChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; e.Argument is the bool array built by Form1_Load or the
            // menu handler.
            UpdetaCheck returnUI = new UpdetaCheck();//初期化        

            // Without a network, only err and ShowMyversion are set, so the completion handler
            // shows a warning only for a manual check.
            if(!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()){
				returnUI.err = "ネットワーク問題が発生しました。";//メッセージがあったら
				returnUI.ShowMyversion = ((bool[])e.Argument)[1];
				e.Result = returnUI;
                return;
            }
            var args = (bool[])e.Argument;
        	
			// Temporary file beside the executable, deleted right after it is read.
			string saveTargetName = Application.StartupPath + @"\tempUpdataCheck.temp";
			
			//ダウンロード 保存		
			try {
				using (var wc = new WebClient()) {
					wc.DownloadFile("http://download.example/software/Update/MinecraftBackup", saveTargetName);
					wc.Dispose();
				}
			} catch (Exception ex) {
                // On download failure e.Result stays null, so the completion handler does nothing;
                // the error dialog appears only for a manual check.
                if (args[1]) errShow(ex);//最新バージョン確認から呼ばれたときだけ
				return;
			}
			
			// The record is split on commas: field 0 is the version, 1 the show flag, 2 the page
			// address and 3 the message text; a message containing commas is cut at its first
			// comma.
			string[] temp = System.IO.File.ReadAllText(saveTargetName,System.Text.Encoding.Default).Split(',');
        	File.Delete(saveTargetName);
			
        	//現在のソフトウェアバージョン
        	var asm = System.Reflection.Assembly.GetExecutingAssembly();
        	var now = asm.GetName().Version;
        	


        	//実際の処理について
        	returnUI = new UpdetaCheck();//初期化        	
        	// ShowMyversion marks a manual check, which allows errors and the up-to-date message
        	// to be shown.
        	if (args != null && args[1] == true)
        	{
        		returnUI.ShowMyversion = true;
        	}else{
        		returnUI.ShowMyversion = false;
        	}

            // loadeingHide marks an automatic check with update checking turned off.
            if (args != null && args[0] == true)
            {
                returnUI.loadeingHide = true;
            }
            else
            {
                returnUI.loadeingHide = false;
            }

            if (now.ToString() != temp[0]) 
            {
                // With fewer than four fields, e.Result stays null and nothing is shown.
                if (temp.Length < 4) return;//項目が足りない
                returnUI.NewVersion = true;
                returnUI.version = temp[0];
                returnUI.Message = temp[3];
                returnUI.Uri = temp[2];		
                // Only the exact text "on" lets the notice through when loadeingHide is set.
                if (temp[1] == "on") {
                  returnUI.Show = true;
                }
                else {
                  returnUI.Show = false;
                }
            }
        	else {
                returnUI.NewVersion = false;
                // Up to date on a hidden automatic check: no result, so nothing is shown.
                if (args != null && args[0] == true)
        	    return;
            }
            e.Result = returnUI;
        }

        /// <summary>
        /// Carries the check outcome from UpdetaChecker_DoWork to its completion handler on the UI
        /// thread.
        /// </summary>
        private class UpdetaCheck
        {
            public Boolean NewVersion { get; set; }
            public string Message { get; set; }
            public Boolean Show { get; set; }
            public string version { get; set; }
            public string Uri { get; set; }
            public string err { get; set; }//エラーメッセージがあったら、それを表示する
            public Boolean loadeingHide { get; set; }
            public Boolean ShowMyversion { get; set; }//このバージョン
        }

        /// <summary>
        /// http/httpsのアドレスかどうか
        /// </summary>
        private static bool IsWebUri(string s)
        {
            // Accepts only absolute http or https addresses, so Process.Start is never given a
            // local path or another scheme from the downloaded record.
            Uri uri;
            return Uri.TryCreate(s, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void UpdetaChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdetaCheck res = (UpdetaCheck)e.Result;
            // Null when the download failed, the record was short, or an up-to-date hidden check
            // ended early.
            if (res == null) return;
            if (res.err != null)
            {
                if (res.ShowMyversion) MessageShow(this, res.err, "エラー", MessageBoxButtons.OK, TaskDialogStandardIcon.Warning);
                return;
            }

            // An automatic check with updates turned off stays silent unless the record's flag is
            // "on".
            if (res.loadeingHide && res.Show == false) {
                return;
            }

            if (res.NewVersion) {
                //現在のソフトウェアバージョン
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                var now = asm.GetName().Version;
                if (TaskDialog.IsPlatformSupported)
                {
                    using (TaskDialog Dialog = new TaskDialog())
                    {
                        Dialog.Caption = "情報";
                        Dialog.InstructionText = "新しいバージョンが公開されています";
                        // Shows the listed and the running version, followed by the record's
                        // message.
                        Dialog.Text = "最新バージョン:" + res.version+"\n使用中のバージョン:"+now.ToString()+"\n";
                        Dialog.Text += res.Message;
                        Dialog.OwnerWindowHandle = this.Handle;
                        Dialog.StandardButtons = TaskDialogStandardButtons.Close;
                        var Button1 = new TaskDialogCommandLink("link1", "確認する");
                        Button1.Click += delegate(object sender1, EventArgs e2)
                        {
                            setText("ホームページを表示します。");
                            // The button opens the page only when the address passes IsWebUri,
                            // then closes the dialog.
                            if (IsWebUri(res.Uri)) System.Diagnostics.Process.Start(res.Uri);
                            Dialog.Close();
                        };
                        Dialog.Controls.Add(Button1);
                        Dialog.Show();
                    }
                }
                else
                {
                    // Fallback asks yes/no and opens the page only on Yes.
                    if (MessageBox.Show(this,
                                        "新しいバージョンが公開されています。\nダウンロードしますか？\n\n" + res.Message,
                                        "情報 MinecraftBackup",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (IsWebUri(res.Uri)) System.Diagnostics.Process.Start(res.Uri);
                    }
                }
			} else {
                if (res.loadeingHide && res.Show == false)
                {
                    return;
                }

                // "Latest version" is announced only for a manual check.
                if (res.ShowMyversion == false) {
                    return;
                }
            	System.Windows.Forms.MessageBox.Show("最新バージョンを使用しています。");
        	}

        }

        private void 最新バージョン確認ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ignored while a check is already running.
            if (UpdetaChecker.IsBusy) { return; }
            var e_2 = new bool[3];
            // Index 1 true allows error and up-to-date messages; index 0 stays false so nothing is
            // hidden.
            e_2[1] = true;
            UpdetaChecker.RunWorkerAsync(e_2);//バージョン表示
        }

        /// <summary>
        /// Container for designer components, disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, split container, command links, status strip and the three workers,
        /// and wires their events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backUpItemSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmanndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.StatsShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.その他ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenrakuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最新バージョン確認ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.commandLink2 = new Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink();
            this.commandLink1 = new Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink();
            this.commandLink3 = new Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.filesCopyWorker = new System.ComponentModel.BackgroundWorker();
            this.UpdetaChecker = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.cmanndToolStripMenuItem,
            this.その他ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(678, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backUpItemSelectToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.endToolStripMenuItem,
            this.testToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // backUpItemSelectToolStripMenuItem
            // 
            this.backUpItemSelectToolStripMenuItem.Name = "backUpItemSelectToolStripMenuItem";
            this.backUpItemSelectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B;
            this.backUpItemSelectToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.backUpItemSelectToolStripMenuItem.Text = "バックアップファイル設定(&B)";
            this.backUpItemSelectToolStripMenuItem.Click += new System.EventHandler(this.backUpItemSelectToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.openToolStripMenuItem.Text = "開く(&O)";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.saveToolStripMenuItem.Text = "保存(&S)";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // endToolStripMenuItem
            // 
            this.endToolStripMenuItem.Name = "endToolStripMenuItem";
            this.endToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.endToolStripMenuItem.Text = "終了(&X)";
            this.endToolStripMenuItem.Click += new System.EventHandler(this.endToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(285, 22);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Visible = false;
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // cmanndToolStripMenuItem
            // 
            this.cmanndToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator1,
            this.StatsShowToolStripMenuItem});
            this.cmanndToolStripMenuItem.Name = "cmanndToolStripMenuItem";
            this.cmanndToolStripMenuItem.Size = new System.Drawing.Size(86, 22);
            this.cmanndToolStripMenuItem.Text = "コマンド(&C)";
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S;
            this.startToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.startToolStripMenuItem.Text = "開始(&S)";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.stopToolStripMenuItem.Text = "停止(&C)";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // StatsShowToolStripMenuItem
            // 
            this.StatsShowToolStripMenuItem.CheckOnClick = true;
            this.StatsShowToolStripMenuItem.Name = "StatsShowToolStripMenuItem";
            this.StatsShowToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.StatsShowToolStripMenuItem.Text = "ステータス表示";
            this.StatsShowToolStripMenuItem.Click += new System.EventHandler(this.StatsShowToolStripMenuItem_Click);
            // 
            // その他ToolStripMenuItem
            // 
            this.その他ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.softwareSettingToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.RenrakuToolStripMenuItem,
            this.最新バージョン確認ToolStripMenuItem});
            this.その他ToolStripMenuItem.Name = "その他ToolStripMenuItem";
            this.その他ToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
            this.その他ToolStripMenuItem.Text = "その他";
            // 
            // softwareSettingToolStripMenuItem
            // 
            this.softwareSettingToolStripMenuItem.Name = "softwareSettingToolStripMenuItem";
            this.softwareSettingToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.softwareSettingToolStripMenuItem.Text = "ソフトウェア設定";
            this.softwareSettingToolStripMenuItem.Click += new System.EventHandler(this.softwareSettingToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Visible = false;
            // 
            // RenrakuToolStripMenuItem
            // 
            this.RenrakuToolStripMenuItem.Name = "RenrakuToolStripMenuItem";
            this.RenrakuToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.RenrakuToolStripMenuItem.Text = "連絡";
            this.RenrakuToolStripMenuItem.Click += new System.EventHandler(this.RenrakuToolStripMenuItem_Click);
            // 
            // 最新バージョン確認ToolStripMenuItem
            // 
            this.最新バージョン確認ToolStripMenuItem.Name = "最新バージョン確認ToolStripMenuItem";
            this.最新バージョン確認ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.最新バージョン確認ToolStripMenuItem.Text = "最新バージョン確認";
            this.最新バージョン確認ToolStripMenuItem.Click += new System.EventHandler(this.最新バージョン確認ToolStripMenuItem_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(448, 367);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Visible = false;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "バックアップファイル";
            this.columnHeader1.Width = 347;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 395);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(678, 23);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(663, 18);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "   ";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 21);
            this.toolStripProgressBar1.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(200, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            this.splitContainer1.Panel1.Controls.Add(this.commandLink3);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Panel2.Resize += new System.EventHandler(this.Form1_Resize);
            this.splitContainer1.Size = new System.Drawing.Size(678, 367);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.commandLink2);
            this.panel3.Controls.Add(this.commandLink1);
            this.panel3.Location = new System.Drawing.Point(0, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(224, 165);
            this.panel3.TabIndex = 5;
            // 
            // commandLink2
            // 
            this.commandLink2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.commandLink2.BackColor = System.Drawing.Color.PapayaWhip;
            this.commandLink2.Enabled = false;
            this.commandLink2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLink2.Location = new System.Drawing.Point(3, 74);
            this.commandLink2.MinimumSize = new System.Drawing.Size(160, 0);
            this.commandLink2.Name = "commandLink2";
            this.commandLink2.NoteText = "バックアップ処理を開始します";
            this.commandLink2.Size = new System.Drawing.Size(219, 87);
            this.commandLink2.TabIndex = 6;
            this.commandLink2.Text = "バックアップ開始";
            this.commandLink2.UseVisualStyleBackColor = false;
            this.commandLink2.Click += new System.EventHandler(this.commandLink2_Click);
            // 
            // commandLink1
            // 
            this.commandLink1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.commandLink1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLink1.Location = new System.Drawing.Point(3, 3);
            this.commandLink1.MinimumSize = new System.Drawing.Size(185, 0);
            this.commandLink1.Name = "commandLink1";
            this.commandLink1.NoteText = "対象ファイルを確認します";
            this.commandLink1.Size = new System.Drawing.Size(216, 65);
            this.commandLink1.TabIndex = 5;
            this.commandLink1.Text = "ファイル一覧取得";
            this.commandLink1.UseVisualStyleBackColor = true;
            this.commandLink1.Click += new System.EventHandler(this.commandLink1_Click);
            // 
            // commandLink3
            // 
            this.commandLink3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.commandLink3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commandLink3.Location = new System.Drawing.Point(6, 248);
            this.commandLink3.MinimumSize = new System.Drawing.Size(160, 0);
            this.commandLink3.Name = "commandLink3";
            this.commandLink3.NoteText = "";
            this.commandLink3.Size = new System.Drawing.Size(214, 42);
            this.commandLink3.TabIndex = 7;
            this.commandLink3.Text = "バックアップから復元";
            this.commandLink3.UseVisualStyleBackColor = true;
            this.commandLink3.Click += new System.EventHandler(this.commandLink3_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(3, 296);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(221, 68);
            this.panel2.TabIndex = 2;
            this.panel2.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.label5.Location = new System.Drawing.Point(-1, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(221, 23);
            this.label5.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "endCount:--";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(678, 367);
            this.panel1.TabIndex = 4;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // filesCopyWorker
            // 
            this.filesCopyWorker.WorkerReportsProgress = true;
            this.filesCopyWorker.WorkerSupportsCancellation = true;
            this.filesCopyWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.filesCopyWorker_DoWork);
            this.filesCopyWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.filesCopyWorker_ProgressChanged);
            this.filesCopyWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.filesCopyWorker_RunWorkerCompleted);
            // 
            // UpdetaChecker
            // 
            this.UpdetaChecker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdetaChecker_DoWork);
            this.UpdetaChecker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UpdetaChecker_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 418);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Form1";
            this.Text = "KMinecraftBackup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backUpItemSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmanndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        /// <summary>
        /// Hidden designer list; Form1_Load uses only its width to size myListView1's column.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        /// <summary>
        /// File-listing worker, with progress reporting and cancellation support turned on.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink commandLink1;
        private Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink commandLink2;
        /// <summary>
        /// Copy worker; progress reports carry BackupProgress objects in UserState.
        /// </summary>
        private System.ComponentModel.BackgroundWorker filesCopyWorker;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem StatsShowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem その他ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softwareSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink commandLink3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripMenuItem RenrakuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endToolStripMenuItem;
        /// <summary>
        /// Update-check worker, set up without progress reporting or cancellation support.
        /// </summary>
        private System.ComponentModel.BackgroundWorker UpdetaChecker;
        private System.Windows.Forms.ToolStripMenuItem 最新バージョン確認ToolStripMenuItem;
    }
}
