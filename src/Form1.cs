/*
 * Main window of a robot control tool. It loads and saves the robot setup (name, serial port, baud
 * rate and a servo layout) as a text file split by marker lines, and opens the serial port. It
 * plays motion files by sending servo positions to up to four boards: runMortion reads a .omf file
 * and fills bidExsist from the layout, servoMoveAll turns each pose into the shared cPos table,
 * and sndServoData writes that table out. Sensor values come back by sending a request, waiting
 * and then reading. A timer repeats that exchange and runs the motion named by any matching rule
 * row built in the constructor; every serial step first passes comChk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace lorviVik
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Robot setup shared by reference with the COM, layout, name and motion dialogs, so their
        /// edits show up here and in the saved file.
        /// </summary>
        private RobotInfo myRobotInfo;
        private string windowName;
        /// <summary>
        /// File name from the last open or save dialog, kept without its folder; it is set before
        /// the file is read, so it stays set even when the open fails.
        /// </summary>
        private string openFileName;
        /// <summary>
        /// Set only after an open or save succeeds; motion creation is refused while it is empty.
        /// </summary>
        private string myFileName;
        /// <summary>
        /// Current target value of each servo, indexed by board (0..3) and servo (0..11); values
        /// persist between poses, so a servo a pose does not touch is resent with its last target.
        /// </summary>
        private int[,] cPos;
        /// <summary>
        /// Which of the four boards appear in the layout; runMortion fills it and sndServoData
        /// sends frames only for boards marked true.
        /// </summary>
        private bool[] bidExsist;

        //センサールールコンポーネント
        private Label[] ga;
        private Label[] kara;
        private Label[] notoki;
        private Label[] wojikou;
        private CheckBox[] on;
        private ComboBox[] sensorComboBox;
        private TextBox[] minTextBox;
        private TextBox[] maxTextBox;
        private TextBox[] motionNameTextBox;
        /// <summary>
        /// Number of sensor rule rows; it sizes every rule array and bounds the rule loop in
        /// timer1_Tick.
        /// </summary>
        private int componentAmout;
        private SerialPort serialPort1;

        /// <summary>
        /// Builds the designer controls, sets the serial defaults and the disconnected look of
        /// comButton, and then adds the sensor rule rows.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            //making the objects used in this class
            myRobotInfo = new RobotInfo();
            //default setting of Form1    

            windowName = "Object User Interface _Proto_";
            this.Text = windowName;
            openFileName = "";
            // Placeholder port name; comButton_Click refuses to open when the configured ComName
            // equals this same value.
            serialPort1.PortName = "COM1000";
            serialPort1.BaudRate = 115200;
            serialPort1.ReadBufferSize = 10000000;
            // comButton's Text is also the connection state that comButton_Click tests, so this
            // exact string must match there.
            comButton.Text = "通信 切断中";
            comButton.ForeColor=System.Drawing.Color.White    ;
            comButton.BackColor=System.Drawing.Color.Red ;
            myFileName = "";

            cPos = new int [4 , 12];

            bidExsist = new bool [4];

            //センサールールコンポーネントの動的登録
            componentAmout = 12;
            ga = new Label[componentAmout];
            kara = new Label[componentAmout];
            notoki = new Label[componentAmout];
            wojikou = new Label[componentAmout];
            on = new CheckBox[componentAmout];
            sensorComboBox = new ComboBox[componentAmout];
            minTextBox = new TextBox[componentAmout];
            maxTextBox = new TextBox[componentAmout];
            motionNameTextBox = new TextBox[componentAmout];
            // Each pass builds one rule row, read left to right as sensor, min, max, motion name;
            // row c sits 25 pixels below row c-1, so row 11 is at y = 505, inside the 578-pixel
            // client height.
            for (int c = 0; c < componentAmout; c++)
            {
                //ONチェックボックス
                on[c] = new CheckBox();
                on[c].Location = new System.Drawing.Point(25, 230 + 25 * c);
                on[c].Size = new System.Drawing.Size(40, 16);
                on[c].Text = "ON";
                this.Controls.Add(on[c]);

                //コンボボックス
                sensorComboBox[c] = new ComboBox();
                sensorComboBox[c].Location = new System.Drawing.Point(71, 225 + 25 * c);
                sensorComboBox[c].Size = new System.Drawing.Size(56, 19);
                sensorComboBox[c].Items.Add("S1");
                sensorComboBox[c].Items.Add("S2");
                sensorComboBox[c].Items.Add("S3");
                sensorComboBox[c].Items.Add("S4");
                // Starts each row on S1 so timer1_Tick normally gets index 0 to 3; its default
                // branch only covers the case of no selection.
                sensorComboBox[c].SelectedIndex = 0;
                this.Controls.Add(sensorComboBox[c]);

                //「が」ラベル
                ga[c] = new Label();
                ga[c].Location = new System.Drawing.Point(142, 234 + 25 * (c));
                ga[c].Size = new System.Drawing.Size(15, 12);
                ga[c].Text = "が";
                this.Controls.Add(ga[c]);

                //テキストボックス（Min)
                minTextBox[c] = new TextBox();
                minTextBox[c].Location = new System.Drawing.Point(164, 230 + 25 * c);
                minTextBox[c].Size = new System.Drawing.Size(30, 19);
                // With Min and Max left at 999, a rule never matches in timer1_Tick, because there
                // each sensor value comes from one byte and so is 0 to 255.
                minTextBox[c].Text = "999";
                this.Controls.Add(minTextBox[c]);

                //「〜」ラベル
                kara[c] = new Label();
                kara[c].Location = new System.Drawing.Point(200, 236 + 25 * c);
                kara[c].Size = new System.Drawing.Size(17, 12);
                kara[c].Text = "～";
                this.Controls.Add(kara[c]);

                //テキストボックス（Max)
                maxTextBox[c] = new TextBox();
                maxTextBox[c].Location = new System.Drawing.Point(224, 230 + 25 * c);
                maxTextBox[c].Size = new System.Drawing.Size(30, 19);
                maxTextBox[c].Text = "999";
                this.Controls.Add(maxTextBox[c]);

                //「のとき」ラベル
                notoki[c] = new Label();
                notoki[c].Location = new System.Drawing.Point(260, 236 + 25 * c);
                notoki[c].Size = new System.Drawing.Size(32, 12);
                notoki[c].Text = "のとき";
                this.Controls.Add(notoki[c]);

                //　モーションネームテキストボックス
                motionNameTextBox[c] = new TextBox();
                motionNameTextBox[c].Location = new System.Drawing.Point(299, 230 + 25 * c);
                motionNameTextBox[c].Size = new System.Drawing.Size(80, 19);
                // An empty name makes a matching rule do nothing, because timer1_Tick skips blank
                // names.
                motionNameTextBox[c].Text = "";
                this.Controls.Add(motionNameTextBox[c]);

                //「を実行」ラベル
                wojikou[c] = new Label();
                wojikou[c].Location = new System.Drawing.Point(384, 236 + 25 * c);
                wojikou[c].Size = new System.Drawing.Size(38, 12);
                wojikou[c].Text = "を実行";
                this.Controls.Add(wojikou[c]);


            }

            
        }

        /// <summary>
        /// Opens the COM dialog modally on the shared RobotInfo, so comButton_Click picks up its
        /// port and baud rate on the next connect.
        /// </summary>
        private void cOM設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            comSetting comForm = new comSetting(myRobotInfo);
            comForm.ShowDialog();
            
        }

        /// <summary>
        /// Opens the layout dialog modally on the shared RobotInfo; the layout it edits is what
        /// saving writes and what motions use.
        /// </summary>
        private void ロボット構成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RobotMake robotFrom = new RobotMake (myRobotInfo);

            robotFrom.ShowDialog();
            
        }

        private void ヘルプToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("(c)Example Robotics Co.", "ヘルプ");
        }

        /// <summary>
        /// Reads a setup file by looking for each marker in a fixed order and taking the line after
        /// it. A marker loop skips any other lines before its marker, so markers out of order or
        /// missing end in EOF and set the error flag. Fields read before the error stay in
        /// myRobotInfo even though the error message is shown.
        /// </summary>
        private void 開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.IO.StreamReader sr = null;
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string readLine = "";
                    string readLine2 = "";
                    bool fileErrorFlag = false;
                    int tempIndex = 0;

                    // Only the file name is kept, so the reader below opens it relative to the
                    // current directory.
                    openFileName = System.IO.Path.GetFileName(openFileDialog1.FileName);
                    sr = new System.IO.StreamReader(openFileName);

                    // After EOF, ReadLine keeps returning null, so every later marker loop also
                    // ends at once with the error flag set.
                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<NAME>>")
                        {
                            myRobotInfo.RoboName = sr.ReadLine();
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }

                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<COM>>")
                        {
                            myRobotInfo.ComName = sr.ReadLine();
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }

                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<BPS>>")
                        {
                            // A value that is not a number makes Convert throw; the catch shows
                            // the first error message instead of the second.
                            myRobotInfo.ComBps = Convert.ToInt32(sr.ReadLine());
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }

                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<LAYOUTX>>")
                        {
                            myRobotInfo.LayoutAmountX = Convert.ToInt32(sr.ReadLine());
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }

                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<LAYOUTY>>")
                        {
                            myRobotInfo.LayoutAmountY = Convert.ToInt32(sr.ReadLine());
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }

                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<LAYOUTAMOUNT>>")
                        {
                            myRobotInfo.LayoutAmount = Convert.ToInt32(sr.ReadLine());
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }
                    while (true)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == "<<LAYOUTDATA>>")
                        {
                            break;
                        }
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                    }
                    // Each layout line is "index,DispOn,BID,SID,HomePos"; for example
                    // "2,True,1,5,128" gives DispOn true, BID 1, SID 5 and HomePos 128, and the
                    // leading index is dropped.
                    for (int c = 0; c < myRobotInfo.LayoutAmount; c++)
                    {
                        readLine = sr.ReadLine();
                        if (readLine == null)
                        {
                            fileErrorFlag = true;
                            break;
                        }
                        tempIndex = readLine.IndexOf(',');
                        readLine = readLine.Remove(0, tempIndex + 1);

                        tempIndex = readLine.IndexOf(',');
                        readLine2 = readLine.Substring(0, tempIndex);
                        // Any text other than exactly "False" turns DispOn on; the saver writes
                        // bool.ToString(), which gives "True" or "False".
                        if (readLine2 == "False") myRobotInfo.LayoutData[c].DispOn = false;
                        else myRobotInfo.LayoutData[c].DispOn = true;

                        readLine = readLine.Remove(0, tempIndex + 1);
                        tempIndex = readLine.IndexOf(',');
                        myRobotInfo.LayoutData[c].BID = Convert.ToInt32(readLine.Substring(0, tempIndex));

                        readLine = readLine.Remove(0, tempIndex + 1);
                        tempIndex = readLine.IndexOf(',');
                        myRobotInfo.LayoutData[c].SID = Convert.ToInt32(readLine.Substring(0, tempIndex));

                        readLine = readLine.Remove(0, tempIndex + 1);
                        // HomePos is the last field, so the rest of the line is parsed whole
                        // rather than up to a comma.
                        myRobotInfo.LayoutData[c].HomePos = Convert.ToInt32(readLine);

                    }

                    // The title and myFileName change only on a clean read, so a broken file
                    // leaves motion creation gated as before.
                    if (fileErrorFlag)
                    {
                        MessageBox.Show(
                            "データが壊れている可能性があります。このファイルを使用しないで下さい。",
                            "ファイルオープンエラー２");
                    }
                    else
                    {
                        this.Text = windowName + "    " + openFileName;
                        myFileName = openFileName;
                    }

                    sr.Close();

                }
            }

            catch (Exception ex)
            {
                if (sr != null) sr.Close();
                MessageBox.Show("ファイルを開けませんでした。\n\n" + ex.ToString(), "ファイルオープンエラー１");
            }
        }

        /// <summary>
        /// Writes the same markers in the same order that the open handler looks for, each followed
        /// by its value on the next line, so a saved file opens again unchanged.
        /// </summary>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    openFileName = System.IO.Path.GetFileName(saveFileDialog1.FileName);
                    System.IO.StreamWriter sw = System.IO.File.CreateText(openFileName);

                    sw.WriteLine("<<NAME>>");
                    sw.WriteLine(myRobotInfo.RoboName);
                    sw.WriteLine("<<COM>>");
                    sw.WriteLine(myRobotInfo.ComName);
                    sw.WriteLine("<<BPS>>");
                    sw.WriteLine(myRobotInfo.ComBps.ToString());
                    sw.WriteLine("<<LAYOUTX>>");
                    sw.WriteLine(myRobotInfo.LayoutAmountX.ToString());
                    sw.WriteLine("<<LAYOUTY>>");
                    sw.WriteLine(myRobotInfo.LayoutAmountY.ToString());
                    sw.WriteLine("<<LAYOUTAMOUNT>>");
                    sw.WriteLine(myRobotInfo.LayoutAmount.ToString());
                    sw.WriteLine("<<LAYOUTDATA>>");

                    for (int c = 0; c < myRobotInfo.LayoutAmount; c++)
                    {
                        // Produces lines such as "0,True,1,5,128", which the open handler splits
                        // back into DispOn, BID, SID and HomePos.
                        sw.WriteLine(
                            c.ToString() + ',' +
                            myRobotInfo.LayoutData[c].DispOn.ToString() + ',' +
                            myRobotInfo.LayoutData[c].BID.ToString() + ',' +
                            myRobotInfo.LayoutData[c].SID.ToString() + ',' +
                            myRobotInfo.LayoutData[c].HomePos.ToString());
                    }

                    // A successful save counts like an open: it names the window and enables
                    // motion creation.
                    this.Text = windowName + "    " + openFileName;
                    myFileName = openFileName;
                    sw.Close();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("ファイルの保存に失敗しました。\n\n" + ex.ToString(), "ファイル保存エラー");
            }


        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
                Close();
        }

        private void ロボット名設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RobotName robotNameFrom = new RobotName(myRobotInfo);

            robotNameFrom.ShowDialog();
        }

        /// <summary>
        /// Motion creation needs an opened or saved setup file; it gets the shared port and that
        /// file name.
        /// </summary>
        private void モーション作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myFileName == "")
            {
                MessageBox.Show("ロボット構成ファイルが開かれていません", "エラー");
                return;
            }

            MortionMake mortionMakeFrom = new MortionMake (myRobotInfo , serialPort1 , myFileName );

            mortionMakeFrom.ShowDialog() ;

        }

        /// <summary>
        /// Toggles the port by the button's own text: while it shows the disconnected text it tries
        /// to open, and any other text closes the port. A failure at either step puts the button
        /// back to the disconnected look.
        /// </summary>
        private void comButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (comButton.Text == "通信 切断中")
                {
                    // A ComName equal to the placeholder set in the constructor counts as no port
                    // chosen, and no open is tried.
                    serialPort1.PortName = myRobotInfo.ComName;
                    if (serialPort1.PortName == "COM1000")
                    {
                        MessageBox.Show("COMポートが設定されていません。\n\n既存のロボット構成ファイルを開くか、\n\n通信設定->COM設定で設定して下さい。",
                            "通信エラー");
                    }
                    else
                    {
                        serialPort1.BaudRate = myRobotInfo.ComBps;
                        serialPort1.PortName = myRobotInfo.ComName;
                        serialPort1.Open();
                        comButton.Text = "通信中";
                        comButton.ForeColor = Color.Black;
                        comButton.BackColor = Color.Turquoise;
                    }
                }
                else
                {
                    serialPort1.Close();
                    comButton.Text = "通信 切断中";
                    comButton.ForeColor = Color.White;
                    comButton.BackColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                comButton.Text = "通信 切断中";
                comButton.ForeColor = Color.White;
                comButton.BackColor = Color.Red;
                MessageBox.Show("COMポートのオープンに失敗しました。\n\n" + ex.ToString(), "通信エラー");
            }

        }

        /////////////////START MORTION!!/////////////////START MORTION!!////////////////////START MORTION!!

        private void runMortion(string fName)
        {
            if (comChk()== false ) return;

            // This checks openFileName, set by the open or save dialogs, and not myFileName.
            if (openFileName != "")
            {


                System.IO.StreamReader sr = null;
                try
                {
                    sr = new System.IO.StreamReader(fName);
                    Pause[] myPause;
                    int mortionAmount;
                    string readData, readData2;
                    int tempIndex;
                    // Each pose line must hold exactly as many triples as the current layout has
                    // entries; extra fields are ignored.
                    int comLayout = myRobotInfo.LayoutAmount;




                    //モーションストアフォーマットから読みだし

                    mortionAmount = Convert.ToInt32(sr.ReadLine());
                    // Room for 100 poses, each sized to the layout length.
                    myPause = new Pause[100];
                    for (int z = 0; z < 100; z++)
                    {
                        myPause[z] = new Pause(comLayout);
                    }
                    for (int z = 0; z < mortionAmount; z++)
                    {

                        //モーションネームの取得
                        readData = sr.ReadLine(); //name,speed,･･･
                        tempIndex = readData.IndexOf(',');
                        readData2 = readData.Substring(0, tempIndex);
                        myPause[z].NAME = readData2;
                        readData = readData.Substring(tempIndex + 1); //speed･･･

                        //モーション動作速度の取得
                        tempIndex = readData.IndexOf(',');
                        myPause[z].SPEED = Convert.ToInt32(readData.Substring(0, tempIndex));
                        readData = readData.Substring(tempIndex + 1); //削るところ

                        //モーション動作１ポイントの取得
                        for (int y = 0; y < comLayout; y++)
                        {
                            tempIndex = readData.IndexOf(',');
                            // The triples are stored in file order, so POS[y] lines up with
                            // LayoutData[y] in servoMoveAll, which reads DispOn and HomePos from
                            // the same index.
                            myPause[z].POS[y].BID = Convert.ToInt32(readData.Substring(0, tempIndex));
                            readData = readData.Substring(tempIndex + 1);
                            tempIndex = readData.IndexOf(',');
                            myPause[z].POS[y].SID = Convert.ToInt32(readData.Substring(0, tempIndex));
                            readData = readData.Substring(tempIndex + 1);
                            tempIndex = readData.IndexOf(',');
                            myPause[z].POS[y].Pos = Convert.ToInt32(readData.Substring(0, tempIndex));
                            readData = readData.Substring(tempIndex + 1);
                        }
                    }

                    sr.Close();

                    //BID存在チェック
                    bidExsist[0] = false;
                    bidExsist[1] = false;
                    bidExsist[2] = false;
                    bidExsist[3] = false;
                    for (int x = 0; x < myRobotInfo.LayoutAmount; x++)
                    {
                        if (myRobotInfo.LayoutData[x].BID < 4)
                        {
                            bidExsist[myRobotInfo.LayoutData[x].BID] = true;
                        }
                    }

                    //モーションを実行する
                    if (mortionAmount > 0)
                    {
                        // Poses are sent one after another on the UI thread; SPEED 10, for
                        // example, waits 200 ms before the next pose.
                        for (int x = 0; x < mortionAmount; x++)
                        {
                            servoMoveAll(myPause[x]);
                            System.Threading.Thread.Sleep(myPause[x].SPEED * 20);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A missing or damaged motion file stops rule checking too, as comChk does, so
                    // the timer does not show the message again on every tick.
                    if (sr != null) sr.Close();
                    timer1.Enabled = false;
                    this.ruleStartCheckBox.Checked = false;
                    MessageBox.Show("モーションファイルを実行できませんでした。\n\n" + ex.ToString(), "ファイルエラー");
                }
            }
            else
            {
                MessageBox.Show("ロボット構成ファイルが開かれていません", "ファイルエラー");
            }
        }

        /// <summary>
        /// Returns whether the port is open. When it is closed it also stops the timer and unchecks
        /// the rule box (whose handler stops the timer again), so the warning is not shown on each
        /// later tick.
        /// </summary>
        private bool comChk()
        {
            if (serialPort1.IsOpen == false )
            {
                timer1.Enabled = false;
                this.ruleStartCheckBox.Checked = false  ;
                MessageBox.Show("COMポートが開いていません","COMポート注意");
            }

            return serialPort1.IsOpen;
        }

        /// <summary>
        /// Turns a pose into targets in cPos and then sends every present board; the pose's speed
        /// goes into each frame.
        /// </summary>
        private void servoMoveAll(Pause myPause)
        {
            if (comChk()== false )  return;

            for (int i = 0; i < myRobotInfo.LayoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].DispOn == true && myPause.POS[i].BID < 4 && myPause.POS[i].SID < 12)
                {
                    // The target is the stored offset plus the layout's HomePos, kept in cPos by
                    // board and servo. A servo whose DispOn is false keeps its previous cPos
                    // value; one outside BID 0..3 and SID 0..11 has no place in cPos and is
                    // skipped.
                    cPos[myPause.POS[i].BID, myPause.POS[i].SID] = myPause.POS[i].Pos + myRobotInfo.LayoutData[i].HomePos;
                } 
            }

            sndServoData(myPause);



        }

        /// <summary>
        /// Builds one 17-byte frame per present board: four fixed header bytes with the board
        /// number second, then its 12 cPos values as bytes, then the pose speed. With boards 0 and
        /// 2 present, 34 bytes go out and the second frame starts at offset 17; four boards need 68
        /// bytes, which fits in the 100-byte buffer.
        /// </summary>
        private void sndServoData(Pause myPause)
        {
            int sndLength=0;
            byte[] sndData = new byte[100];
            for (int i = 0; i < 4; i++)
            {
                if (bidExsist[i] == true )
                {
                    sndData[sndLength] = 255;
                    sndData[sndLength + 1] = (byte)i;
                    sndData[sndLength + 2] = 14;
                    sndData[sndLength + 3] = 1;
                    for (int r = 0; r < 12; r++)
                    {
                        sndData[sndLength + r + 4] = (byte)cPos[i, r];
                    }
                    sndData[sndLength + 16] = (byte)myPause.SPEED;
                    sndLength += 17;
                }
            }


                // Drops unread replies and unsent bytes left from earlier exchanges before this
                // write.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();

                serialPort1.Write(sndData, 0, sndLength);

        }

        /// <summary>
        /// Speaks the text box contents with a new TextSpeech, calling mp3Stop on it first.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            TextSpeech speech = new TextSpeech();
            speech.mp3Stop();
            speech.Talk(this.talkTextBox.Text);
        }

        /// <summary>
        /// The motion file is the button's label plus ".omf", so this button plays "A.omf", and
        /// renaming the button changes the file.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Button exeButton = (Button)sender ;
            runMortion(exeButton.Text + ".omf");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Button exeButton = (Button)sender;
            runMortion(exeButton.Text + ".omf");
        }

        /// <summary>
        /// Speaks the current hour only; minutes are not used.
        /// </summary>
        private void timeButton_Click(object sender, EventArgs e)
        {
            TextSpeech speech = new TextSpeech();
            speech.mp3Stop();
            speech.Talk(timeMake());
        }

        /// <summary>
        /// Builds the words for the current hour, e.g. at 15:40 it gives "ima" + "sann" + "zidayo"
        /// = "imasannzidayo".
        /// </summary>
        private string timeMake()
        {
            DateTime now =DateTime.Now;
            string retTalkWords = "ima";

            retTalkWords += numberWord1(now.Hour);
            retTalkWords += "zidayo";

            return retTalkWords;
        }

        /// <summary>
        /// Hours above 12 lose 12, so 13 to 23 map to 1 to 11, 12 stays 12, and 0 gives "zero";
        /// values outside 0 to 24 match no case and give "".
        /// </summary>
        private string numberWord1(int value)
        {
            string returnMojiretu = "";

            if (value > 12) value -= 12;

            switch (value)
            {
                case 0:
                    returnMojiretu = "zero";
                    break;
                case 1:
                    returnMojiretu = "iti";
                    break;
                case 2:
                    returnMojiretu = "ni";
                    break;
                case 3:
                    returnMojiretu = "sann";
                    break;
                case 4:
                    returnMojiretu = "yonn";
                    break;
                case 5:
                    returnMojiretu = "go";
                    break;
                case 6:
                    returnMojiretu = "roku";
                    break;
                case 7:
                    returnMojiretu = "nana";
                    break;
                case 8:
                    returnMojiretu = "hati";
                    break;
                case 9:
                    returnMojiretu = "ku";
                    break;
                case 10:
                    returnMojiretu = "jyuu";
                    break;
                case 11:
                    returnMojiretu = "jyuuiti";
                    break;
                case 12:
                    returnMojiretu = "jyuuni";
                    break;
            }

            return returnMojiretu;

        }


        private string numberWord10(int value)
        {
            string returnMojiretu = "";

            switch (value)
            {
                case 0:
                    returnMojiretu = "zero";
                    break;
                case 1:
                    returnMojiretu = "jyuu";
                    break;
                case 2:
                    returnMojiretu = "nijyuu";
                    break;
                case 3:
                    returnMojiretu = "sannjyuu";
                    break;
                case 4:
                    returnMojiretu = "yonnjyuu";
                    break;
                case 5:
                    returnMojiretu = "gojyuu";
                    break;
                case 6:
                    returnMojiretu = "rokujyuu";
                    break;
                case 7:
                    returnMojiretu = "nanajyuu";
                    break;
                case 8:
                    returnMojiretu = "hatijyuu";
                    break;
                case 9:
                    returnMojiretu = "kyuujyuu";
                    break;
            }
            return returnMojiretu;

        }

        /// <summary>
        /// Requests one byte per sensor: sends the first four bytes of the 5-byte buffer, waits 100
        /// ms, and shows reply bytes 4 to 7 as S1 to S4.
        /// </summary>
        private void sensorReadButton_Click(object sender, EventArgs e)
        {
            if (comChk() == false) return;

            byte[] sndData = new byte[5];
            byte[] rcvData = new byte[1000];
            sndData[0] = 0xFF;
            sndData[1] = 3;
            sndData[2] = 1;
            sndData[3] = 10;

            this.serialPort1.DiscardInBuffer();
            this.serialPort1.DiscardOutBuffer();

            this.serialPort1.Write(sndData, 0, 4);

            System.Threading.Thread.Sleep(100);

            // Reads only what arrived within 100 ms, and nothing when no reply came, as a read of
            // nothing waits for the next byte. Indexes that were never filled stay 0 rather than
            // causing a failure.
            if (this.serialPort1.BytesToRead > 0) this.serialPort1.Read(rcvData, 0, this.serialPort1.BytesToRead);

            this.s1TextBox.Text = rcvData[4].ToString();
            this.s2TextBox.Text = rcvData[5].ToString();
            this.s3TextBox.Text = rcvData[6].ToString();
            this.s4TextBox.Text = rcvData[7].ToString();

        }

        /// <summary>
        /// Same exchange as sensorReadButton_Click with a different fourth byte; each value is two
        /// reply bytes, high byte first, e.g. 0x01 and 0x2C give 256 + 44 = 300.
        /// </summary>
        private void sensorRead12Button_Click(object sender, EventArgs e)
        {
            if (comChk() == false) return;

            byte[] sndData = new byte[5];
            byte[] rcvData = new byte[1000];
            sndData[0] = 0xFF;
            sndData[1] = 3;
            sndData[2] = 1;
            sndData[3] = 11;

            this.serialPort1.DiscardInBuffer();
            this.serialPort1.DiscardOutBuffer();

            this.serialPort1.Write(sndData, 0, 4);

            System.Threading.Thread.Sleep(100);

            // As in the single-byte read, only what arrived in 100 ms is read, and missing bytes
            // count as 0.
            if (this.serialPort1.BytesToRead > 0) this.serialPort1.Read(rcvData, 0, this.serialPort1.BytesToRead);

            s1TextBox.Text = ((rcvData[4] << 8) + rcvData[5]).ToString();
            s2TextBox.Text = ((rcvData[6] << 8) + rcvData[7]).ToString();
            s3TextBox.Text = ((rcvData[8] << 8) + rcvData[9]).ToString();
            s4TextBox.Text = ((rcvData[10] << 8) + rcvData[11]).ToString();

        }

        /// <summary>
        /// The timer is not given an interval in the designer, so it runs at the Windows Forms
        /// default of 100 ms.
        /// </summary>
        private void ruleStartCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ruleStartCheckBox.Checked == true)
            {
                timer1.Enabled = true;
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Each tick reads the four single-byte sensors as in sensorReadButton_Click, but waits
        /// only 50 ms, shows them, and then checks every enabled rule row in order.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //センサー値読み出し
            if (comChk() == false) return;

            byte[] sndData = new byte[5];
            byte[] rcvData = new byte[1000];
            sndData[0] = 0xFF;
            sndData[1] = 3;
            sndData[2] = 1;
            sndData[3] = 10;

            this.serialPort1.DiscardInBuffer();
            this.serialPort1.DiscardOutBuffer();

            this.serialPort1.Write(sndData, 0, 4);

            // The shorter 50 ms wait keeps each tick brief; bytes that arrive later are dropped by
            // the next tick's DiscardInBuffer.
            System.Threading.Thread.Sleep(50);

            if (this.serialPort1.BytesToRead > 0) this.serialPort1.Read(rcvData, 0, this.serialPort1.BytesToRead);

            this.s1TextBox.Text = rcvData[4].ToString();
            this.s2TextBox.Text = rcvData[5].ToString();
            this.s3TextBox.Text = rcvData[6].ToString();
            this.s4TextBox.Text = rcvData[7].ToString();

            //入力されたセンサールールに合致していたら実行
            for (int i = 0; i < componentAmout; i++)
            {
                if (this.on[i].Checked == true)
                {

                    // A rule whose Min or Max is blank or not a number, as while it is typed, is
                    // skipped.
                    int min, max;
                    if (!int.TryParse(this.minTextBox[i].Text, out min) || !int.TryParse(this.maxTextBox[i].Text, out max)) continue;

                    // Reversed bounds are swapped, so Min 200 and Max 50 match 50 to 200
                    // inclusive.
                    if (min > max)
                    {
                        int temp ;
                        temp = min;
                        min = max;
                        max = temp;
                    }

                    int comValue; 
                    // The value is parsed back from the text box just filled from a reply byte, so
                    // it is 0 to 255 for S1 to S4.
                    switch (sensorComboBox[i].SelectedIndex)
                    {
                        case 0: comValue = Convert.ToInt32(s1TextBox.Text);break;
                        case 1: comValue = Convert.ToInt32(s2TextBox.Text);break;
                        case 2: comValue = Convert.ToInt32(s3TextBox.Text);break;
                        case 3: comValue = Convert.ToInt32(s4TextBox.Text);break;
                        default: comValue = 999;break;
                    }

                    // Several rows may match in one tick, and each runs its motion in row order
                    // before the next row is checked.
                    if (comValue >= min && comValue <= max)
                    {
                        if (this.motionNameTextBox[i].Text != "")
                        {
                            runMortion(this.motionNameTextBox[i].Text + ".omf");
                        }
                    }
                }
            }




        }

        private void センサールールを保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }



    }
}
