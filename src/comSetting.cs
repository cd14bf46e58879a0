using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace lorviVik
{
    public class comSetting : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox bpsTextBox;

        private RobotInfo myRobotInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bpsTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(70, 90);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "登録";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "COMポート";
            // 
            // comComboBox
            // 
            this.comComboBox.Location = new System.Drawing.Point(90, 20);
            this.comComboBox.Name = "comComboBox";
            this.comComboBox.Size = new System.Drawing.Size(110, 20);
            this.comComboBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "通信速度";
            // 
            // bpsTextBox
            // 
            this.bpsTextBox.Location = new System.Drawing.Point(90, 50);
            this.bpsTextBox.Name = "bpsTextBox";
            this.bpsTextBox.Size = new System.Drawing.Size(110, 19);
            this.bpsTextBox.TabIndex = 1;
            // 
            // comSetting
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 130);
            this.Controls.Add(this.bpsTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "comSetting";
            this.Text = "COM設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public comSetting(RobotInfo mRobotInfo)
        {
            InitializeComponent();

            myRobotInfo = mRobotInfo;

            // The list offers the ports found; a device path can also be typed in.
            comComboBox.Items.AddRange(SerialPort.GetPortNames());
            comComboBox.Text = myRobotInfo.ComName;
            bpsTextBox.Text = myRobotInfo.ComBps.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (Regex.IsMatch(bpsTextBox.Text, @"^[0-9]{1,9}$"))
            {
                myRobotInfo.ComName = comComboBox.Text;
                myRobotInfo.ComBps = Convert.ToInt32(bpsTextBox.Text);
                this.Close();
            }
            else
            {
                MessageBox.Show("通信速度に数字が入力されていません。半角数字を入力してください。", "入力エラー");
            }
        }
    }
}
