namespace lorviVik
{
    partial class MortionMake
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ホームポジションToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.現在値をホームポジションに設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ホームポジションに移動ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.ホームポジションToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(292, 24);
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
            this.開くToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.開くToolStripMenuItem.Text = "開く";
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // ホームポジションToolStripMenuItem
            // 
            this.ホームポジションToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.現在値をホームポジションに設定ToolStripMenuItem,
            this.ホームポジションに移動ToolStripMenuItem});
            this.ホームポジションToolStripMenuItem.Name = "ホームポジションToolStripMenuItem";
            this.ホームポジションToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
            this.ホームポジションToolStripMenuItem.Text = "ホームポジション";
            // 
            // 現在値をホームポジションに設定ToolStripMenuItem
            // 
            this.現在値をホームポジションに設定ToolStripMenuItem.Name = "現在値をホームポジションに設定ToolStripMenuItem";
            this.現在値をホームポジションに設定ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.現在値をホームポジションに設定ToolStripMenuItem.Text = "現在値をホームポジションに設定";
            this.現在値をホームポジションに設定ToolStripMenuItem.Click += new System.EventHandler(this.現在値をホームポジションに設定ToolStripMenuItem_Click);
            // 
            // ホームポジションに移動ToolStripMenuItem
            // 
            this.ホームポジションに移動ToolStripMenuItem.Name = "ホームポジションに移動ToolStripMenuItem";
            this.ホームポジションに移動ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.ホームポジションに移動ToolStripMenuItem.Text = "ホームポジションに移動";
            this.ホームポジションに移動ToolStripMenuItem.Click += new System.EventHandler(this.ホームポジションに移動ToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "モーションファイル(*.omf)|*.omf";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "モーションファイル(*.omf)|*.omf";
            // 
            // MortionMake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MortionMake";
            this.Text = "モーション作成";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.TextBox addTextBox;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button upButton;
        private System.Windows.Forms.Button downButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.ListBox pauseListBox;
        private System.Windows.Forms.Button p1Button;
        private System.Windows.Forms.Button m1Button;
        private System.Windows.Forms.Button p5Button;
        private System.Windows.Forms.Button m5Button;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.TextBox playTextBox;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ホームポジションToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 現在値をホームポジションに設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ホームポジションに移動ToolStripMenuItem;
    }
}
