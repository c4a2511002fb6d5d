/*
 * Keeps price alerts in three synchronised places: the alerts database, an AlertsTable for
 * display, and an in-memory index keyed by symbol and then by alert id. Prices arrive from a
 * pooled quote bus, or as synthetic quotes built from each symbol's latest bar after a daily or
 * intraday file update. UpdateAlerts(FullQuote) checks every untriggered alert for the quote's
 * symbol, then marks those that fired and pushes the result into the table. Row deletions and row
 * changes made in the table are written back to the database and the index through two table event
 * handlers. PopulateAlertsTable detaches these handlers while it fills the table from the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using NLog;

using Alvero.Trader.Data;
using Alvero.Providers;
using Alvero.Trader.Shared;

using Retlang;

namespace Alvero.Trader.Managers
{
    public static class AlertsManager
    {
        private static Logger log;

        private static IAlertsServer dbAlerts;

        /// <summary>
        /// Index of alerts by symbol, then by alert id, so a quote only looks at its own symbol's
        /// alerts; it is set to null by ClearAlertsTable and rebuilt on the next access.
        /// </summary>
        private static Dictionary<string, Dictionary<string, Alert>> alertsDIC = new Dictionary<string, Dictionary<string, Alert>>();            
        private static IProcessBus quoteBus;
        private static AlertsTable alertsTBL;

        /// <summary>
        /// Runs once, on first use of the class: it opens the alerts database, builds the table and
        /// index from it, hooks end-of-update notifications, and subscribes to full quotes on a
        /// newly started pooled bus.
        /// </summary>
        static AlertsManager()
        {
            log = LogManager.GetCurrentClassLogger();
            log.Info("Alert manager started");
            dbAlerts = new AlertsObjectDataServer();
            dbAlerts.Open(dBSettings.AlertsdB);
            
            PopulateAlertsTable();

            BarTickManager.UpdateFinished += new EventHandler<UpdateEventArgs>(BarTickManager_UpdateFinished);

            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            // MatchQuote accepts every topic, so each FullQuote published on the bus reaches
            // OnQuote.
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);

            log.Info("Alert manager initialization finished");
        }

        private static bool MatchQuote(string topic)
        {
            return true;
        }

        private static void OnQuote(IMessageHeader header, FullQuote quote)
        {
            try
            {
                // Quotes arrive on a bus thread; if a form is open, the call is reposted to its UI
                // thread, where the repeated OnQuote sees InvokeRequired false and does the work.
                // With no open form, the work runs on the bus thread.
                Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (form != null && form.InvokeRequired)
                {
                    form.BeginInvoke((MethodInvoker)delegate { OnQuote(header, quote); });
                    return;
                }
                UpdateAlerts(quote);
            }
            catch (Exception ex)
            {
                // Only the message is logged and the quote is dropped, so a failing alert check
                // does not stop later quotes.
                log.Error(ex.Message);
            }
        }

        public static void Close()
        {
            dbAlerts.Close();
        }

        public static void Open()
        {
            dbAlerts.Open(dBSettings.AlertsdB);
        }

        public static List<Alert> LoadAlerts()
        {
            return dbAlerts.LoadAlerts();
        }

        /// <summary>
        /// Returns the cached table, or rebuilds the table and the index from the database after
        /// ClearAlertsTable has set them to null.
        /// </summary>
        public static AlertsTable AlertsTable
        {
            get
            {
                if (alertsTBL == null)
                {
                    return PopulateAlertsTable();
                }
                else return alertsTBL;
            }
        }

        private static void BarTickManager_UpdateFinished(object sender, UpdateEventArgs e)
        {
            // Only daily and intraday file updates cause a recheck; other update kinds are
            // ignored.
            if (e.FileUpdated == EODFileUpdated.Daily || e.FileUpdated == EODFileUpdated.Intraday)
            {
                UpdateAlerts();
                Application.DoEvents();
            }
        }

        private static void BarTickManager_NewQuote(object sender, FullQuoteEventArgs e)
        {
            try
            {
                UpdateAlerts(e.FullQuote);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Rechecks stored alerts against the last bar close: for each alert it builds a quote
        /// whose price and time are the latest bar's Close and Date. A symbol with three alerts is
        /// therefore checked three times with the same price, and alerts already triggered are
        /// skipped inside UpdateAlerts(FullQuote).
        /// </summary>
        private static void UpdateAlerts()
        {
            List<Alert> alerts = dbAlerts.LoadAlerts();
            foreach (Alvero.Trader.Data.Alert alert in alerts)
            {
                FullQuote quote = new FullQuote();
                Daily latestBar = BarTickManager.GetLatestBar(alert.Symbol);
                Instrument instr = InstrumentManager.GetInstrument(alert.Symbol);
                // Alerts whose symbol has no instrument or no bar yet are skipped without a
                // message.
                if (instr !=null && latestBar != null)
                {
                    quote.Instrument = instr;
                    quote.LastTrade.Price = latestBar.Close;
                    quote.LastTrade.DateTime = latestBar.Date;
                    UpdateAlerts(quote);
                }
            }
        }

        private static void UpdateAlerts(FullQuote quote)
        {
            List<String> remove = new List<String>();

            // Only symbols that currently have alerts are checked. After ClearAlertsTable the
            // table and the index are rebuilt from the database first.
            if (alertsDIC == null || alertsTBL == null) PopulateAlertsTable();
            // Quotes for symbols with no alerts change nothing, not even the table.
            if (alertsDIC.ContainsKey(quote.Instrument.Symbol))
            {
                string alertmessage = "";

                foreach (Alert alert in alertsDIC[quote.Instrument.Symbol].Values)
                {
                    // An alert that has already fired is not checked again, so it raises its
                    // message and sound once until the triggered flag is cleared.
                    if (alert.Triggered) continue;

                    switch(alert.Condition)
                    {
                        case (int)AlertCondition.Over:
                            // The comparison is strict: with ConditionValue 100, a price of 100.5
                            // fires Over, while a price of exactly 100 fires neither Over nor
                            // Under.
                            if (quote.LastTrade.Price > alert.ConditionValue)
                            {
                                remove.Add(alert.Id);
                                alertmessage = "Alert: [Over] " + alert.Symbol + " Value: " + quote.LastTrade.Price.ToString() + " > " + alert.ConditionValue.ToString() + ", Triggered!";
                                AlertMessageManager.AddMessageToShow("Price Alert [Over]", alertmessage, AlertIcon.Information);
                                Alvero.Trader.Shared.WavPlayer.Alert();
                            }
                            break;
                        case (int)AlertCondition.Equals:
                            if (quote.LastTrade.Price == alert.ConditionValue)
                            {
                                remove.Add(alert.Id);
                                alertmessage = "Alert: [Equals] " + alert.Symbol + " Value: " + quote.LastTrade.Price.ToString() + " = " + alert.ConditionValue.ToString() + ", Triggered!";
                                AlertMessageManager.AddMessageToShow("Price Alert [Equals]", alertmessage, AlertIcon.Information);
                                Alvero.Trader.Shared.WavPlayer.Alert();
                            }
                            break;
                        case (int)AlertCondition.Under:
                            if (quote.LastTrade.Price < alert.ConditionValue)
                            {
                                remove.Add(alert.Id);
                                alertmessage = "Alert: [Under] " + alert.Symbol + " Value: " + quote.LastTrade.Price.ToString() + " < " + alert.ConditionValue.ToString() + ", Triggered!";
                                AlertMessageManager.AddMessageToShow("Price Alert [Under]", alertmessage, AlertIcon.Information);
                                Alvero.Trader.Shared.WavPlayer.Alert();
                            }
                            break;
                        // Condition codes outside the three known values never fire.
                        default: break;
                    }
                }

                // When nothing fired, the table gets the new price; otherwise each fired alert's
                // row is updated individually below.
                if (remove.Count == 0) 
                {
                    alertsTBL.Update(quote);
                }

                // The fired alerts are marked in the index only after the check loop finishes,
                // each getting the trigger price and the quote time split into a date part and a
                // time-of-day part.
                foreach (String alertid in remove)
                {
                    alertsDIC[quote.Instrument.Symbol][alertid].Triggered = true;
                    alertsDIC[quote.Instrument.Symbol][alertid].CurrentValue = quote.LastTrade.Price;
                    alertsDIC[quote.Instrument.Symbol][alertid].DateTriggered = quote.LastTrade.DateTime.Date;
                    alertsDIC[quote.Instrument.Symbol][alertid].TimeTriggered = quote.LastTrade.DateTime.TimeOfDay;
                    alertsTBL.Update(alertid, quote);
                }
            }
        }

        /// <summary>
        /// Drops the cached table and index without touching the database; the next quote or
        /// AlertsTable access reloads both.
        /// </summary>
        public static void ClearAlertsTable()
        {
            alertsTBL = null;
            alertsDIC = null;
        }

        private static AlertsTable PopulateAlertsTable()
        {
            alertsDIC = new Dictionary<string, Dictionary<string, Alert>>();

            alertsTBL = new AlertsTable();

            // The handlers are detached while rows are loaded so that filling the table does not
            // write each alert back to the database or fire deletions.
            alertsTBL.RowDeleting -= new DataRowChangeEventHandler(alertsTBL_RowDeleting);
            alertsTBL.RowChanged -= new DataRowChangeEventHandler(alertsTBL_RowChanged);

            List<Alert> alerts = dbAlerts.LoadAlerts();
            foreach (Alert alert in alerts)
            {
                alertsTBL.Update(alert);
                if (alertsDIC.ContainsKey(alert.Symbol))
                {
                    // If the database holds two alerts with the same id under one symbol, the
                    // index keeps the first and ignores the second.
                    if (!alertsDIC[alert.Symbol].ContainsKey(alert.Id)) alertsDIC[alert.Symbol].Add(alert.Id, alert);
                }
                else
                {
                    Dictionary<string, Alert> alerddic = new Dictionary<string, Alert>();
                    alerddic.Add(alert.Id, alert);
                    alertsDIC.Add(alert.Symbol, alerddic);
                }
            }

            // Attached only after loading, so from here on user edits to the table flow back to
            // the index and the database.
            alertsTBL.RowDeleting += new DataRowChangeEventHandler(alertsTBL_RowDeleting);
            alertsTBL.RowChanged += new DataRowChangeEventHandler(alertsTBL_RowChanged);

            return alertsTBL;
        }

        /// <summary>
        /// Rebuilds the Alert from the row's columns being deleted, removes it from the index,
        /// drops the symbol's entry once it has no alerts left, and deletes it from the database by
        /// id. A symbol missing from the index throws, is logged, and the database delete is
        /// skipped.
        /// </summary>
        static void alertsTBL_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            try
            {
                Alert alert = new Alert(e.Row[0].ToString(), e.Row[1].ToString(), e.Row[2].ToString(), e.Row[3].ToString(), (int)e.Row[5], (double)e.Row[4], (double)e.Row[6]);
                alertsDIC[alert.Symbol].Remove(alert.Id);
                if (alertsDIC[alert.Symbol].Values.Count==0)
                {
                    alertsDIC.Remove(alert.Symbol);
                }
                dbAlerts.RemoveAlert(alert);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Writes the edited row back to the database and the index. The handler detaches itself
        /// first because it may write columns 8 and 9 of the same row, which would raise RowChanged
        /// again and recurse.
        /// </summary>
        static void alertsTBL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            try
            {
                alertsTBL.RowChanged -= new DataRowChangeEventHandler(alertsTBL_RowChanged);
                double comparisonValue = (double)e.Row[4];
                double conditionValue = (double)e.Row[6];
                bool triggered = (bool)e.Row[7];
                DateTime dateTriggered = (DateTime)e.Row[8];
                TimeSpan timeTriggered = (TimeSpan)e.Row[9];

                Alert alert = new Alert(e.Row[0].ToString(), e.Row[1].ToString(), e.Row[2].ToString(),
                    e.Row[3].ToString(), (int)e.Row[5], comparisonValue, conditionValue, triggered, dateTriggered, timeTriggered);
                // A triggered row is stored with its trigger date and time; an untriggered one has
                // those columns reset to their defaults and is stored through the shorter
                // constructor without trigger fields.
                if (triggered)
                {
                    dbAlerts.AddAlert(alert);
                }
                else
                {
                    e.Row[8] = default(DateTime);
                    e.Row[9] = default(TimeSpan);
                    alert = new Alert(e.Row[0].ToString(), e.Row[1].ToString(), e.Row[2].ToString(),
                        e.Row[3].ToString(), (int)e.Row[5], comparisonValue, conditionValue);
                    dbAlerts.AddAlert(alert);
                }
                // The index entry is replaced or added so the next quote is checked against the
                // edited values rather than the old ones.
                if (alertsDIC.ContainsKey(alert.Symbol))
                {
                    if (alertsDIC[alert.Symbol].ContainsKey(alert.Id))
                    {
                        alertsDIC[alert.Symbol][alert.Id] = alert;
                    }
                    else
                    {
                        alertsDIC[alert.Symbol].Add(alert.Id, alert);
                    }
                }
                else
                {
                    Dictionary<string, Alert> alerddic = new Dictionary<string, Alert>();
                    alerddic.Add(alert.Id, alert);
                    alertsDIC.Add(alert.Symbol, alerddic);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            finally
            {
                // Attached again even if an exception is thrown above.
                alertsTBL.RowChanged += new DataRowChangeEventHandler(alertsTBL_RowChanged);
            }
        }
    }
}
