/*
 * Gives derived types a shared exchange and provider identity that raises PropertyChanged when
 * Exchange or ProviderName actually changes, while ProviderId changes silently.
 */
using System;
using System.ComponentModel;

namespace Alvero.Trader.Data
{
    public abstract class Entity : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the exchange as an int; the Exchange property casts to and from the enum on each
        /// access.
        /// </summary>
        private int exchange;
        private byte providerId;
       private string providerName;
       
        /// <summary>
        /// Gets or sets the exchange.
        /// </summary>
        /// <value>The exchange.</value>
        public Exchange Exchange
        {
            get { return (Exchange)exchange; }
            set {
                if (value != (Exchange)this.exchange)
                {
                    this.exchange = (int)value;
                    NotifyPropertyChanged("Exchange");
                }

            }
        }

        /// <summary>
        /// Hidden from property grids by Browsable(false), and its setter raises no notification,
        /// so bound views are not told when it changes.
        /// </summary>
        [Browsable(false)]
        public byte ProviderId
        {
            get { return this.providerId; }
            set
            {
                this.providerId = value;
            }
        }

        [DisplayName("Provider")]
        public string ProviderName
        {
            get { return this.providerName; }
            set
            {
                if (value != this.providerName)
                {
                    this.providerName = value;
                    NotifyPropertyChanged("ProviderName");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Private, so derived classes cannot raise the event for properties of their own.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
