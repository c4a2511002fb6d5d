using System;

namespace Alvero.Providers
{
    /// <summary>
    /// A numbered error or information message from a provider.
    /// </summary>
    public class ProviderInfoError
    {
        private int code;
        private string message;

        public ProviderInfoError(int code, string message)
        {
            this.code = code;
            this.message = message;
        }

        public int Code { get { return code; } }
        public string Message { get { return message; } }
    }

    public class ProviderInfoErrorEventArgs : EventArgs
    {
        private ProviderInfoError infoError;

        public ProviderInfoErrorEventArgs(ProviderInfoError infoError)
        {
            this.infoError = infoError;
        }

        public ProviderInfoErrorEventArgs(int code, string message) : this(new ProviderInfoError(code, message))
        {
        }

        public ProviderInfoError InfoError { get { return infoError; } }
    }

    public class StatusChangedEventArgs : EventArgs
    {
        private ProviderStatus status;

        public StatusChangedEventArgs(ProviderStatus status)
        {
            this.status = status;
        }

        public ProviderStatus Status { get { return status; } }
    }

    public class ProviderEventArgs : EventArgs
    {
        private IProvider provider;

        public ProviderEventArgs(IProvider provider)
        {
            this.provider = provider;
        }

        public IProvider Provider { get { return provider; } }
    }

    /// <summary>
    /// Raised after the server accepted a new password, so that a remembered one can be updated.
    /// </summary>
    public class PasswordChangedEventArgs : EventArgs
    {
        public byte ProviderId { get; set; }
        public string UserName { get; set; }
        public string NewPassword { get; set; }
    }

    public class HeartbeatEventArgs : EventArgs
    {
        private DateTime dateTime;

        public HeartbeatEventArgs(DateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        public DateTime DateTime { get { return dateTime; } }
    }

    /// <summary>
    /// Carries a message of the provider's own that has no event of its own.
    /// </summary>
    public class OtherEventArgs : EventArgs
    {
        private object other;

        public OtherEventArgs(object other)
        {
            this.other = other;
        }

        public object Other { get { return other; } }
    }

    /// <summary>
    /// Which kind of data file an update has just brought in. The readers use several names for
    /// the same kind, so those names share one value.
    /// </summary>
    public enum EODFileUpdated
    {
        Daily,
        Intraday,
        eodfu_Daily = Daily,
        eodfu_Tick = Intraday,
        EodFile = Daily,
        TickFile = Intraday,
        BrokerConsensus,
        BrokerForecast,
        CompanyCalendar,
        CompanyInfo,
        DirectorDealings,
        DividendHistory,
        Financial,
        Financials = Financial,
        FinancialsNews,
        OPT,
        BOND
    }

    public class UpdateEventArgs : EventArgs
    {
        private EODFileUpdated fileUpdated;

        public UpdateEventArgs(EODFileUpdated fileUpdated)
        {
            this.fileUpdated = fileUpdated;
        }

        public EODFileUpdated FileUpdated { get { return fileUpdated; } }
    }

    public class SymbolEventArgs : EventArgs
    {
        private string symbol;

        public SymbolEventArgs(string symbol)
        {
            this.symbol = symbol;
        }

        public string Symbol { get { return symbol; } }
    }
}
