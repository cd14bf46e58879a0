/*
 * Edits one layout slot of a RobotInfo passed in by the caller. The slot's board and servo IDs and
 * its on/off flag are written back into the shared object only after both ID fields pass
 * validation. Otherwise the dialog stays open and shows an error.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lorviVik
{
    public class RobotMakeSub : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox onOffCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox sidTextBox;
        private System.Windows.Forms.TextBox bidTextBox;
        private System.Windows.Forms.Label label2;

        private int myId;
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
            this.onOffCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sidTextBox = new System.Windows.Forms.TextBox();
            this.bidTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(52, 122);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "登録";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // onOffCheckBox
            // 
            this.onOffCheckBox.AutoSize = true;
            this.onOffCheckBox.Location = new System.Drawing.Point(38, 35);
            this.onOffCheckBox.Name = "onOffCheckBox";
            this.onOffCheckBox.Size = new System.Drawing.Size(48, 16);
            this.onOffCheckBox.TabIndex = 1;
            this.onOffCheckBox.Text = "有効";
            this.onOffCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "サーボID";
            // 
            // sidTextBox
            // 
            this.sidTextBox.Location = new System.Drawing.Point(97, 82);
            this.sidTextBox.Name = "sidTextBox";
            this.sidTextBox.Size = new System.Drawing.Size(64, 19);
            this.sidTextBox.TabIndex = 3;
            // 
            // bidTextBox
            // 
            this.bidTextBox.Location = new System.Drawing.Point(97, 57);
            this.bidTextBox.Name = "bidTextBox";
            this.bidTextBox.Size = new System.Drawing.Size(64, 19);
            this.bidTextBox.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "ボードID";
            // 
            // RobotMakeSub
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 190);
            this.Controls.Add(this.bidTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.sidTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.onOffCheckBox);
            this.Controls.Add(this.button1);
            this.Name = "RobotMakeSub";
            this.Text = "サーボ情報登録";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public RobotMakeSub(int id, RobotInfo mRobotInfo)
        {
            InitializeComponent();

            myId = id;
            myRobotInfo = mRobotInfo;

            // The text boxes start from the stored IDs. The check box starts ticked whatever
            // DispOn holds, so saving turns the slot on unless the user unticks it.
            bidTextBox.Text = myRobotInfo.LayoutData[id].BID.ToString();
            sidTextBox.Text = myRobotInfo.LayoutData[id].SID.ToString();
            onOffCheckBox.Checked = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both fields must hold one to nine ASCII digits, so that they fit in an Int32;
            // full-width digits fail.
            if (Regex.IsMatch(sidTextBox.Text, @"^[0-9]{1,9}$") && Regex.IsMatch(bidTextBox.Text, @"^[0-9]{1,9}$"))
            {
                // The regex check above means Convert.ToInt32 cannot fail or overflow here.
                myRobotInfo.LayoutData[myId].BID = Convert.ToInt32(bidTextBox.Text);
                myRobotInfo.LayoutData[myId].SID = Convert.ToInt32(sidTextBox.Text);
                if (onOffCheckBox.Checked) myRobotInfo.LayoutData[myId].DispOn = true;
                else myRobotInfo.LayoutData[myId].DispOn = false;
                // The dialog closes only after a successful write. The error branch leaves the
                // form open so the user can correct the input.
                this.Close();
            }
            else
            {
                MessageBox.Show("サーボIDに数字が入力されていません。半角数字を入力してください。","入力エラー");
            }
        }
    }
}
