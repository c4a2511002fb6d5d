/*
 * A modal dialog with a name box and a description box. It opens empty, or filled from the
 * portfolio passed in. On OK it writes the trimmed name and the description onto that portfolio,
 * or onto a new one with a fresh Guid id and the current time. It then calls Save for a new
 * portfolio or Edit for an existing one.
 */
using System;
using System.Windows.Forms;
using Alvero.Trader.Data.Portfolios;
using Alvero.Trader.Managers;
using DevExpress.XtraEditors;

namespace Alvero.Trader.UserControls.PortFolioManager
{
    /// <summary>
    /// Creates a portfolio, or edits the name and description of the one given, and raises
    /// OnNewPortfolioCreated with it once it is stored.
    /// </summary>
    public class frmNewPortfolio : XtraForm
    {
        public event InputFormEventDelegate OnNewPortfolioCreated;

        private readonly Portfolio portfolio;
        private TextEdit teName;
        private MemoEdit meDescription;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public frmNewPortfolio()
            : this(null)
        {
        }

        public frmNewPortfolio(Portfolio portfolio)
        {
            this.portfolio = portfolio;
            // This must run before the fields are filled, since it creates the editors and sets
            // the "New Portfolio" title that edit mode replaces.
            InitializeComponent();
            if (portfolio != null)
            {
                Text = "Edit Portfolio";
                teName.Text = portfolio.Name;
                meDescription.Text = portfolio.Description;
            }
        }

        private void InitializeComponent()
        {
            teName = new TextEdit { Name = "teName", Location = new System.Drawing.Point(90, 12), Width = 220 };
            meDescription = new MemoEdit { Name = "meDescription", Location = new System.Drawing.Point(90, 40), Size = new System.Drawing.Size(220, 60) };
            btnOK = new SimpleButton { Name = "btnOK", Text = "OK", Location = new System.Drawing.Point(154, 110) };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "Cancel", Location = new System.Drawing.Point(235, 110), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { new Label { Text = "Name", Location = new System.Drawing.Point(12, 15) }, teName,
                new Label { Text = "Description", Location = new System.Drawing.Point(12, 43) }, meDescription, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(324, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "New Portfolio";
        }

        /// <summary>
        /// A name of only spaces also counts as empty, and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A portfolio needs a name; the list shows it.
            if (teName.Text.Trim() == "")
                return;
            // In edit mode p is the very object passed in, so its fields change in place even
            // before Edit runs.
            Portfolio p = portfolio ?? new Portfolio { Id = Guid.NewGuid().ToString(), CreationDate = DateTime.Now };
            p.Name = teName.Text.Trim();
            p.Description = meDescription.Text;
            if (portfolio == null)
                PortfoliosManager.Save(p);
            else
                PortfoliosManager.Edit(p);
            if (OnNewPortfolioCreated != null)
                OnNewPortfolioCreated(p);
            // Setting DialogResult on a modally shown form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
