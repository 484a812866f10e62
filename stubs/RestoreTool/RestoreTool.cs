// 復元ツール (復元.exe) の代用品 (stand-in)。代用品であることを示す窓を一つ開き、
// その窓が閉じられると終わる。
using System.Windows.Forms;

/// <summary>
/// Application.Run blocks Main until the only window closes.
/// </summary>
static class RestoreTool
{
    static void Main()
    {
        Form form = new Form();
        form.Text = "復元";
        form.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "これは復元ツールの代用品です。" });
        Application.Run(form);
    }
}
