using System.Windows.Forms;

namespace lorviVik
{
    /// <summary>
    /// TextBox carrying its slot's LayoutData index in Id.
    /// </summary>
    public class sTextBox:System.Windows.Forms.TextBox
    {
        int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
