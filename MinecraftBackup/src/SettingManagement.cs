/*
 * A dialog that edits the owner's BackupSetting. On Load it fills the three path boxes and the
 * four one-rule-per-line boxes from those settings. On OK it writes them back and closes. Cancel,
 * which Esc also triggers, closes without touching the settings. The dialog must be shown with a
 * Form1 as its owner, because both handlers read the settings through Owner.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BackupData;

namespace MinecraftBackup
{
    /// <summary>
    /// バックアップファイル設定。親の Form1.BackupSetting を編集する
    /// </summary>
    public class SettingManagement : Form
    {
        public SettingManagement()
        {
            InitializeComponent();
        }

        private void SettingManagement_Load(object sender, EventArgs e)
        {
            // If the dialog is shown without an owner, Owner is null and this line throws a
            // NullReferenceException. An owner that is not a Form1 makes the cast throw an
            // InvalidCastException.
            BackupSettings setting = ((Form1)this.Owner).BackupSetting;
            textBox1.Text = setting.BaseDirectory;
            textBox2.Text = setting.destDirectory;
            textBox3.Text = setting.copyDirectryName;
            textBox4.Lines = setting.TargetDirectory.ToArray();
            textBox5.Lines = setting.TargetFiles.ToArray();
            // The exclusion rules are read from the object that getFile() returns, not from the
            // settings themselves, and they are written back through AddExclusionDirectory and
            // AddExclusionFile.
            textBox6.Lines = setting.getFile().ExclusionDirectory.ToArray();
            textBox7.Lines = setting.getFile().ExclusionFiles.ToArray();
        }

        //OK：設定を書き戻して閉じる
        private void button1_Click(object sender, EventArgs e)
        {
            BackupSettings setting = ((Form1)this.Owner).BackupSetting;
            setting.BaseDirectory = textBox1.Text;
            setting.destDirectory = textBox2.Text;
            setting.copyDirectryName = textBox3.Text;
            // This has to stay ahead of the AddRange calls below, because List.AddRange only
            // appends to what is already in the list.
            setting.SettingClear();
            setting.TargetDirectory.AddRange(Rules(textBox4));
            setting.TargetFiles.AddRange(Rules(textBox5));
            foreach (string s in Rules(textBox6)) setting.AddExclusionDirectory(s);
            foreach (string s in Rules(textBox7)) setting.AddExclusionFile(s);
            // button1 has no DialogResult set in the designer, so the dialog closes here, and only
            // after every value has been written back. The three path boxes are copied as they
            // are, even when they are blank.
            this.DialogResult = DialogResult.OK;
        }

        //空行はルールにしない
        private static string[] Rules(TextBox textBox)
        {
            // Lines that are empty or hold only spaces are dropped, but the kept lines are not
            // trimmed. For example, "saves", "", "  " and " *.dat" give "saves" and " *.dat".
            return textBox.Lines.Where(s => s.Trim().Length != 0).ToArray();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "バックアップ元フォルダ";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(208, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(340, 25);
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(190, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "バックアップ先フォルダ";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(208, 44);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(340, 25);
            this.textBox2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "フォルダ名";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(208, 76);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(340, 25);
            this.textBox3.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(262, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "対象フォルダ (1行に1つ)";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(12, 130);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox4.Size = new System.Drawing.Size(262, 110);
            this.textBox4.TabIndex = 7;
            this.textBox4.WordWrap = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(286, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(262, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "対象ファイル (1行に1つ)";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(286, 130);
            this.textBox5.Multiline = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox5.Size = new System.Drawing.Size(262, 110);
            this.textBox5.TabIndex = 9;
            this.textBox5.WordWrap = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 248);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(262, 20);
            this.label6.TabIndex = 10;
            this.label6.Text = "除外フォルダ (1行に1つ)";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(12, 270);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox6.Size = new System.Drawing.Size(262, 110);
            this.textBox6.TabIndex = 11;
            this.textBox6.WordWrap = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(286, 248);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(262, 20);
            this.label7.TabIndex = 12;
            this.label7.Text = "除外ファイル (1行に1つ)";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(286, 270);
            this.textBox7.Multiline = true;
            this.textBox7.Name = "textBox7";
            this.textBox7.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox7.Size = new System.Drawing.Size(262, 110);
            this.textBox7.TabIndex = 13;
            this.textBox7.WordWrap = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(392, 388);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 27);
            this.button1.TabIndex = 14;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(473, 388);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 27);
            this.button2.TabIndex = 15;
            this.button2.Text = "キャンセル";
            // 
            // SettingManagement
            // 
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(560, 427);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1,
            this.textBox1,
            this.label2,
            this.textBox2,
            this.label3,
            this.textBox3,
            this.label4,
            this.textBox4,
            this.label5,
            this.textBox5,
            this.label6,
            this.textBox6,
            this.label7,
            this.textBox7,
            this.button1,
            this.button2});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingManagement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バックアップファイル設定";
            this.Load += new System.EventHandler(this.SettingManagement_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
