/*
 * A Button that carries an integer Id, used to map clicks back to layout slots.
 */
using System.Windows.Forms;

namespace lorviVik
{
    public class sButton:System.Windows.Forms.Button
    {
        int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
