/*
 * A fixed-size window that shows a contact message above a read-only text box, so the address in
 * the box can be selected and copied but not edited.
 */
using System.Windows.Forms;

namespace MinecraftBackup
{
    /// <summary>
    /// 連絡先の表示
    /// </summary>
    public class Renraku : Form
    {
        public Renraku()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "ご連絡は下記のサイトからお願いします。";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 40);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(300, 25);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "http://download.example/";
            // 
            // Renraku
            // 
            this.ClientSize = new System.Drawing.Size(324, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1,
            this.textBox1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Renraku";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "連絡";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
