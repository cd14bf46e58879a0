/*
 * Builds a servo posing and motion-editing form from the robot's layout and streams poses to the
 * servo boards over a serial port. Each displayed servo gets a slider holding its absolute
 * position and a box holding the offset from its home position, and moving either sends that servo
 * at once. Poses live in a fixed pool of 100 Pause objects whose index matches the list box row,
 * so every list edit shifts or swaps the pool the same way. Several handlers detach
 * SelectedIndexChanged while they change the selection in code, because that handler reloads the
 * sliders, sends the pose and waits. Poses are saved to and loaded from a comma-separated text
 * file, and setting the home position rewrites the robot settings file passed in.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;


namespace lorviVik
{
    public partial class MortionMake : Form
    {
        /// <summary>
        /// Port supplied by the caller; this form only writes to it and checks IsOpen, and never
        /// opens or closes it.
        /// </summary>
        private SerialPort mySerialPort;
        /// <summary>
        /// LayoutData is indexed by layout id, and the home-position menu changes its HomePos
        /// values in place.
        /// </summary>
        private RobotInfo myRobotInfo;
        /// <summary>
        /// One slider per layout id; entries whose DispOn is false stay null, which is why every
        /// access checks DispOn first.
        /// </summary>
        private sTrackBar[] myTrackBar;
        private sTextBox[] myTextBox;
        /// <summary>
        /// Path of the robot settings file, rewritten in full when the current values are set as
        /// home.
        /// </summary>
        private string myFileName;
        private Int32 layoutAmount;
        /// <summary>
        /// Shared send buffer; one servo frame uses 7 bytes and an all-board send at most 4 × 17 =
        /// 68.
        /// </summary>
        private byte[] sndData;
        /// <summary>
        /// Layout id targeted by the ±1 and ±5 buttons; only a slider scroll changes it.
        /// </summary>
        private Int32 focusedId;

        private string title;
        /// <summary>
        /// Marks which of boards 0–3 have at least one servo in the layout, since only those boards
        /// get a frame.
        /// </summary>
        private bool[] bidExsist;
        /// <summary>
        /// Slot i holds the pose shown in list row i; slots past the row count keep old or fresh
        /// data and are not saved.
        /// </summary>
        private Pause[] myPause;
        /// <summary>
        /// Speed byte used by the next all-board frame.
        /// </summary>
        private Int32 cSpeed;
        /// <summary>
        /// Absolute positions by board and servo id; values persist between sends, so a servo that
        /// a pose doesn't set sends its previous value again.
        /// </summary>
        private Int32[,] cPos;

        /// <summary>
        /// Builds the sliders, boxes, buttons and list in code and sets up the pose pool and send
        /// state.
        /// </summary>
        public MortionMake(RobotInfo mRobotInfo, SerialPort mSerialPort, string mFileName)
        {
            InitializeComponent();
            myRobotInfo = mRobotInfo;
            layoutAmount = myRobotInfo.LayoutAmount;
            mySerialPort = mSerialPort;
            myFileName = mFileName;


            // Ids run column by column: with LayoutAmountX 2 and LayoutAmountY 3, column 1 row 2
            // gets id 1 × 3 + 2 = 5 and is placed at (160, 100).
            Int32 id = 0;
            myTrackBar = new sTrackBar[layoutAmount];
            myTextBox = new sTextBox[layoutAmount];


            for (Int32 i = 0; i < myRobotInfo.LayoutAmountX; i++)
            {
                for (Int32 j = 0; j < myRobotInfo.LayoutAmountY; j++)
                {
                    // Hidden entries get no controls but still advance id, so ids keep matching
                    // LayoutData indexes.
                    if (myRobotInfo.LayoutData[id].DispOn == true)
                    {
                        myTrackBar[id] = new sTrackBar();
                        myTrackBar[id].Location = new System.Drawing.Point(i * 150 + 10, j * 30 + 40);
                        myTrackBar[id].AutoSize = false;
                        myTrackBar[id].Size = new System.Drawing.Size(100, 20);
                        myTrackBar[id].Minimum = 0;
                        // The range 0–254 keeps each position inside one byte and never equal to
                        // 255, the value that opens each frame.
                        myTrackBar[id].Maximum = 254;
                        myTrackBar[id].TickFrequency = 51;
                        myTrackBar[id].SmallChange = 1;
                        myTrackBar[id].LargeChange = 1;
                        // Starting at home makes the offset box below show 0.
                        myTrackBar[id].Value = myRobotInfo.LayoutData[id].HomePos;
                        myTrackBar[id].Id = id;
                        myTrackBar[id].Scroll += new System.EventHandler(myTrackBar_Scroll);
                        this.Controls.Add(myTrackBar[id]);

                        myTextBox[id] = new sTextBox();
                        myTextBox[id].Location = new System.Drawing.Point(i * 150 + 120, j * 30 + 40);
                        myTextBox[id].Size = new System.Drawing.Size(30, 20);
                        // The box shows the offset from home: a slider at 140 with HomePos 127
                        // shows 13.
                        myTextBox[id].Text = (myTrackBar[id].Value - myRobotInfo.LayoutData[id].HomePos).ToString();
                        myTextBox[id].Id = id;
                        myTextBox[id].KeyDown += new System.Windows.Forms.KeyEventHandler(myTextBox_KeyDown);
                        this.Controls.Add(myTextBox[id]);
                    }
                    id++;
                }
            }

            //モーション編集のボタン
            //追加の入力欄
            addTextBox = new System.Windows.Forms.TextBox();
            addTextBox.Size = new System.Drawing.Size(75, 20);
            // The right-hand panel starts 15 pixels past the last servo column, at LayoutAmountX ×
            // 150 + 15.
            addTextBox.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 40);
            addTextBox.Text = "";
            this.Controls.Add(addTextBox);

            //追加ボタン
            addButton = new System.Windows.Forms.Button();
            addButton.Size = new System.Drawing.Size(75, 25);
            addButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 65);
            addButton.Text = "追加";
            addButton.Click += new System.EventHandler(addButton_Click);
            this.Controls.Add(addButton);

            //コピーボタン
            copyButton = new System.Windows.Forms.Button();
            copyButton.Size = new System.Drawing.Size(75, 25);
            copyButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 100);
            copyButton.Text = "コピー";
            copyButton.Click += new System.EventHandler(copyButton_Click);
            this.Controls.Add(copyButton);

            //更新ボタン
            updateButton = new System.Windows.Forms.Button();
            updateButton.Size = new System.Drawing.Size(75, 25);
            updateButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 140);
            updateButton.Text = "更新";
            updateButton.Click += new System.EventHandler(updateButton_Click);
            this.Controls.Add(updateButton);


            //上へボタン
            upButton = new System.Windows.Forms.Button();
            upButton.Size = new System.Drawing.Size(75, 25);
            upButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 180);
            upButton.Text = "上へ";
            upButton.Click += new System.EventHandler(upButton_Click);
            this.Controls.Add(upButton);

            //下へボタン
            downButton = new System.Windows.Forms.Button();
            downButton.Size = new System.Drawing.Size(75, 25);
            downButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 220);
            downButton.Text = "下へ";
            downButton.Click += new System.EventHandler(downButton_Click);
            this.Controls.Add(downButton);

            //削除ボタン
            delButton = new System.Windows.Forms.Button();
            delButton.Size = new System.Drawing.Size(75, 25);
            delButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 260);
            delButton.Text = "削除";
            delButton.Click += new System.EventHandler(delButton_Click);
            this.Controls.Add(delButton);

            //モーションのプラスマイナスボタン
            p1Button = new System.Windows.Forms.Button();
            p1Button.Size = new System.Drawing.Size(30, 30);
            p1Button.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15 + 40, 340);
            p1Button.Text = "+1";
            p1Button.Click += new System.EventHandler(p1Button_Click);
            this.Controls.Add(p1Button);

            m1Button = new System.Windows.Forms.Button();
            m1Button.Size = new System.Drawing.Size(30, 30);
            m1Button.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 340);
            m1Button.Text = "-1";
            m1Button.Click += new System.EventHandler(m1Button_Click);
            this.Controls.Add(m1Button);

            p5Button = new System.Windows.Forms.Button();
            p5Button.Size = new System.Drawing.Size(30, 30);
            p5Button.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15 + 40, 390);
            p5Button.Text = "+5";
            p5Button.Click += new System.EventHandler(p5Button_Click);
            this.Controls.Add(p5Button);

            m5Button = new System.Windows.Forms.Button();
            m5Button.Size = new System.Drawing.Size(30, 30);
            m5Button.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 390);
            m5Button.Text = "-5";
            m5Button.Click += new System.EventHandler(m5Button_Click);
            this.Controls.Add(m5Button);

            //モーション再生
            playTextBox = new System.Windows.Forms.TextBox();
            playTextBox.Size = new System.Drawing.Size(75, 20);
            playTextBox.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 450);
            // Default speed for new poses, which is also the speed box that speedChk checks.
            playTextBox.Text = "100";
            this.Controls.Add(playTextBox);

            playButton = new System.Windows.Forms.Button();
            playButton.Size = new System.Drawing.Size(75, 30);
            playButton.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 15, 475);
            playButton.Text = "PLAY";
            playButton.Click += new System.EventHandler(playButton_Click);
            this.Controls.Add(playButton);

            //モーションのリスト
            pauseListBox = new System.Windows.Forms.ListBox();
            pauseListBox.Size = new System.Drawing.Size(125, 500);
            // The list sits 85 pixels right of the buttons; the window width set below leaves room
            // for it.
            pauseListBox.Location = new System.Drawing.Point(myRobotInfo.LayoutAmountX * 150 + 100, 40);
            pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
            this.Controls.Add(pauseListBox);

            Size = new System.Drawing.Size(myRobotInfo.LayoutAmountX * 150 + 250, 600);

            title = "モーション作成";
            this.Text = title;


            sndData = new byte[1000];

            // Starts on id 1 before any slider is scrolled.
            focusedId = 1;

            //BIDの存在確認用
            bidExsist = new bool[4];
            bidExsist[0] = false;
            bidExsist[1] = false;
            bidExsist[2] = false;
            bidExsist[3] = false;
            // A BID of 4 or more marks nothing, so such servos are never sent in all-board frames.
            for (Int32 i = 0; i < myRobotInfo.LayoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].BID < 4)
                {
                    bidExsist[myRobotInfo.LayoutData[i].BID] = true;
                }
            }

            //モーション
            myPause = new Pause[100];
            for (Int32 i = 0; i < 100; i++)
            {
                myPause[i] = new Pause(layoutAmount);
            }

            // Speed used by an all-board frame until a pose or the home menu sets another.
            cSpeed = 100;
            // Sized for BID below 4 and SID below 12. A servo with any other pair is skipped when a
            // pose is sent.
            cPos = new Int32[4, 12];
        }

        #region COM
        //************************************
        //COMチェック
        //************************************
        private Boolean comChk()
        {
            // A closed port shows a warning and returns false, and every caller then sends
            // nothing.
            if (!mySerialPort.IsOpen)
            {
                MessageBox.Show("COMポートが開いていません", "COMポート注意");
            }
            return mySerialPort.IsOpen;
        }

        //************************************
        //サーボ動かす
        //************************************
        private void servoMove(Int32 bid, Int32 sid, Int32 pos, Int32 speed)
        {

            // Sends one servo as a 7-byte frame 255, board, 4, 2, servo, position, speed; board 1,
            // servo 3, position 140, speed 1 gives 255,1,4,2,3,140,1.
            if (comChk())
            {
                sndData[0] = 255;
                sndData[1] = (byte)bid;
                sndData[2] = 4;
                sndData[3] = 2;
                sndData[4] = (byte)sid;
                sndData[5] = (byte)pos;
                sndData[6] = (byte)speed;

                // Pending input and unsent output are dropped, so only this frame follows.
                mySerialPort.DiscardInBuffer();
                mySerialPort.DiscardOutBuffer();

                mySerialPort.Write(sndData, 0, 7);
            }
        }

        //************************************
        //すべてのサーボを動かす
        //************************************
        private void servoMoveAll(Int32 pauseId)
        {

            // Copies a pose into cPos as offset plus home and sends every board; with offset -7
            // and HomePos 127 the servo gets 120.
            if (comChk())
            {
                // The pose's speed goes out in the frame as well as driving the wait after it.
                cSpeed = myPause[pauseId].SPEED;
                for (Int32 i = 0; i < layoutAmount; i++)
                {
                    // Only displayed servos whose BID and SID fit the 4 × 12 grid are copied; the
                    // rest keep their earlier cPos value.
                    if (myRobotInfo.LayoutData[i].DispOn == true && myPause[pauseId].POS[i].BID < 4 && myPause[pauseId].POS[i].SID < 12)
                    {
                        cPos[myPause[pauseId].POS[i].BID, myPause[pauseId].POS[i].SID] = (myPause[pauseId].POS[i].Pos + myRobotInfo.LayoutData[i].HomePos);
                    }
                }
                sndServoData();
            }
        }

        /// モーションを送る
        private void sndServoData()
        {
            // Packs one 17-byte frame per board marked in bidExsist, back to back: 255, board, 14,
            // 1, twelve positions, speed. With boards 0 and 2 present the second frame starts at
            // byte 17 and cnt ends at 34. It does not check the port itself; each caller runs
            // comChk first.
            Int32 cnt = 0;


            for (Int32 i = 0; i < 4; i++)
            {
                if (bidExsist[i] == true)
                {
                    sndData[cnt + 0] = 255;
                    sndData[cnt + 1] = (byte)i;
                    sndData[cnt + 2] = 14;
                    sndData[cnt + 3] = 1;
                    for (Int32 j = 0; j < 12; j++)
                    {
                        sndData[cnt + 4 + j] = (byte)cPos[i, j];
                    }
                    sndData[cnt + 16] = (byte)cSpeed;
                    cnt += 17;
                }
            }
            // Pending bytes are dropped so only these frames follow.
            mySerialPort.DiscardInBuffer();
            mySerialPort.DiscardOutBuffer();

            mySerialPort.Write(sndData, 0, cnt);
        }
        #endregion

        #region Gui操作
        /// <summary>
        /// A drag shows the new offset, sends the absolute value to that one servo at speed 1 and
        /// makes this servo the target of the step buttons.
        /// </summary>
        private void myTrackBar_Scroll(object sender, System.EventArgs e)
        {
            sTrackBar stb = (sTrackBar)sender;
            Int32 id = stb.Id;
            myTextBox[id].Text = (stb.Value - myRobotInfo.LayoutData[id].HomePos).ToString();
            servoMove(myRobotInfo.LayoutData[id].BID, myRobotInfo.LayoutData[id].SID, stb.Value, 1);

            focusedId = id;
        }

        /// <summary>
        /// Only Return acts; the typed text is an offset from home and is turned into an absolute
        /// slider value.
        /// </summary>
        private void myTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            sTextBox stb = (sTextBox)sender;
            Int32 id = stb.Id;

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Accepts an optional sign and 1–3 ASCII digits, so "+12" and "-7" pass and "1.5",
                // "1000" or full-width digits do not.
                if (Regex.IsMatch(stb.Text, @"^[-+]?[0-9]{1,3}$"))
                {
                    // With HomePos 127, "-7" gives 120 and "+130" gives 257, which the range check
                    // below turns away.
                    Int32 tmpInt = Convert.ToInt32(stb.Text);
                    // HomePos plus the offset must land in 0–254, the slider's range.
                    if (myRobotInfo.LayoutData[id].HomePos + tmpInt >= 0 && myRobotInfo.LayoutData[id].HomePos + tmpInt <= 254)
                    {
                        // Setting Value in code raises no Scroll event, so the servo is sent
                        // explicitly on the next line.
                        myTrackBar[id].Value = myRobotInfo.LayoutData[id].HomePos + tmpInt;
                        servoMove(myRobotInfo.LayoutData[id].BID, myRobotInfo.LayoutData[id].SID, myTrackBar[id].Value, 1);
                    }
                    else
                    {
                        MessageBox.Show("半角数字を入力してください。", "入力エラー");
                    }
                }
                else
                {
                    MessageBox.Show("半角数字を入力してください。", "入力エラー");
                }
            }


        }

        /// <summary>
        /// Keeps box, slider and servo in step for one id; value must already be within 0–254, as
        /// the slider's Value setter throws outside its range.
        /// </summary>
        private void dispChange(Int32 id, Int32 value)
        {
            myTextBox[id].Text = (value - myRobotInfo.LayoutData[id].HomePos).ToString();
            myTrackBar[id].Value = value;
            servoMove(myRobotInfo.LayoutData[id].BID, myRobotInfo.LayoutData[id].SID, value, 1);
        }

        /// <summary>
        /// Clamps to the slider range: 252 + 5 gives 254 and 3 − 5 gives 0.
        /// </summary>
        private Int32 dispValueCheck(Int32 value)
        {
            if (value < 0) return 0;
            else if (value > 254) return 254;
            else return value;
        }

        /// <summary>
        /// The speed box must hold 1–3 ASCII digits, as a pose waits SPEED × 20 ms after it is sent.
        /// </summary>
        private Boolean speedChk()
        {
            // "0" passes, which gives a pose no wait after it is sent.
            if (!Regex.IsMatch(playTextBox.Text, @"^[0-9]{1,3}$"))
            {
                MessageBox.Show("半角数字を入力してください。", "入力エラー");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Steps the last scrolled servo by −5; the DispOn check keeps a hidden id, whose controls
        /// are null, from being touched.
        /// </summary>
        private void m5Button_Click(object sender, System.EventArgs e)
        {

            if (myRobotInfo.LayoutData[focusedId].DispOn == true)
            {

                dispChange(focusedId, dispValueCheck(myTrackBar[focusedId].Value - 5));
            }
        }

        /// <summary>
        /// Steps the last scrolled servo by +5, clamped to 254.
        /// </summary>
        private void p5Button_Click(object sender, System.EventArgs e)
        {
            if (myRobotInfo.LayoutData[focusedId].DispOn == true)
            {
                dispChange(focusedId, dispValueCheck(myTrackBar[focusedId].Value + 5));
            }
        }

        /// <summary>
        /// Steps the last scrolled servo by −1, clamped to 0.
        /// </summary>
        private void m1Button_Click(object sender, System.EventArgs e)
        {
            if (myRobotInfo.LayoutData[focusedId].DispOn == true)
            {
                dispChange(focusedId, dispValueCheck(myTrackBar[focusedId].Value - 1));
            }
        }

        /// <summary>
        /// Steps the last scrolled servo by +1, clamped to 254.
        /// </summary>
        private void p1Button_Click(object sender, System.EventArgs e)
        {
            if (myRobotInfo.LayoutData[focusedId].DispOn == true)
            {
                dispChange(focusedId, dispValueCheck(myTrackBar[focusedId].Value + 1));
            }
        }



        /// <summary>
        /// Appends a row and fills the next pool slot with the name, the speed box and the current
        /// slider offsets.
        /// </summary>
        private void addButton_Click(object sender, System.EventArgs e)
        {
            // The pool holds 100 poses, so a full list takes no more.
            if (pauseListBox.Items.Count >= 100) return;
            if (!speedChk()) return;
            // Row text is ":" plus the name; later handlers strip that first character back off.
            pauseListBox.Items.Add(":" + addTextBox.Text);
            // The new row's index, and so its pool slot, is the new count minus one.
            Int32 cnt = pauseListBox.Items.Count;

            myPause[cnt - 1].NAME = addTextBox.Text;
            // Speed comes from the play box, checked above.
            myPause[cnt - 1].SPEED = Convert.ToInt32(playTextBox.Text);

            // Hidden entries are not written, so their slot data stays as it was before.
            for (Int32 i = 0; i < layoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].DispOn == true)
                {
                    myPause[cnt - 1].POS[i].BID = myRobotInfo.LayoutData[i].BID;
                    myPause[cnt - 1].POS[i].SID = myRobotInfo.LayoutData[i].SID;
                    myPause[cnt - 1].POS[i].Pos = myTrackBar[i].Value - myRobotInfo.LayoutData[i].HomePos;
                }
            }
            // Selecting the new row runs SelectedIndexChanged, which sends the pose just stored
            // and waits SPEED × 20 ms.
            pauseListBox.SelectedIndex = pauseListBox.Items.Count - 1;
        }

        /// <summary>
        /// Duplicates the selected row; the copy goes in at the selected index and the original
        /// moves down one.
        /// </summary>
        private void copyButton_Click(object sender, System.EventArgs e)
        {
            Int32 selectId = pauseListBox.SelectedIndex;
            Int32 count = pauseListBox.Items.Count;


            // count below 100 keeps the highest write in the shift, myPause[count], inside the
            // 100-slot pool.
            if (count > 0 && count < 100 && selectId >= 0)
            {
                pauseListBox.Items.Insert(pauseListBox.SelectedIndex, pauseListBox.SelectedItem);
                // Shifts slots down from the end: with count 3 and row 1 selected, slot 2 moves to
                // 3 and slot 1 to 2, leaving slots 1 and 2 on the same object until slot 1 is
                // replaced below.
                for (Int32 i = count; i > selectId; i--)
                {
                    myPause[i] = myPause[i - 1];
                }
                // The copy is a Pause of its own, so that updating one row leaves the other as it was.
                myPause[selectId] = new Pause(layoutAmount);
                myPause[selectId].NAME = myPause[selectId + 1].NAME;
                myPause[selectId].SPEED = myPause[selectId + 1].SPEED;
                for (Int32 i = 0; i < layoutAmount; i++)
                {
                    myPause[selectId].POS[i].BID = myPause[selectId + 1].POS[i].BID;
                    myPause[selectId].POS[i].SID = myPause[selectId + 1].POS[i].SID;
                    myPause[selectId].POS[i].Pos = myPause[selectId + 1].POS[i].Pos;
                }
            }
            else
            {

            }
        }

        /// <summary>
        /// Overwrites the selected pose with the name box, speed box and current slider offsets.
        /// </summary>
        private void updateButton_Click(object sender, System.EventArgs e)
        {
            // With no row selected there is nothing to update.
            if (pauseListBox.SelectedIndex < 0) return;
            if (!speedChk()) return;
            // Detached so rewriting the row and reselecting it don't reload the sliders from the
            // stored pose and send it.
            pauseListBox.SelectedIndexChanged -= new System.EventHandler(pauseListBox_SelectedIndexChanged);
            Int32 selectId = pauseListBox.SelectedIndex;

            myPause[selectId].NAME = addTextBox.Text;
            myPause[selectId].SPEED = Convert.ToInt32(playTextBox.Text);

            for (Int32 i = 0; i < layoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].DispOn == true)
                {
                    // Only offsets change; BID and SID keep the values stored when the pose was
                    // added or loaded.
                    myPause[selectId].POS[i].Pos = myTrackBar[i].Value - myRobotInfo.LayoutData[i].HomePos;
                }
            }
            // The row text is rebuilt with its ":" prefix so it matches what the other handlers
            // strip.
            pauseListBox.Items[selectId] = ":" + addTextBox.Text;
            pauseListBox.SelectedIndex = selectId;
            pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Swaps the selected row and its pose with the one above; the first row has nothing above
        /// it.
        /// </summary>
        private void upButton_Click(object sender, System.EventArgs e)
        {
            if (pauseListBox.SelectedIndex > 0)
            {
                pauseListBox.SelectedIndexChanged -= new System.EventHandler(pauseListBox_SelectedIndexChanged);
                Int32 selectId = pauseListBox.SelectedIndex;
                // The moving pose is held so its row text can be rebuilt from NAME after the other
                // row is copied up.
                Pause tmpPause = myPause[selectId];
                pauseListBox.Items[selectId] = pauseListBox.Items[selectId - 1];
                myPause[selectId] = myPause[selectId - 1];

                pauseListBox.Items[selectId - 1] = ":" + tmpPause.NAME;
                myPause[selectId - 1] = tmpPause;


                // The selection follows the moved row, with the handler still detached so nothing
                // is sent.
                pauseListBox.SelectedIndex = selectId - 1;
                pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Swaps the selected row and its pose with the one below; the last row has nothing below
        /// it.
        /// </summary>
        private void downButton_Click(object sender, System.EventArgs e)
        {
            if (pauseListBox.SelectedIndex >= 0 && pauseListBox.SelectedIndex < pauseListBox.Items.Count - 1)
            {
                pauseListBox.SelectedIndexChanged -= new System.EventHandler(pauseListBox_SelectedIndexChanged);
                Int32 selectId = pauseListBox.SelectedIndex;
                Pause tmpPause = myPause[selectId];
                pauseListBox.Items[selectId] = pauseListBox.Items[selectId + 1];
                myPause[selectId] = myPause[selectId + 1];

                pauseListBox.Items[selectId + 1] = ":" + tmpPause.NAME;
                myPause[selectId + 1] = tmpPause;


                pauseListBox.SelectedIndex = selectId + 1;
                pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Removes the selected row and closes the gap in the pool.
        /// </summary>
        private void delButton_Click(object sender, System.EventArgs e)
        {
            Int32 selectId = pauseListBox.SelectedIndex;
            Int32 count = pauseListBox.Items.Count;

            if (count > 0 && selectId >= 0)
            {
                pauseListBox.SelectedIndexChanged -= new System.EventHandler(pauseListBox_SelectedIndexChanged);
                pauseListBox.Items.RemoveAt(selectId);
                // With count 4 and row 1 deleted, slots 2 and 3 move to 1 and 2.
                for (Int32 i = selectId; i < count - 1; i++)
                {
                    myPause[i] = myPause[i + 1];
                }
                // The last slot gets a fresh Pause so it no longer shares an object with the slot
                // before it.
                myPause[count - 1] = new Pause(layoutAmount);
                pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Loading a row puts home plus offset on each displayed slider, copies speed and name into
        /// the boxes, sends the pose and then sleeps on the form's thread, so at SPEED 100 the form
        /// doesn't respond for 2000 ms.
        /// </summary>
        private void pauseListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A cleared selection jumps back to the first row.
            if (pauseListBox.SelectedIndex == -1) pauseListBox.SelectedIndex = 0;

            for (Int32 i = 0; i < layoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].DispOn == true)
                {
                    // Setting Value in code raises no Scroll event, so servos move only through
                    // the all-board send below.
                    myTrackBar[i].Value = myRobotInfo.LayoutData[i].HomePos + myPause[pauseListBox.SelectedIndex].POS[i].Pos;
                    myTextBox[i].Text = (myTrackBar[i].Value - myRobotInfo.LayoutData[i].HomePos).ToString();
                }
            }

            playTextBox.Text = myPause[pauseListBox.SelectedIndex].SPEED.ToString();
            servoMoveAll(pauseListBox.SelectedIndex);

            String dispText = (String)pauseListBox.SelectedItem;
            // The row text minus its leading ":" is the name shown for editing.
            addTextBox.Text = dispText.Substring(1);

            //２重送信防止のスリープ
            Thread.Sleep(myPause[pauseListBox.SelectedIndex].SPEED * 20);

        }

        /// <summary>
        /// Loads poses from a file: a count line, then per pose the row text, speed and a BID, SID,
        /// offset triple for each layout id, each field ended by a comma, e.g.
        /// ":wave,100,0,1,5,0,2,-3," for two entries.
        /// </summary>
        private void 開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Detached so clearing and refilling the list doesn't send poses while the file is
                // read.
                pauseListBox.SelectedIndexChanged -= new System.EventHandler(pauseListBox_SelectedIndexChanged);
                StreamReader MyStreamReader = null;
                try
                {
                    MyStreamReader = new StreamReader(openFileDialog1.FileName);
                    Int32 pauseAmount = Convert.ToInt32(MyStreamReader.ReadLine());

                    pauseListBox.Items.Clear();

                    String tmpStr;
                    String tmpStrName;
                    Int32 tmpInt;
                    // A count above 100 or a short or malformed line throws, and the catch reports
                    // it; rows read before that stay in the list.
                    for (Int32 i = 0; i < pauseAmount; i++)
                    {
                        tmpStr = MyStreamReader.ReadLine();
                        // Each field runs to the next comma, so the trailing comma after the last
                        // offset is needed to read it.
                        tmpInt = tmpStr.IndexOf(',');
                        tmpStrName = tmpStr.Substring(0, tmpInt);
                        // The saved name field is the row text; the pose's name is that without its ":".
                        pauseListBox.Items.Add(tmpStrName);

                        myPause[i].NAME = tmpStrName.Substring(1);

                        tmpStr = tmpStr.Substring(tmpInt + 1);
                        tmpInt = tmpStr.IndexOf(',');
                        myPause[i].SPEED = Convert.ToInt32(tmpStr.Substring(0, tmpInt));

                        tmpStr = tmpStr.Substring(tmpInt + 1);
                        for (Int32 j = 0; j < layoutAmount; j++)
                        {
                            tmpInt = tmpStr.IndexOf(',');
                            myPause[i].POS[j].BID = Convert.ToInt32(tmpStr.Substring(0, tmpInt));
                            tmpStr = tmpStr.Substring(tmpInt + 1);
                            tmpInt = tmpStr.IndexOf(',');
                            myPause[i].POS[j].SID = Convert.ToInt32(tmpStr.Substring(0, tmpInt));
                            tmpStr = tmpStr.Substring(tmpInt + 1);
                            tmpInt = tmpStr.IndexOf(',');
                            myPause[i].POS[j].Pos = Convert.ToInt32(tmpStr.Substring(0, tmpInt));
                            tmpStr = tmpStr.Substring(tmpInt + 1);
                        }


                    }


                    this.Text = title + "  " + System.IO.Path.GetFileName(openFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ファイルを開けませんでした。\n\n" + ex.ToString(), "ファイルオープンエラー");
                }
                finally
                {
                    // Runs also when a line fails to parse, so the file is not left open and
                    // choosing a row sends its pose again.
                    if (MyStreamReader != null) MyStreamReader.Close();
                    pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
                }

            }
            else
            {
                // Cancelling the dialog also shows this message.
                MessageBox.Show("ファイルを開けません", "ファイルオープンエラー");
            }

        }

        /// <summary>
        /// Writes the list in the format the open handler reads, one line per row, every field
        /// followed by a comma.
        /// </summary>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StreamWriter MyStreamWriter = File.CreateText(saveFileDialog1.FileName);
                String tmpStr = "";
                Int32 pauseAmount = pauseListBox.Items.Count;

                MyStreamWriter.WriteLine(pauseAmount.ToString());
                for (Int32 i = 0; i < pauseAmount; i++)
                {
                    // The row text already carries its ":" prefix, which loading strips to get the
                    // name.
                    tmpStr = pauseListBox.Items[i] + ",";
                    tmpStr = tmpStr + myPause[i].SPEED.ToString() + ",";
                    // Triples are written for hidden entries too, so every line holds one per
                    // layout id.
                    for (Int32 j = 0; j < layoutAmount; j++)
                    {
                        tmpStr = tmpStr + myPause[i].POS[j].BID.ToString() + ",";
                        tmpStr = tmpStr + myPause[i].POS[j].SID.ToString() + ",";
                        tmpStr = tmpStr + myPause[i].POS[j].Pos.ToString() + ",";
                    }


                    MyStreamWriter.WriteLine(tmpStr);
                }
                // The title shows the saved file's name.
                this.Text = title + "  " + System.IO.Path.GetFileName(saveFileDialog1.FileName);
                MyStreamWriter.Close();

            }
            else
            {
                MessageBox.Show("保存に失敗しました", "ファイル保存エラー");
            }
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Takes each displayed slider's value as its new home and rewrites the settings file;
        /// stored pose offsets are not changed, so they now count from the new home.
        /// </summary>
        private void 現在値をホームポジションに設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < layoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].DispOn == true)
                {
                    myRobotInfo.LayoutData[i].HomePos = myTrackBar[i].Value;
                }
            }

            // Sections are a tag line and a value line; each layout line is id, DispOn, BID, SID,
            // HomePos, e.g. "3,True,0,2,130".
            StreamWriter MyStreamWriter = File.CreateText(myFileName);
            MyStreamWriter.WriteLine("<<NAME>>");
            MyStreamWriter.WriteLine(myRobotInfo.RoboName);
            MyStreamWriter.WriteLine("<<COM>>");
            MyStreamWriter.WriteLine(myRobotInfo.ComName);
            MyStreamWriter.WriteLine("<<BPS>>");
            MyStreamWriter.WriteLine(myRobotInfo.ComBps.ToString());
            MyStreamWriter.WriteLine("<<LAYOUTX>>");
            MyStreamWriter.WriteLine(myRobotInfo.LayoutAmountX.ToString());
            MyStreamWriter.WriteLine("<<LAYOUTY>>");
            MyStreamWriter.WriteLine(myRobotInfo.LayoutAmountY.ToString());
            MyStreamWriter.WriteLine("<<LAYOUTAMOUNT>>");
            MyStreamWriter.WriteLine(myRobotInfo.LayoutAmount.ToString());
            MyStreamWriter.WriteLine("<<LAYOUTDATA>>");
            for (Int32 i = 0; i < myRobotInfo.LayoutAmount; i++)
            {
                MyStreamWriter.WriteLine(i.ToString() + "," + myRobotInfo.LayoutData[i].DispOn.ToString() + "," + myRobotInfo.LayoutData[i].BID.ToString() + "," + myRobotInfo.LayoutData[i].SID.ToString() + "," + myRobotInfo.LayoutData[i].HomePos.ToString());
                if (myRobotInfo.LayoutData[i].DispOn == true)
                {
                    // The slider now equals home, so its offset reads 0.
                    myTextBox[i].Text = "0";
                }
            }


            MyStreamWriter.Close();

            MessageBox.Show("現在のポジションをホームポジションに設定しました。", "ホームポジション設定終了");
        }

        /// <summary>
        /// Puts every displayed slider at home and sends all boards at once at speed 50.
        /// </summary>
        private void ホームポジションに移動ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < layoutAmount; i++)
            {
                if (myRobotInfo.LayoutData[i].DispOn == true)
                {
                    myTextBox[i].Text = "0";
                    // Setting Value raises no Scroll, so no single-servo frames go out; cPos is
                    // loaded for the one all-board send instead.
                    myTrackBar[i].Value = myRobotInfo.LayoutData[i].HomePos;
                    // Only BID below 4 and SID below 12 have a place in cPos, as for every cPos
                    // access.
                    if (myRobotInfo.LayoutData[i].BID < 4 && myRobotInfo.LayoutData[i].SID < 12)
                        cPos[myRobotInfo.LayoutData[i].BID, myRobotInfo.LayoutData[i].SID] = myRobotInfo.LayoutData[i].HomePos;
                }
            }
            cSpeed = 50;
            if (comChk()) sndServoData();
        }

        /// <summary>
        /// Plays every row in order: each pose is shown, sent and waited on for SPEED × 20 ms
        /// before the next.
        /// </summary>
        private void playButton_Click(object sender, EventArgs e)
        {
            // Detached so the selection can follow playback without the handler resending and
            // waiting a second time.
            pauseListBox.SelectedIndexChanged -= new System.EventHandler(pauseListBox_SelectedIndexChanged);
            Int32 count = pauseListBox.Items.Count;
            if (count > 0)
            {
                for (Int32 i = 0; i < count; i++)
                {
                    for (Int32 j = 0; j < layoutAmount; j++)
                    {
                        if (myRobotInfo.LayoutData[j].DispOn == true)
                        {
                            // The box gets the stored offset, matching the slider set on the next
                            // line.
                            myTextBox[j].Text = myPause[i].POS[j].Pos.ToString();
                            myTrackBar[j].Value = myRobotInfo.LayoutData[j].HomePos + myPause[i].POS[j].Pos;
                        }
                    }
                    servoMoveAll(i);
                    pauseListBox.SelectedIndex = i;
                    addTextBox.Text = myPause[i].NAME;
                    playTextBox.Text = myPause[i].SPEED.ToString();
                    //２重送信防止のスリープ
                    Thread.Sleep(myPause[i].SPEED * 20);
                }
            }
            // Reattached even when the list is empty.
            pauseListBox.SelectedIndexChanged += new System.EventHandler(pauseListBox_SelectedIndexChanged);
        }
        #endregion
    }
}
