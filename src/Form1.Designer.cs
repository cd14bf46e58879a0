namespace lorviVik
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.モーション作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ロボット構成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ロボット名設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.通信設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.comButton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.talkTextBox = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timeButton = new System.Windows.Forms.Button();
            this.sensorReadButton = new System.Windows.Forms.Button();
            this.s1TextBox = new System.Windows.Forms.TextBox();
            this.s4TextBox = new System.Windows.Forms.TextBox();
            this.s3TextBox = new System.Windows.Forms.TextBox();
            this.s2TextBox = new System.Windows.Forms.TextBox();
            this.sensorRead12Button = new System.Windows.Forms.Button();
            this.ruleStartCheckBox = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.通信設定ToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(529, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // 開くToolStripMenuItem
            // 
            this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
            this.開くToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.開くToolStripMenuItem.Text = "開く";
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.モーション作成ToolStripMenuItem,
            this.ロボット構成ToolStripMenuItem,
            this.ロボット名設定ToolStripMenuItem});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.設定ToolStripMenuItem.Text = "設定";
            // 
            // モーション作成ToolStripMenuItem
            // 
            this.モーション作成ToolStripMenuItem.Name = "モーション作成ToolStripMenuItem";
            this.モーション作成ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.モーション作成ToolStripMenuItem.Text = "モーション作成";
            this.モーション作成ToolStripMenuItem.Click += new System.EventHandler(this.モーション作成ToolStripMenuItem_Click);
            // 
            // ロボット構成ToolStripMenuItem
            // 
            this.ロボット構成ToolStripMenuItem.Name = "ロボット構成ToolStripMenuItem";
            this.ロボット構成ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ロボット構成ToolStripMenuItem.Text = "ロボット構成";
            this.ロボット構成ToolStripMenuItem.Click += new System.EventHandler(this.ロボット構成ToolStripMenuItem_Click);
            // 
            // ロボット名設定ToolStripMenuItem
            // 
            this.ロボット名設定ToolStripMenuItem.Name = "ロボット名設定ToolStripMenuItem";
            this.ロボット名設定ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ロボット名設定ToolStripMenuItem.Text = "ロボット名設定";
            this.ロボット名設定ToolStripMenuItem.Click += new System.EventHandler(this.ロボット名設定ToolStripMenuItem_Click);
            // 
            // 通信設定ToolStripMenuItem
            // 
            this.通信設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cOM設定ToolStripMenuItem});
            this.通信設定ToolStripMenuItem.Name = "通信設定ToolStripMenuItem";
            this.通信設定ToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.通信設定ToolStripMenuItem.Text = "通信設定";
            // 
            // cOM設定ToolStripMenuItem
            // 
            this.cOM設定ToolStripMenuItem.Name = "cOM設定ToolStripMenuItem";
            this.cOM設定ToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.cOM設定ToolStripMenuItem.Text = "COM設定";
            this.cOM設定ToolStripMenuItem.Click += new System.EventHandler(this.cOM設定ToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            this.ヘルプToolStripMenuItem.Click += new System.EventHandler(this.ヘルプToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "ロボット情報ファイル(*.osf)|*.osf";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "ロボット情報ファイル(*.osf)|*.osf";
            // 
            // comButton
            // 
            this.comButton.Location = new System.Drawing.Point(25, 34);
            this.comButton.Name = "comButton";
            this.comButton.Size = new System.Drawing.Size(112, 23);
            this.comButton.TabIndex = 1;
            this.comButton.Text = "button1";
            this.comButton.UseVisualStyleBackColor = true;
            this.comButton.Click += new System.EventHandler(this.comButton_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(237, 34);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "B";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(148, 34);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "A";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // talkTextBox
            // 
            this.talkTextBox.Location = new System.Drawing.Point(148, 73);
            this.talkTextBox.Name = "talkTextBox";
            this.talkTextBox.Size = new System.Drawing.Size(143, 19);
            this.talkTextBox.TabIndex = 7;
            this.talkTextBox.Text = "ohayou";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(297, 73);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(78, 23);
            this.button6.TabIndex = 8;
            this.button6.Text = "TALK";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timeButton
            // 
            this.timeButton.Location = new System.Drawing.Point(323, 34);
            this.timeButton.Name = "timeButton";
            this.timeButton.Size = new System.Drawing.Size(75, 23);
            this.timeButton.TabIndex = 10;
            this.timeButton.Text = "今何時？";
            this.timeButton.UseVisualStyleBackColor = true;
            this.timeButton.Click += new System.EventHandler(this.timeButton_Click);
            // 
            // sensorReadButton
            // 
            this.sensorReadButton.Location = new System.Drawing.Point(148, 107);
            this.sensorReadButton.Name = "sensorReadButton";
            this.sensorReadButton.Size = new System.Drawing.Size(103, 23);
            this.sensorReadButton.TabIndex = 11;
            this.sensorReadButton.Text = "Sensor Read";
            this.sensorReadButton.UseVisualStyleBackColor = true;
            this.sensorReadButton.Click += new System.EventHandler(this.sensorReadButton_Click);
            // 
            // s1TextBox
            // 
            this.s1TextBox.Location = new System.Drawing.Point(257, 109);
            this.s1TextBox.Name = "s1TextBox";
            this.s1TextBox.Size = new System.Drawing.Size(34, 19);
            this.s1TextBox.TabIndex = 12;
            this.s1TextBox.Text = "xxx";
            // 
            // s4TextBox
            // 
            this.s4TextBox.Location = new System.Drawing.Point(377, 109);
            this.s4TextBox.Name = "s4TextBox";
            this.s4TextBox.Size = new System.Drawing.Size(34, 19);
            this.s4TextBox.TabIndex = 13;
            this.s4TextBox.Text = "xxx";
            // 
            // s3TextBox
            // 
            this.s3TextBox.Location = new System.Drawing.Point(337, 109);
            this.s3TextBox.Name = "s3TextBox";
            this.s3TextBox.Size = new System.Drawing.Size(34, 19);
            this.s3TextBox.TabIndex = 14;
            this.s3TextBox.Text = "xxx";
            // 
            // s2TextBox
            // 
            this.s2TextBox.Location = new System.Drawing.Point(297, 109);
            this.s2TextBox.Name = "s2TextBox";
            this.s2TextBox.Size = new System.Drawing.Size(34, 19);
            this.s2TextBox.TabIndex = 15;
            this.s2TextBox.Text = "xxx";
            // 
            // sensorRead12Button
            // 
            this.sensorRead12Button.Location = new System.Drawing.Point(148, 136);
            this.sensorRead12Button.Name = "sensorRead12Button";
            this.sensorRead12Button.Size = new System.Drawing.Size(103, 23);
            this.sensorRead12Button.TabIndex = 16;
            this.sensorRead12Button.Text = "Sensor Read12";
            this.sensorRead12Button.UseVisualStyleBackColor = true;
            this.sensorRead12Button.Click += new System.EventHandler(this.sensorRead12Button_Click);
            // 
            // ruleStartCheckBox
            // 
            this.ruleStartCheckBox.AutoSize = true;
            this.ruleStartCheckBox.Location = new System.Drawing.Point(25, 194);
            this.ruleStartCheckBox.Name = "ruleStartCheckBox";
            this.ruleStartCheckBox.Size = new System.Drawing.Size(72, 16);
            this.ruleStartCheckBox.TabIndex = 0;
            this.ruleStartCheckBox.Text = "判定開始";
            this.ruleStartCheckBox.UseVisualStyleBackColor = true;
            this.ruleStartCheckBox.CheckedChanged += new System.EventHandler(this.ruleStartCheckBox_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 167);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(146, 12);
            this.label9.TabIndex = 34;
            this.label9.Text = "＜＜＜センサールール＞＞＞";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 578);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.sensorRead12Button);
            this.Controls.Add(this.s2TextBox);
            this.Controls.Add(this.s3TextBox);
            this.Controls.Add(this.s4TextBox);
            this.Controls.Add(this.s1TextBox);
            this.Controls.Add(this.sensorReadButton);
            this.Controls.Add(this.timeButton);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.talkTextBox);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.comButton);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ruleStartCheckBox);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Object User Interface __Prototype__";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem モーション作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ロボット構成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通信設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem ロボット名設定ToolStripMenuItem;
        private System.Windows.Forms.Button comButton;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox talkTextBox;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button timeButton;
        private System.Windows.Forms.Button sensorReadButton;
        private System.Windows.Forms.TextBox s1TextBox;
        private System.Windows.Forms.TextBox s4TextBox;
        private System.Windows.Forms.TextBox s3TextBox;
        private System.Windows.Forms.TextBox s2TextBox;
        private System.Windows.Forms.Button sensorRead12Button;
        private System.Windows.Forms.CheckBox ruleStartCheckBox;
        private System.Windows.Forms.Label label9;
    }
}
