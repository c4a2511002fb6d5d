namespace Alvero.Trader.Framework.Forms
{
    partial class frmUpdater
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetFiles = new DevExpress.XtraEditors.SimpleButton();
            this.workerFileHash = new System.ComponentModel.BackgroundWorker();
            this.workerCheckForUpgrade = new System.ComponentModel.BackgroundWorker();
            this.workerGetFileList = new System.ComponentModel.BackgroundWorker();
            this.lstDownloadFiles = new DevExpress.XtraEditors.ListBoxControl();
            this.progressAllFiles = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressSingleFile = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.fileTransferDownload1 = new MTOM_Library.FileTransferDownload();
            ((System.ComponentModel.ISupportInitialize)(this.lstDownloadFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressAllFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressSingleFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(182, 12);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(141, 23);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download Updates";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnGetFiles
            // 
            this.btnGetFiles.Location = new System.Drawing.Point(12, 12);
            this.btnGetFiles.Name = "btnGetFiles";
            this.btnGetFiles.Size = new System.Drawing.Size(141, 23);
            this.btnGetFiles.TabIndex = 1;
            this.btnGetFiles.Text = "Available Updates";
            this.btnGetFiles.Click += new System.EventHandler(this.btnGetFiles_Click);
            // 
            // workerFileHash
            // 
            this.workerFileHash.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerFileHash_DoWork);
            // 
            // workerCheckForUpgrade
            // 
            this.workerCheckForUpgrade.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerCheckForUpgrade_DoWork);
            this.workerCheckForUpgrade.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerCheckForUpgrade_RunWorkerCompleted);
            // 
            // workerGetFileList
            // 
            this.workerGetFileList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerGetFileList_DoWork);
            this.workerGetFileList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerGetFileList_RunWorkerCompleted);
            // 
            // lstDownloadFiles
            // 
            this.lstDownloadFiles.Location = new System.Drawing.Point(12, 41);
            this.lstDownloadFiles.Name = "lstDownloadFiles";
            this.lstDownloadFiles.Size = new System.Drawing.Size(311, 205);
            this.lstDownloadFiles.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.lstDownloadFiles.TabIndex = 2;
            // 
            // progressAllFiles
            // 
            this.progressAllFiles.Location = new System.Drawing.Point(12, 297);
            this.progressAllFiles.Name = "progressAllFiles";
            this.progressAllFiles.Properties.ShowTitle = true;
            this.progressAllFiles.Size = new System.Drawing.Size(311, 18);
            this.progressAllFiles.TabIndex = 3;
            // 
            // progressSingleFile
            // 
            this.progressSingleFile.Location = new System.Drawing.Point(12, 273);
            this.progressSingleFile.Name = "progressSingleFile";
            this.progressSingleFile.Properties.ShowTitle = true;
            this.progressSingleFile.Size = new System.Drawing.Size(311, 18);
            this.progressSingleFile.TabIndex = 4;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStatus.Location = new System.Drawing.Point(13, 253);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 5;
            // 
            // memoEdit1
            // 
            this.memoEdit1.Location = new System.Drawing.Point(13, 41);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.memoEdit1.Size = new System.Drawing.Size(310, 205);
            this.memoEdit1.TabIndex = 6;
            this.memoEdit1.Visible = false;
            this.memoEdit1.DoubleClick += new System.EventHandler(this.memoEdit1_Click);
            // 
            // fileTransferDownload1
            // 
            this.fileTransferDownload1.WorkerReportsProgress = true;
            this.fileTransferDownload1.WorkerSupportsCancellation = true;
            this.fileTransferDownload1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.fileTransferDownload1_RunWorkerCompleted);
            this.fileTransferDownload1.ChunkSizeChanged += new System.EventHandler(this.fileTransfer_ChunkSizeChanged);
            this.fileTransferDownload1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.fileTransfer_ProgressChanged);
            // 
            // frmUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 327);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressSingleFile);
            this.Controls.Add(this.progressAllFiles);
            this.Controls.Add(this.lstDownloadFiles);
            this.Controls.Add(this.btnGetFiles);
            this.Controls.Add(this.btnDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmUpdater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Updater Console";
            this.Load += new System.EventHandler(this.frmUpdater_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lstDownloadFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressAllFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressSingleFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.SimpleButton btnGetFiles;
        private System.ComponentModel.BackgroundWorker workerFileHash;
        private System.ComponentModel.BackgroundWorker workerCheckForUpgrade;
        private System.ComponentModel.BackgroundWorker workerGetFileList;
        private MTOM_Library.FileTransferDownload fileTransferDownload1;
        private DevExpress.XtraEditors.ListBoxControl lstDownloadFiles;
        private DevExpress.XtraEditors.ProgressBarControl progressAllFiles;
        private DevExpress.XtraEditors.ProgressBarControl progressSingleFile;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
    }
}
