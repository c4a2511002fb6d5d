/*
 * A hosted control showing one symbol's depth in a grid. IniUserControl must run before SetSymbol
 * or HideSource, because it builds the grid. It also starts a pooled quote bus whose topic filter
 * compares each topic with the current symbol, and hooks the snapshot event. SetSymbol registers
 * the symbol under the control's ID, replaces the table, seeds it from the latest full quote and
 * binds it. Bus quotes and matching snapshot quotes both go through OnQuote into whichever table
 * is current. Closing undoes the hook, the bus and the registration.
 */
using System;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using DevExpress.Data;
using Retlang;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// The market depth of one symbol: buy levels beside sell levels, refreshed from the quote bus.
    /// </summary>
    public class DepthControl : UserControlBase
    {
        private DevExpress.XtraGrid.GridControl gridDepth;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewDepth;
        /// <summary>
        /// This stays null until SetSymbol runs, and OnQuote drops quotes until then.
        /// </summary>
        private DepthTable depthtable;
        private IProcessBus quoteBus;
        /// <summary>
        /// MatchQuote reads this on every topic, so SetSymbol changes the filter without
        /// subscribing again.
        /// </summary>
        private string symbol;
        private string description = "Depth Viewer";
        private string friendlyName = "Depth Viewer";
        /// <summary>
        /// This is null until SetSymbol builds it, so ChangeTitle before that sends null.
        /// </summary>
        private string title;

        public DepthControl()
        {
            // ID is also the key under which SetSymbol registers the symbol and closing removes
            // it.
            Name = ID;
        }

        public override ControlTypes ControlType
        {
            get { return ControlTypes.DepthControl; }
        }

        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        public override string FriendlyName
        {
            get { return friendlyName; }
            set { friendlyName = value; }
        }

        public override string Namespace { get { return GetType().Namespace; } }
        public override string FullName { get { return GetType().FullName; } }

        public override string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Shows "Depth Viewer : symbol" as the host's caption once a symbol is set.
        /// </summary>
        public override void ChangeTitle()
        {
            FireActionRequestEvent(ControlActions.ChangeTitle, title);
        }

        public override void IniUserControl()
        {
            base.IniUserControl();
            // The grid is created here, not in the constructor, so gridDepth is null until this
            // runs.
            InitializeComponent();
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);
            BarTickManager.NewQuoteSnapshot += BarTickManager_NewQuoteSnapshot;
            this.Closing += DepthControl_Closing;
        }

        /// <summary>
        /// Binds a new depth table for the symbol, filled from its latest quote.
        /// </summary>
        public void SetSymbol(string symbol)
        {
            this.symbol = symbol;
            BarTickManager.SubscribeControlSymbols(ID, symbol);
            // Each call starts a fresh table; rows of the previous symbol are not carried over.
            depthtable = new DepthTable(symbol);
            FullQuote quote = BarTickManager.GetLatestFullQuote(symbol);
            // With no quote yet the table starts empty and fills on the first matching update.
            if (quote != null)
            {
                depthtable.Update(quote);
            }
            gridDepth.DataSource = new RealTimeSource() { DataSource = depthtable };
            // These names must match the columns the grid builds from the DepthTable.
            gridviewDepth.Columns["Symbol"].Visible = false;
            gridviewDepth.Columns["Position"].Visible = false;
            gridviewDepth.Columns["Change"].Visible = false;
            // For example, symbol "ABC" with the default friendly name gives "Depth Viewer : ABC";
            // the host only sees it once ChangeTitle is called.
            title = friendlyName + " : " + symbol;
        }

        public void HideSource()
        {
            // The columns only exist once SetSymbol has bound a table.
            gridviewDepth.Columns["Bid Source"].Visible = false;
            gridviewDepth.Columns["Offer Source"].Visible = false;
        }

        public override void UpdateInstrument(Instrument instrument)
        {
            SetSymbol(instrument.Symbol);
        }

        /// <summary>
        /// A drag carrying an instrument (Show Depth on a quote grid's row) shows its depth.
        /// </summary>
        public override void LoadData(DragObjectClass dragObject)
        {
            // Null drags and drags carrying anything other than an Instrument are ignored.
            if (dragObject != null && dragObject.DragObject is Instrument)
                UpdateInstrument((Instrument)dragObject.DragObject);
        }

        bool MatchQuote(string topic)
        {
            // This is an exact, case-sensitive match, so "abc" does not match "ABC".
            return topic == symbol;
        }

        private void OnQuote(IMessageHeader header, FullQuote quote)
        {
            if (depthtable != null)
            {
                depthtable.Update(quote);
            }
        }

        /// <summary>
        /// Depths a trading provider sends as snapshots do not go on the quote bus.
        /// </summary>
        void BarTickManager_NewQuoteSnapshot(object sender, FullQuoteSnapshotEventArgs e)
        {
            foreach (FullQuote quote in e.FullQuoteList)
            {
                // The header is not used by OnQuote, so null is passed for it.
                if (MatchQuote(quote.Instrument.Symbol)) OnQuote(null, quote);
            }
        }

        void DepthControl_Closing(object sender, EventArgs e)
        {
            BarTickManager.NewQuoteSnapshot -= BarTickManager_NewQuoteSnapshot;
            // quoteBus is only set by IniUserControl, so closing without it having run fails here.
            quoteBus.Stop();
            BarTickManager.RemoveSubscribedControl(ID);
        }

        private void InitializeComponent()
        {
            this.gridDepth = new DevExpress.XtraGrid.GridControl();
            this.gridviewDepth = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDepth)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDepth
            // 
            this.gridDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDepth.MainView = this.gridviewDepth;
            this.gridDepth.Name = "gridDepth";
            this.gridDepth.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewDepth});
            // 
            // gridviewDepth
            // 
            this.gridviewDepth.GridControl = this.gridDepth;
            this.gridviewDepth.Name = "gridviewDepth";
            this.gridviewDepth.OptionsBehavior.Editable = false;
            this.gridviewDepth.OptionsView.ShowGroupPanel = false;
            this.gridviewDepth.OptionsView.ShowIndicator = false;
            // 
            // DepthControl
            // 
            this.Controls.Add(this.gridDepth);
            this.Size = new System.Drawing.Size(313, 228);
            ((System.ComponentModel.ISupportInitialize)(this.gridDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDepth)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
