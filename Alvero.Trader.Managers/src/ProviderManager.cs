/*
 * Keeps one process-wide registry of providers keyed by their byte Id, and stores them in a db4o
 * file. Init must run before anything else: it opens the database, loads and sorts the stored
 * providers, subscribes to their events and hands each one to OrderManager, BarTickManager,
 * InstrumentManager, SENSManager or FuturesAccountManager according to the interfaces it
 * implements. The connect and disconnect methods then walk that dictionary, setting user name,
 * login and reconnect flags before calling Connect or Disconnect. Provider events come back
 * through private handlers that log them, raise this class's static events again, send market-data
 * subscriptions or save a changed password back to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvero.Providers;
using Db4objects.Db4o;
using NLog;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;
using System.Windows.Forms;
using System.Collections;
using Alvero.Trader.Shared;
using System.Security.Cryptography;

namespace Alvero.Trader.Managers
{
    public class ProviderManager
    {
        /// <summary>
        /// Assigned only in Init; every event handler logs through it, so Init must run before any
        /// provider raises an event.
        /// </summary>
        static Logger log;
        /// <summary>
        /// The single open container shared by every method that reads or stores providers and
        /// single logins; Init closes an earlier one before opening the file again.
        /// </summary>
        static IObjectContainer db;
        
        /// <summary>
        /// A relative file name, so the database file is opened in the process's current working
        /// directory.
        /// </summary>
        static string databasename = "Providers.db4";

        /// <summary>
        /// Null until Init runs; holds at most one provider per Id.
        /// </summary>
        static Dictionary<byte, IProvider> providers;
        /// <summary>
        /// Used as the UserName of every market-data provider that is not an ITelnedorProvider,
        /// copied in just before connecting; empty until the SerialNumber setter is called.
        /// </summary>
        static string serialNumber = string.Empty;

        /// <summary>
        /// These static events are raised from the private provider handlers below, so a subscriber
        /// receives events from every registered provider.
        /// </summary>
        public static event EventHandler<ProviderEventArgs> ProviderConnectedEvent;
        public static event EventHandler<ProviderEventArgs> ProviderDisconnectedEvent;
        public static event EventHandler<ProviderInfoErrorEventArgs> ProviderShowMessage;
        public static event EventHandler<StatusChangedEventArgs> ProviderStatusChangedEvent;

        /// <summary>
        /// Calling Init again closes the open database and builds a fresh dictionary, wiring the
        /// reloaded providers again.
        /// </summary>
        public static void Init()
        {
            log = LogManager.GetCurrentClassLogger();
            log.Info("Provider manager started");

            if (db != null)
                db.Close();
            db = Db4oFactory.OpenFile(GetDatabaseConfig(), databasename);

            // Comes back sorted by descending Id with null entries removed; it is null when the
            // query throws.
            List<IProvider> tempprovider = LoadProviders();

            log.Info("Provider manager providers loaded");

            providers = new Dictionary<byte, IProvider>();
            foreach (IProvider provider in tempprovider)
            {
                // Only the first provider met for each Id is kept; later ones with the same Id are
                // neither wired, initialized nor handed to any manager.
                if (!providers.ContainsKey(provider.Id))
                {
                    // Handlers are attached before provider.Init() so that events raised during
                    // initialization are already logged and forwarded.
                    WireProvider(provider);
                    providers.Add(provider.Id, provider);
                    provider.Init();
                    
                    // These checks are independent, so a provider implementing several interfaces
                    // is registered with each matching manager.
                    if (provider is IExecutionProvider)
                    {
                        OrderManager.AddProvider(provider as IExecutionProvider);
                    }
                    
                    if (provider is IMarketDataProvider)
                    {
                        BarTickManager.AddProvider(provider as IMarketDataProvider);
                    }
                    
                    if (provider is IInstrumentProvider)
                    {
                        InstrumentManager.AddProvider(provider as IInstrumentProvider);
                    }

                    if (provider is ISENSProvider)
                    {
                        SENSManager.AddProvider(provider as ISENSProvider);

                    } if (provider is ITelnedorProvider)
                    {
                        // ITelnedorProvider instances are marked as needing a login and are also
                        // handed to FuturesAccountManager through its ITelnedorProvider overload.
                        provider.NeedsLogin = true;
                        FuturesAccountManager.AddProvider(provider as ITelnedorProvider);
                    }
                    if (provider is IFIXProvider)
                    {
                        // IFIXProvider only sets the login flag; no manager receives the provider
                        // for it.
                        provider.NeedsLogin = true;
                    }
                    if (provider is IFuturesAccountProvider)
                    {
                        FuturesAccountManager.AddProvider(provider as IFuturesAccountProvider);
                    }
                    

                }
            }
            
            
            log.Info("Provider manager initialization finished");
            
        }

        /// <summary>
        /// Public, so other code can raise ProviderConnectedEvent too; nothing happens when there
        /// are no subscribers.
        /// </summary>
        public static void OnProviderConnected(object sender, IProvider provider)
        {
            if (ProviderConnectedEvent != null)
            {
                ProviderConnectedEvent(sender, new ProviderEventArgs(provider));
            }
        }
        
        public static void OnProviderDisconnected(object sender, IProvider provider)
        {
            if (ProviderDisconnectedEvent != null)
            {
                ProviderDisconnectedEvent(sender, new ProviderEventArgs(provider));
            }
        }

        /// <summary>
        /// Write-only; the new value reaches providers only on the next connect call or
        /// GetAllSingleLoginProviders, which copies it into their UserName.
        /// </summary>
        public static string SerialNumber
        {
            set { serialNumber = value; }
        }

        /// <summary>
        /// Returns the live dictionary itself, so changes made through it skip event wiring,
        /// manager registration and persistence.
        /// </summary>
        public static Dictionary<byte,IProvider> Providers
        {
            get { return providers; }
        }

        /// <summary>
        /// Stores and commits the provider first, then wires and registers it; unlike Init it does
        /// not call provider.Init(), and it checks only five of the interfaces Init checks. A
        /// duplicate Id is ignored without storing anything.
        /// </summary>
        public static void AddProvider(IProvider provider)
        {
            if (!providers.ContainsKey(provider.Id))
            {
                db.Set(provider);
                db.Commit();
                WireProvider(provider);
                providers.Add(provider.Id, provider);

                if (provider is IExecutionProvider)
                {
                    OrderManager.AddProvider(provider as IExecutionProvider);
                }
                if (provider is IMarketDataProvider)
                {
                    BarTickManager.AddProvider(provider as IMarketDataProvider);
                }
                if (provider is IInstrumentProvider)
                {
                    InstrumentManager.AddProvider(provider as IInstrumentProvider);
                }
                if (provider is ISENSProvider)
                {
                    SENSManager.AddProvider(provider as ISENSProvider);
                }
                if (provider is ITelnedorProvider)
                {
                    provider.NeedsLogin = true;
                    FuturesAccountManager.AddProvider(provider as ITelnedorProvider);
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown key; it changes the registered instance in
        /// place and then stores it.
        /// </summary>
        public static void UpdateProvider(byte providerKey, int port, string ip)
        {
            providers[providerKey].Port = port;
            providers[providerKey].ServerAddress = ip;
            UpdateProvider(providers[providerKey]);
        }

        public static void UpdateProviderPassword(byte providerKey, string password)
        {
            providers[providerKey].Password = password;
            UpdateProvider(providers[providerKey]);
        }

        /// <summary>
        /// When the Id is known the dictionary entry is replaced, but this method does not
        /// subscribe to the new instance's events. The object is stored and committed whether or
        /// not its Id is registered.
        /// </summary>
        public static void UpdateProvider(IProvider provider)
        {
            if (providers.ContainsKey(provider.Id))
            {
                providers[provider.Id] = provider;

            }
            db.Set(provider);
            db.Commit();
        }
        /// <summary>
        /// Returns null for an unknown Id instead of throwing.
        /// </summary>
        public static IProvider GetProvider(byte providerId)
        {
            if (providers.ContainsKey(providerId))
            {
                return providers[providerId];
            }
            return null;
        }

        /// <summary>
        /// The serial number is copied into UserName even for providers that are already connected.
        /// A failed Connect becomes an alert message and the loop goes on with the next provider.
        /// </summary>
        public static void ConnectAllProviders()
        {
            foreach (IProvider provider in providers.Values)
            {
                if ((provider is IMarketDataProvider) && !(provider is ITelnedorProvider))
                {
                    provider.UserName = serialNumber;

                }
                if (!provider.IsConnected)
                {
                    try
                    {
                        if (provider is ITelnedorProvider)
                        {
                            (provider as ITelnedorProvider).AutoReconnect = true;
                        }

                        provider.Connect();
                    }
                    catch (Exception ex)
                    {
                        AlertMessageManager.AddMessageToShow("Connect Error", ex.Message);
                    }
                }
            }

        }
        /// <summary>
        /// Connects only providers that have an entry in slList with a matching ProviderID and
        /// UseProvider set, using that entry's credentials.
        /// </summary>
        public static void ConnectAllProviders(List<SingleLoginTelnedor> slList)
        {
            foreach (IProvider provider in providers.Values)
            {
                bool connect = false;
                SingleLoginTelnedor sl = null;
                // The loop never breaks, so when several entries match the same provider the last
                // one supplies the credentials.
                foreach (SingleLoginTelnedor tempsl in slList)
                {
                    if (provider.Id == tempsl.ProviderID && tempsl.UseProvider == true)
                    {
                        connect = true;
                        sl = tempsl;

                    }
                }
                // AutoReconnect is set on every ITelnedorProvider, including those that this call
                // does not connect.
                if (provider is ITelnedorProvider)
                {
                    (provider as ITelnedorProvider).AutoReconnect = true;
                }
                if (connect)
                {
                    if (!provider.IsConnected)
                    {
                        try
                        {
                            if ((provider is IMarketDataProvider) && !(provider is ITelnedorProvider))
                            {
                                provider.UserName = serialNumber;

                            }
                            // sl is always set when connect is true, so this branch runs for every
                            // provider reached here.
                            if (sl != null)
                            {
                                provider.NeedsLogin = false;
                                provider.Password = sl.Password;
                                // A market-data provider that is not an ITelnedorProvider was just
                                // given the serial number, so it keeps it; other providers take
                                // sl.UserName unless their current UserName is null. For example,
                                // UserName "bob" becomes the entry's name, while a null UserName
                                // stays null.
                                if (provider.UserName != null && provider.UserName != serialNumber)
                                    provider.UserName = sl.UserName;
                            }


                            provider.Connect();

                        }
                        catch (Exception ex)
                        {
                            AlertMessageManager.AddMessageToShow("Connect Error: ", ex.Message);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Only providers with AutoConnect set are considered; this variant does not touch
        /// AutoReconnect.
        /// </summary>
        public static void ConnectAllAutoProviders()
        {
            foreach (IProvider provider in providers.Values)
            {
                if (provider.AutoConnect)
                {
                    if ((provider is IMarketDataProvider) && !(provider is ITelnedorProvider))
                    {
                        provider.UserName = serialNumber;

                    }
                    if (!provider.IsConnected)
                    {
                        try
                        {
                            provider.Connect();
                        }
                        catch (Exception ex)
                        {
                            AlertMessageManager.AddMessageToShow("Connect Error", ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Afterwards NeedsLogin is false for market-data providers that are not ITelnedorProvider
        /// and true for every other provider, connected or not.
        /// </summary>
        public static void DisconnectAllProviders()
        {
                foreach (IProvider provider in providers.Values)
                {
                    if (provider.IsConnected)
                    {
                        provider.Disconnect();
                    }
                    if (provider is IMarketDataProvider && !(provider is ITelnedorProvider))
                    {
                        provider.NeedsLogin = false;
                    }
                    else
                    {
                         provider.NeedsLogin = true;
                    }
                   
                }


        }

        /// <summary>
        /// Unknown Ids are ignored. For execution providers the order books are cleared before
        /// connecting.
        /// </summary>
        public static void ConnectProvider(byte providerid)
        {
            if (providers.ContainsKey(providerid))
            {
                IProvider provider = providers[providerid];
                
                if (provider is IExecutionProvider)
                {
                    // SupportedExchanges[0] requires each execution provider to list at least one
                    // exchange.
                    if (ApplicationSettings.ApplicationFlavour == AppFlavour.Server)
                    {
                        OrderManager.ClearOrderBooks(((IExecutionProvider)provider).SupportedExchanges[0].ToString());
                    }
                    // Checked before Connect below, so it counts only other providers unless this
                    // one is already connected. In the server flavour with no execution provider
                    // connected, that exchange's books are cleared twice: first for the exchange,
                    // then for the exchange and this provider's UserName.
                    if(!IsAnyExecutionProviderConnected())
                    {
                        if (ApplicationSettings.ApplicationFlavour == AppFlavour.Server)
                        {
                            OrderManager.ClearOrderBooks(((IExecutionProvider)provider).SupportedExchanges[0].ToString(), provider.UserName);
                        }
                        else
                        {
                            OrderManager.ClearOrderBooks();
                        }
                        
                    }
                }

                if ((provider is IMarketDataProvider) && !(provider is ITelnedorProvider))
                {
                    provider.UserName = serialNumber;
                }
                if (provider is ITelnedorProvider)
                {
                    (provider as ITelnedorProvider).AutoReconnect = true;
                }
                if (!provider.IsConnected)
                {
                    try
                    {
                        provider.Connect();
                    }
                    catch (Exception ex)
                    {
                        AlertMessageManager.AddMessageToShow("Connect Error", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first connected execution provider found.
        /// </summary>
        private static bool IsAnyExecutionProviderConnected()
        {
            foreach (IProvider provider in Providers.Values)
            {
                if (provider is IExecutionProvider)
                {
                    if (provider.IsConnected)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unknown Ids and providers that are not connected are ignored.
        /// </summary>
        public static void DisconnectProvider(byte providerid)
        {
            if (providers.ContainsKey(providerid))
            {
                IProvider provider = providers[providerid];
                
                if (provider.IsConnected)
                {
                    provider.Disconnect();
                }
            }
        }

        /// <summary>
        /// The request goes to the provider only while it is connected; an unknown Id is ignored.
        /// </summary>
        public static void ChangePassword(byte providerid, string username, string oldpassword, string newpassword)
        {
            if (providers.ContainsKey(providerid))
            {
                IProvider provider = providers[providerid];
                if (provider.IsConnected)
                {
                    provider.ChangePassword(username, oldpassword, newpassword);
                }
                else
                {
                    if (ProviderShowMessage != null)
                    {
                        // Without subscribers to ProviderShowMessage the refusal is silent.
                        ProviderShowMessage(provider, new ProviderInfoErrorEventArgs(100, "Provider is not connected, can not change password!"));
                    }
                }
            }
        }
        /// <summary>
        /// Detaches the same nine handlers that WireProvider attaches; removal works because
        /// delegates to the same static method compare equal.
        /// </summary>
        private static void UnWireProvider(IProvider provider)
        {
            provider.Connected -= new EventHandler<EventArgs>(ProviderConnected);
            provider.LoggedIn -= new EventHandler<EventArgs>(ProviderLoggedIn);
            provider.Initialized -= new EventHandler<EventArgs>(ProviderInitialized);
            provider.Disconnected -= new EventHandler<EventArgs>(ProviderDisconnected);
            provider.Error -= new EventHandler<Alvero.Providers.ProviderInfoErrorEventArgs>(ProviderError);
            provider.Info -= new EventHandler<Alvero.Providers.ProviderInfoErrorEventArgs>(ProviderInfo);
            provider.StatusChanged -= new EventHandler<StatusChangedEventArgs>(ProviderStatusChanged);
            provider.ShowMessage -= new EventHandler<ProviderInfoErrorEventArgs>(provider_ShowMessage);
            provider.PasswordChanged -= new EventHandler<PasswordChangedEventArgs>(Provider_PasswordChanged);
        }
        /// <summary>
        /// Every handler here is static and shared, so the sender argument is the only way a
        /// handler knows which provider raised the event.
        /// </summary>
        private static void WireProvider(IProvider provider)
        {
            provider.Connected += new EventHandler<EventArgs>(ProviderConnected);
            provider.LoggedIn += new EventHandler<EventArgs>(ProviderLoggedIn);
            provider.Initialized += new EventHandler<EventArgs>(ProviderInitialized);
            provider.Disconnected += new EventHandler<EventArgs>(ProviderDisconnected);
            provider.Error += new EventHandler<Alvero.Providers.ProviderInfoErrorEventArgs>(ProviderError);
            provider.Info += new EventHandler<Alvero.Providers.ProviderInfoErrorEventArgs>(ProviderInfo);
            provider.StatusChanged += new EventHandler<StatusChangedEventArgs>(ProviderStatusChanged);
            provider.ShowMessage += new EventHandler<ProviderInfoErrorEventArgs>(provider_ShowMessage);
            provider.PasswordChanged += new EventHandler<PasswordChangedEventArgs>(Provider_PasswordChanged);
        }

        /// <summary>
        /// e.ProviderId must be a registered key, otherwise UpdateProviderPassword throws
        /// KeyNotFoundException; the new password is stored and committed at once.
        /// </summary>
        private static void Provider_PasswordChanged(object sender, Providers.PasswordChangedEventArgs e)
        {
         
            UpdateProviderPassword(e.ProviderId, e.NewPassword);

        }

        /// <summary>
        /// Forwards the message with the provider as sender, so subscribers can tell which provider
        /// it came from.
        /// </summary>
        private static void provider_ShowMessage(object sender, ProviderInfoErrorEventArgs e)
        {
            if (ProviderShowMessage != null)
            {
                ProviderShowMessage(sender, e);
            }
        }

        
        /// <summary>
        /// Db4oFactory.Configure() returns db4o's global configuration, so these settings apply
        /// process-wide. Fields carrying the attribute named here are treated as transient and are
        /// not stored.
        /// </summary>
        private static IConfiguration GetDatabaseConfig()
        {
            IConfiguration configuration = Db4oFactory.Configure();
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.MessageLevel(1);
            
            return configuration;
        }
        /// <summary>
        /// Returns null when no database is open or the query throws; the exception text is only
        /// written to the console.
        /// </summary>
        private static List<IProvider> LoadProviders()
        {
            List<IProvider> providers = null;

            if (db != null)
            {
                try
                {
           
                    providers = new List<IProvider>(db.Query<IProvider>(typeof(IProvider)));
                    providers = providers.Where(x => x != null).ToList();
                    // ProviderComparer orders by descending Id, so stored Ids 2, 7, 4 come back as
                    // 7, 4, 2.
                    providers.Sort(new ProviderComparer());

                }
                catch (Exception ex)
                {
                    Console.WriteLine("System Exception: " + ex.Message);
                }
            }
            return providers;
        }
        /// <summary>
        /// Expects sender to be the IProvider that raised the event, as with all the handlers
        /// below.
        /// </summary>
        private static void ProviderError(object sender, Alvero.Providers.ProviderInfoErrorEventArgs e)
        {
            IProvider provider = sender as IProvider;
            log.Error(provider.ToString() + " " + e.InfoError.Code + " : " + e.InfoError.Message);
        }
        
        private static void ProviderInfo(object sender, Alvero.Providers.ProviderInfoErrorEventArgs e)
        {
            IProvider provider = sender as IProvider;
            log.Info(provider.ToString() + " " + e.InfoError.Message);
        }

        private static void ProviderConnected(object sender, EventArgs args)
        {
            IProvider provider = sender as IProvider;
            log.Info("Provider Connected : " + provider.ToString());
            OnProviderConnected(sender, provider);
        }

        /// <summary>
        /// Both the logged-in and the initialized events send a subscription request, so a
        /// market-data provider that raises both sends it twice.
        /// </summary>
        private static void ProviderLoggedIn(object sender, EventArgs e)
        {
            IProvider provider = sender as IProvider;
            log.Info("Provider Logged In : " + provider.ToString());
            if (provider is IMarketDataProvider)
            {
                BarTickManager.SendSubscriptionRequest(provider as IMarketDataProvider);
            }
        }
        private static void ProviderInitialized(object sender, EventArgs e)
        {
            IProvider provider = sender as IProvider;
            log.Info("Provider Initialized : " + provider.ToString());
            if (provider is IMarketDataProvider)
            {
                BarTickManager.SendSubscriptionRequest(provider as IMarketDataProvider);
            }
        }
        private static void ProviderDisconnected(object sender, EventArgs args)
        {
            IProvider provider = sender as IProvider;
            log.Info("Provider Disconnected : " + provider.ToString());
            OnProviderDisconnected(sender, provider);
        }
        /// <summary>
        /// Logs the status and then passes the original sender and arguments on to
        /// ProviderStatusChangedEvent.
        /// </summary>
        private static void ProviderStatusChanged(object sender, StatusChangedEventArgs e)
        {
            IProvider provider = sender as IProvider;
            log.Info("Provider Status Changed : " + provider.ToString() + " : Status = " + e.Status.ToString());
             if (ProviderStatusChangedEvent != null)
            {
                ProviderStatusChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// Stores and commits at once.
        /// </summary>
        public static void SaveSingleLogin(SingleLogin sl)
        {
            db.Set(sl);
            db.Commit();
        }

        /// <summary>
        /// Returns the first SingleLogin in query order, or null when no database is open, the
        /// query throws or none is stored.
        /// </summary>
        public static SingleLogin GetSingleLogin()
        {
           
            List<SingleLogin> sl = null;

            if (db != null)
            {
                try
                {

                    sl = new List<SingleLogin>(db.Query<SingleLogin>(typeof(SingleLogin)));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("System Exception: " + ex.Message);
                }
            }
            if (sl != null && sl.Count > 0)
            {
                return sl[0];
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// Sets UserName to the serial number on market-data providers that are not
        /// ITelnedorProvider as a side effect. Each entry has UseProvider true, so passing the list
        /// to ConnectAllProviders(slList) selects every registered provider.
        /// </summary>
        public static List<SingleLoginTelnedor> GetAllSingleLoginProviders()
        {
            List<SingleLoginTelnedor> providerLogins = new List<SingleLoginTelnedor>();
            foreach (IProvider provider in providers.Values)
            {
                if ((provider is IMarketDataProvider) && !(provider is ITelnedorProvider))
                {
                    provider.UserName = serialNumber;
                }
                SingleLoginTelnedor sl = new SingleLoginTelnedor(provider.UserName, provider.Password,provider.Id,true);
                providerLogins.Add(sl);
            }
            return providerLogins;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown Id; returns true only for the Connected and
        /// LoggedIn statuses.
        /// </summary>
        public static bool IsMarketDataConnected(byte id)
        {
            IProvider provider = Providers[id];

            if (provider.Status == ProviderStatus.Connected || provider.Status == ProviderStatus.LoggedIn)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }

    /// <summary>
    /// Sorts providers by descending Id: comparing x = 2 with y = 7 gives 7.CompareTo(2), which is
    /// positive, so Id 7 is placed before Id 2.
    /// </summary>
    public class ProviderComparer : IComparer<IProvider>
    {
        public int Compare(IProvider x, IProvider y)
        {
            return y.Id.CompareTo(x.Id);
        }
    }
}
