/*
 * Stores a named pause with a speed that starts at 30 and one PosData per layout, all created up
 * front by the constructor.
 */
namespace lorviVik
{
    public class Pause
    {
        private string name;
        private int speed;
        private PosData[] pos;
        public Pause(int layoutAmount)
        {
            name = "";
            speed = 30;
            pos = new PosData[layoutAmount];
            // Every slot gets its own PosData, so no entry is null after construction; a
            // layoutAmount of zero gives an empty array.
            for (int c = 0; c < layoutAmount; c++)
            {
                pos[c] = new PosData();
            }
        }
        public string NAME
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public int SPEED
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }
        /// <summary>
        /// The setter swaps in a whole array, whose length need not match the constructor's
        /// layoutAmount.
        /// </summary>
        public PosData[] POS
        {
            get
            {
                return pos;
            }
            set
            {
                pos = value;
            }
        }
    }
}
