/*
 * A fixed-size dialog that shows a message above a one-line text box filled with a default value.
 * Its OK button, which Enter also presses, closes it with DialogResult.OK, and result then gives
 * whatever text the box holds.
 */
using System;
using System.Windows.Forms;

namespace BackupData
{
    /// <summary>
    /// 一行の文字列を入力してもらうダイアログ
    /// </summary>
    public class inputBox : Form
    {
        /// <summary>
        /// 入力された文字列
        /// </summary>
        public string result
        {
            get { return this.textBox1.Text; }
        }

        public inputBox(string title, string message, string defaultText)
        {
            // This has to run first, because label1 and textBox1 are null until
            // InitializeComponent creates them.
            InitializeComponent();
            this.Text = title;
            this.label1.Text = message;
            this.textBox1.Text = defaultText;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 36);
            this.label1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 48);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(360, 25);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(297, 82);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 27);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            // 
            // inputBox
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new System.Drawing.Size(384, 121);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "inputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
    }
}
