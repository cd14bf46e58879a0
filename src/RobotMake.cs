/*
 * Shows a grid of buttons, one per slot of the shared RobotInfo layout, where each button displays
 * its slot's board and servo IDs. Clicking a button opens RobotMakeSub on the same RobotInfo,
 * which edits the slot in place. The button is then restyled from the updated data. Each button's
 * Id links the button back to its LayoutData index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lorviVik
{
    public class RobotMake : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button1;

        private RobotInfo myRobotInfo;
        private sButton[] myButton;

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
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 231);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "登録";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // RobotMake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.button1);
            this.Name = "RobotMake";
            this.Text = "サーボ構成登録";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        public RobotMake(RobotInfo mRobotInfo)
        {
            InitializeComponent();

            this.myRobotInfo = mRobotInfo;
            // The window size grows with the grid, at 100 by 25 pixels per cell. For example, 4
            // columns and 3 rows give 430 by 175.
            this.Size = new System.Drawing.Size(myRobotInfo.LayoutAmountX * 100 + 30, myRobotInfo.LayoutAmountY * 25 + 100);
            myButton = new sButton[myRobotInfo.LayoutAmount];

            int j = 0;

            // Columns form the outer loop, so j = x * LayoutAmountY + y. With 3 rows, column 1 row
            // 2 is slot 5. LayoutAmount and LayoutData need at least LayoutAmountX * LayoutAmountY
            // entries, or indexing throws.
            for (int x = 0; x < myRobotInfo.LayoutAmountX; x++)
            {
                for (int y = 0; y < myRobotInfo.LayoutAmountY; y++)
                {
                    myButton[j] = new sButton();
                    myButton[j].Size = new System.Drawing.Size(100, 25);
                    myButton[j].Location = new System.Drawing.Point(x * 100 + 10, y * 25 + 10);
                    // Slots that are switched off show as blank flat buttons, and slots that are
                    // on show "#BID-SID" in pink. myButton_Click repeats this styling after each
                    // edit.
                    if (!myRobotInfo.LayoutData[j].DispOn)
                    {
                        myButton[j].Text = "";
                        myButton[j].FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        myButton[j].BackColor = Color.FromArgb(236, 233, 216);
                    }
                    else
                    {
                        myButton[j].Text = "#" + myRobotInfo.LayoutData[j].BID.ToString() + "-" + myRobotInfo.LayoutData[j].SID.ToString();
                        myButton[j].FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                        myButton[j].BackColor = Color.Pink;
                    }
                    myButton[j].Id = j;

                    myButton[j].Click += new EventHandler(myButton_Click);

                    this.Controls.Add(myButton[j]);
                    j++;
                }
            }

            // Places the register button just below the last row. With 3 rows it sits at y = 105.
            button1.Location = new Point(10, myRobotInfo.LayoutAmountY * 25 + 30);
        }

        private void myButton_Click(object sender, EventArgs e)
        {
            sButton button = (sButton)sender;

            int butId = button.Id;


            // The dialog writes straight into myRobotInfo. If it is closed without saving, the
            // data is unchanged and the restyle below redraws the same state.
            RobotMakeSub dlg = new RobotMakeSub(butId, myRobotInfo);
            dlg.ShowDialog();
            dlg.Dispose();

            if (myRobotInfo.LayoutData[butId].DispOn)
            {
                myButton[butId].Text = "#" + myRobotInfo.LayoutData[butId].BID.ToString() + "-" + myRobotInfo.LayoutData[butId].SID.ToString();
                myButton[butId].FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                myButton[butId].BackColor = Color.Pink;
            }
            else
            {
                myButton[butId].Text = "";
                myButton[butId].FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                myButton[butId].BackColor = Color.FromArgb(236, 233, 216);
            }
        }

        /// <summary>
        /// Each edit is already stored in myRobotInfo when its dialog saves, so closing is all that
        /// is left to do.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
