// Microsoft.WindowsAPICodePack の代用品 (stand-in)。NuGet にパッケージがなく、Mono には
// タスクダイアログ・シェルのファイルダイアログ・タスクバーがないので、Form1 が呼ぶメンバーだけを置く。
// IsPlatformSupported は false を返し、Form1 は MessageBox と WinForms のファイルダイアログを使う。
// タスクバーの呼び出しは何もせず、CommandLink は普通の Button。
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum TaskDialogStandardIcon { None, Warning, Error, Information, Shield }
    public enum TaskDialogResult { None, Ok, Cancel }
    [Flags]
    public enum TaskDialogStandardButtons { None = 0, Close = 0x20 }
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class TaskDialogButtonBase
    {
        public string Text { get; set; }
        public bool Default { get; set; }
        /// <summary>
        /// This event is never raised in this stub. In the library it fires when the button is
        /// clicked.
        /// </summary>
        public event EventHandler Click;
    }

    public class TaskDialogButton : TaskDialogButtonBase { }

    public class TaskDialogCommandLink : TaskDialogButtonBase
    {
        /// <summary>
        /// This stub ignores name. The library stores it as the control's Name.
        /// </summary>
        public TaskDialogCommandLink(string name, string text) { Text = text; }
    }

    /// <summary>タスクダイアログはこの環境にないので、Show は例外になる</summary>
    public class TaskDialog : IDisposable
    {
        /// <summary>
        /// The library returns true on Windows Vista and later.
        /// </summary>
        public static bool IsPlatformSupported { get { return false; } }
        public string Text { get; set; }
        public string Caption { get; set; }
        public string InstructionText { get; set; }
        public string DetailsCollapsedLabel { get; set; }
        public string DetailsExpandedLabel { get; set; }
        public string DetailsExpandedText { get; set; }
        public IntPtr OwnerWindowHandle { get; set; }
        public TaskDialogStandardIcon Icon { get; set; }
        public TaskDialogStandardButtons StandardButtons { get; set; }
        public List<TaskDialogButtonBase> Controls { get; } = new List<TaskDialogButtonBase>();
        /// <summary>
        /// Form1 has to check IsPlatformSupported before calling Show, otherwise this stub throws.
        /// </summary>
        public TaskDialogResult Show() { throw new PlatformNotSupportedException(); }
        public void Close() { }
        public void Close(TaskDialogResult result) { }
        public void Dispose() { }
    }

    /// <summary>シェルのファイルダイアログはこの環境にないので、ShowDialog は例外になる</summary>
    public abstract class CommonFileDialog : IDisposable
    {
        public static bool IsPlatformSupported { get { return false; } }
        public string Title { get; set; }
        public string FileName { get; set; }
        public bool EnsureFileExists { get; set; }
        public CommonFileDialogResult ShowDialog() { throw new PlatformNotSupportedException(); }
        public void Dispose() { }
    }

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool Multiselect { get; set; }
        public bool AllowNonFileSystemItems { get; set; }
    }

    public class CommonSaveFileDialog : CommonFileDialog
    {
        public string DefaultExtension { get; set; }
    }
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState { NoProgress }

    /// <summary>タスクバーがないので、何もしない</summary>
    public class TaskbarManager
    {
        public static TaskbarManager Instance { get; } = new TaskbarManager();
        public void SetProgressState(TaskbarProgressBarState state) { }
        public void SetProgressValue(int currentValue, int maximumValue) { }
    }
}

namespace Microsoft.WindowsAPICodePack.Controls.WindowsForms
{
    /// <summary>コマンドリンクの代わりの普通のボタン</summary>
    public class CommandLink : Button
    {
        public string NoteText { get; set; }
    }
}
