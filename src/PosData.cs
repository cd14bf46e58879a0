namespace lorviVik
{
    /// <summary>
    /// One servo's entry in a pose: its board, its servo id and its offset from home.
    /// </summary>
    public class PosData
    {
        private int bid;
        private int sid;
        private int pos;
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
        public int Pos
        {
            get { return pos; }
            set { pos = value; }
        }
    }
}
