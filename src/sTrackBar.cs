using System.Windows.Forms;

namespace lorviVik
{
    /// <summary>
    /// TrackBar carrying its slot's LayoutData index in Id.
    /// </summary>
    public class sTrackBar:System.Windows.Forms.TrackBar
    {
        int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
