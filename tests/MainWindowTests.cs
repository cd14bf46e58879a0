using System.IO;
using System.Windows.Forms;
using Xunit;

namespace lorviVik.Tests
{
    public class MainWindowTests : RobotTest
    {
        public MainWindowTests(Board b) : base(b) { }

        [Fact]
        public void StartShowsTitleDisconnectedButtonAndTwelveRuleRows()
        {
            Form1 f = Show();
            Assert.Equal("Object User Interface _Proto_", f.Text);
            Button com = Ui.Get<Button>(f, "comButton");
            Assert.Equal("通信 切断中", com.Text);
            Assert.Equal(System.Drawing.Color.Red, com.BackColor);
            Assert.Equal(12, Ui.Get<CheckBox[]>(f, "on").Length);
        }

        [Fact]
        public void SavedRobotFileOpensWithTheSameValuesAndExitCloses()
        {
            Form1 f = Show();
            RobotInfo info = Ui.Get<RobotInfo>(f, "myRobotInfo");
            info.RoboName = "kun";
            info.ComName = "/dev/ttyUSB0";
            info.LayoutData[5].DispOn = true;
            info.LayoutData[5].BID = 2;
            info.LayoutData[5].SID = 7;
            info.LayoutData[5].HomePos = 90;
            string path = Path.Combine(dir, "kun.osf");
            Ui.Save(f, path);
            Assert.EndsWith("kun.osf", f.Text);

            Form1 g = Show();
            Assert.Single(Ui.Open(g, path));
            RobotInfo read = Ui.Get<RobotInfo>(g, "myRobotInfo");
            Assert.Equal("kun", read.RoboName);
            Assert.Equal("/dev/ttyUSB0", read.ComName);
            Assert.Equal(115200, read.ComBps);
            Assert.Equal(48, read.LayoutAmount);
            Assert.True(read.LayoutData[5].DispOn);
            Assert.Equal(new[] { 2, 7, 90 }, new[] { read.LayoutData[5].BID, read.LayoutData[5].SID, read.LayoutData[5].HomePos });
            Assert.False(read.LayoutData[4].DispOn);
            Assert.EndsWith("kun.osf", g.Text);

            Ui.Click(g, "終了ToolStripMenuItem");
            Assert.True(g.IsDisposed);
        }

        [Fact]
        public void RobotFileMissingASectionShowsError2()
        {
            File.WriteAllText(Path.Combine(dir, "bad.osf"), "<<NAME>>\nrobo\n<<COM>>\nCOM3\n");
            Form1 f = Show();
            var shown = Ui.Open(f, Path.Combine(dir, "bad.osf"));
            Assert.Equal("ファイルオープンエラー２", shown[1]);
            Assert.Equal("Object User Interface _Proto_", f.Text);
        }

        [Fact]
        public void SlotDialogSetsIdsAndStaysOpenOnNonDigits()
        {
            Form1 f = Show();
            var shown = Ui.Modal(() => Ui.Click(f, "ロボット構成ToolStripMenuItem"), grid =>
            {
                var inner = Ui.Modal(() => Ui.Get<sButton[]>(grid, "myButton")[2].PerformClick(), slot =>
                {
                    Ui.Get<TextBox>(slot, "bidTextBox").Text = "x1";
                    Assert.Equal(new[] { "入力エラー" }, Ui.Modal(() => Ui.Click(slot, "button1")));
                    Assert.True(slot.Visible);
                    Ui.Get<TextBox>(slot, "bidTextBox").Text = "3";
                    Ui.Get<TextBox>(slot, "sidTextBox").Text = "11";
                    Ui.Click(slot, "button1");
                });
                Assert.Equal(new[] { "サーボ情報登録" }, inner.ToArray());
                Assert.Equal("#3-11", Ui.Get<sButton[]>(grid, "myButton")[2].Text);
                grid.Close();
            });
            Assert.Equal(new[] { "サーボ構成登録" }, shown.ToArray());
            LayoutInfo slotInfo = Ui.Get<RobotInfo>(f, "myRobotInfo").LayoutData[2];
            Assert.True(slotInfo.DispOn);
            Assert.Equal(3, slotInfo.BID);
            Assert.Equal(11, slotInfo.SID);
        }

        [Fact]
        public void RobotNameDialogEditsTheName()
        {
            Form1 f = Show();
            Ui.Modal(() => Ui.Click(f, "ロボット名設定ToolStripMenuItem"), d =>
            {
                Ui.Get<TextBox>(d, "nameTextBox").Text = "tarou";
                Ui.Click(d, "button1");
            });
            Assert.Equal("tarou", Ui.Get<RobotInfo>(f, "myRobotInfo").RoboName);
        }

        [Fact]
        public void ComDialogEditsPortAndSpeedAndStaysOpenOnBadSpeed()
        {
            Form1 f = Show();
            Ui.Modal(() => Ui.Click(f, "cOM設定ToolStripMenuItem"), d =>
            {
                Assert.Equal("COM1000", Ui.Get<ComboBox>(d, "comComboBox").Text);
                Ui.Get<ComboBox>(d, "comComboBox").Text = "/tmp/ttyX";
                Ui.Get<TextBox>(d, "bpsTextBox").Text = "fast";
                Assert.Equal(new[] { "入力エラー" }, Ui.Modal(() => Ui.Click(d, "button1")));
                Assert.True(d.Visible);
                Ui.Get<TextBox>(d, "bpsTextBox").Text = "9600";
                Ui.Click(d, "button1");
            });
            RobotInfo info = Ui.Get<RobotInfo>(f, "myRobotInfo");
            Assert.Equal("/tmp/ttyX", info.ComName);
            Assert.Equal(9600, info.ComBps);
        }

        [Fact]
        public void HelpShowsTheCopyright()
        {
            Form1 f = Show();
            string text = null;
            var shown = Ui.Modal(() => Ui.Click(f, "ヘルプToolStripMenuItem"), m =>
            {
                text = Ui.Get<string>(m, "msgbox_text");
                m.Close();
            });
            Assert.Equal(new[] { "ヘルプ" }, shown.ToArray());
            Assert.Contains("(c)", text);
        }

        [Fact]
        public void MotionEditorOpensOnlyOnceARobotFileIsOpen()
        {
            Form1 f = Show();
            string text = null;
            Ui.Modal(() => Ui.Click(f, "モーション作成ToolStripMenuItem"), m =>
            {
                text = Ui.Get<string>(m, "msgbox_text");
                m.Close();
            });
            Assert.Equal("ロボット構成ファイルが開かれていません", text);
            Form1 g = Opened("COM1000");
            Assert.Equal(new[] { "モーション作成" }, Ui.Modal(() => Ui.Click(g, "モーション作成ToolStripMenuItem")).ToArray());
        }
    }
}
