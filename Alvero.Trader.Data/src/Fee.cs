/*
 * Holds a named fee as a plain pair of a name string and a double value, with no checks on either.
 */
namespace Alvero.Trader.Data
{
    public class Fee
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        private double value;

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }

}
