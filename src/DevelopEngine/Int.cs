/*
 * Stores an int XOR-ed with a constant; Val reverses it on read.
 */
namespace DevelopEngine
{
    public class Int
    {
        private int m_int;

        public int Val
        {
            get { return m_int ^ 171; }
            set { m_int = value ^ 171; }
        }
    }
}
