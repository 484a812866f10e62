using System.Windows.Forms;

namespace MinecraftBackup
{
    /// <summary>
    /// バックアップファイル一覧の ListView
    /// </summary>
    class MyListView : ListView
    {
    }
}
