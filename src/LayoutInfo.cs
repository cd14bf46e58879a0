namespace lorviVik
{
    /// <summary>
    /// One slot of the servo layout: shown or not, its board and servo id, and its home position.
    /// </summary>
    public class LayoutInfo
    {
        private bool dispOn;
        private int bid;
        private int sid;
        private int homePos;
        public LayoutInfo()
        {
            dispOn = false;
            // The middle of the sliders' 0–254.
            homePos = 127;
        }
        public bool DispOn
        {
            get { return dispOn; }
            set { dispOn = value; }
        }
        public int BID
        {
            get { return bid; }
            set { bid = value; }
        }
        public int SID
        {
            get { return sid; }
            set { sid = value; }
        }
        public int HomePos
        {
            get { return homePos; }
            set { homePos = value; }
        }
    }
}
