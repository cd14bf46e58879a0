namespace lorviVik
{
    /// <summary>
    /// The robot file's contents: name, serial port, and the layout grid of servo slots.
    /// </summary>
    public class RobotInfo
    {
        private string roboName;
        private string comName;
        private int comBps;
        private int layoutAmountX;
        private int layoutAmountY;
        private LayoutInfo[] layoutData;
        public RobotInfo()
        {
            roboName = "";
            // "COM1000" is the placeholder that means no port has been configured.
            comName = "COM1000";
            comBps = 115200;
            layoutAmountX = 4;
            layoutAmountY = 12;
            layoutData = new LayoutInfo[0];
            // Four boards of twelve servos.
            LayoutAmount = 48;
        }
        public string RoboName
        {
            get { return roboName; }
            set { roboName = value; }
        }
        public string ComName
        {
            get { return comName; }
            set { comName = value; }
        }
        public int ComBps
        {
            get { return comBps; }
            set { comBps = value; }
        }
        public int LayoutAmountX
        {
            get { return layoutAmountX; }
            set { layoutAmountX = value; }
        }
        public int LayoutAmountY
        {
            get { return layoutAmountY; }
            set { layoutAmountY = value; }
        }
        /// <summary>
        /// Setting the amount resizes LayoutData, keeping the slots it already holds and adding
        /// fresh ones, so that LayoutData[0 .. LayoutAmount-1] can be filled right after.
        /// </summary>
        public int LayoutAmount
        {
            get { return layoutData.Length; }
            set
            {
                int oldAmount = layoutData.Length;
                System.Array.Resize(ref layoutData, value);
                for (int c = oldAmount; c < value; c++)
                {
                    layoutData[c] = new LayoutInfo();
                }
            }
        }
        public LayoutInfo[] LayoutData
        {
            get { return layoutData; }
        }
    }
}
