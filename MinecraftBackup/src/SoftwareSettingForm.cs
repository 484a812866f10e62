/*
 * A dialog that edits the owner's SoftwareSetting with four check boxes. Load copies the values
 * into the boxes, and OK copies them back. Both buttons close the dialog through their
 * DialogResult, and Enter and Esc map to them. The owner must be a Form1 for the cast in either
 * handler to work.
 */
using System;
using System.Windows.Forms;

namespace MinecraftBackup
{
    /// <summary>
    /// ソフトウェア設定。親の Form1.SoftwareSetting を編集する
    /// </summary>
    public class SoftwareSettingForm : Form
    {
        public SoftwareSettingForm()
        {
            InitializeComponent();
        }

        private void SoftwareSettingForm_Load(object sender, EventArgs e)
        {
            SoftwareSettings setting = ((Form1)this.Owner).SoftwareSetting;
            checkBox1.Checked = setting.UpdateCheck;
            checkBox2.Checked = setting.LastSettingLoad;
            checkBox3.Checked = setting.EndSound;
            checkBox4.Checked = setting.ListViewRefresh;
        }

        //OK：設定を書き戻す
        private void button1_Click(object sender, EventArgs e)
        {
            // The Click handler runs before the form closes with the button's DialogResult.OK, so
            // the values change only on OK. Cancel closes the dialog and leaves them as they were.
            SoftwareSettings setting = ((Form1)this.Owner).SoftwareSetting;
            setting.UpdateCheck = checkBox1.Checked;
            setting.LastSettingLoad = checkBox2.Checked;
            setting.EndSound = checkBox3.Checked;
            setting.ListViewRefresh = checkBox4.Checked;
        }

        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(300, 22);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "起動時に新しいバージョンを知らせる";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(12, 40);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(300, 22);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "起動時に前回のバックアップ設定を読み込む";
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(12, 68);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(300, 22);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "バックアップ終了時に音を鳴らす";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(12, 96);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(300, 22);
            this.checkBox4.TabIndex = 3;
            this.checkBox4.Text = "コピーしたファイルを一覧で色付けする";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(192, 132);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 27);
            this.button1.TabIndex = 4;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(273, 132);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 27);
            this.button2.TabIndex = 5;
            this.button2.Text = "キャンセル";
            // 
            // SoftwareSettingForm
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(360, 171);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkBox1,
            this.checkBox2,
            this.checkBox3,
            this.checkBox4,
            this.button1,
            this.button2});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ソフトウェア設定";
            this.Load += new System.EventHandler(this.SoftwareSettingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
