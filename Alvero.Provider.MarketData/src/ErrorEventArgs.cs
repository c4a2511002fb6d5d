/*
 * Carries an exception to event handlers; the constructor sets it, and the Ex property reads or
 * replaces it.
 */
using System;
namespace Alvero.Provider.MarketData
{
    public class ErrorEventArgs : EventArgs
    {
        private Exception ex;

        public Exception Ex
        {
            get { return ex; }
            set { ex = value; }
        }
        public ErrorEventArgs(Exception ex)
        {
            this.ex = ex;
        }
    }
}
