using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmSportovnivozyCz
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Toolbar = new FlowLayoutPanel();
            this.Category = new ComboBox();
            this.LimitResults = new NumericUpDown();
            this.SaveToList = new ComboBox();
            this.BtnAddList = new Button();
            this.BtnRefreshList = new Button();
            this.BtnOtherOptions = new Button();
            this.BtnActions = new Button();
            this.BtnProses = new Button();
            this.BtnContinue = new Button();
            this.BtnExportToExcel = new Button();
            this.Progres = new ProgressBar();
            this.Waiting = new Label();
            this.Browser = new WebView2Browser();
            this.TimerWaiting = new Timer(this.components);
            this.timerSaveSetting = new Timer(this.components);
            this.timerSaveToDb = new Timer(this.components);
            this.Toolbar.SuspendLayout();
            this.SuspendLayout();
            this.Toolbar.AutoSize = true;
            this.Toolbar.Dock = DockStyle.Top;
            this.Toolbar.Controls.AddRange(new Control[] { this.Category, this.LimitResults, this.SaveToList, this.BtnAddList, this.BtnRefreshList, this.BtnOtherOptions, this.BtnActions, this.BtnProses, this.BtnContinue, this.BtnExportToExcel, this.Progres, this.Waiting });
            this.BtnAddList.Text = "Add list";
            this.BtnRefreshList.Text = "Refresh list";
            this.BtnOtherOptions.Text = "Options";
            this.BtnActions.Text = "Actions";
            this.BtnProses.Text = "Start";
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            this.BtnContinue.Text = "Continue";
            this.BtnExportToExcel.Text = "Export";
            this.BtnExportToExcel.Visible = false;
            this.Progres.Visible = false;
            this.Waiting.AutoSize = true;
            this.Waiting.Visible = false;
            this.Browser.Dock = DockStyle.Fill;
            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            this.timerSaveSetting.Interval = 10000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.Browser);
            this.Controls.Add(this.Toolbar);
            this.Text = "Sportovnivozy.cz";
            this.Load += new System.EventHandler(this.FrmSportovnivozyCz_Load);
            this.Toolbar.ResumeLayout(false);
            this.Toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private FlowLayoutPanel Toolbar;
        internal ComboBox Category;
        internal NumericUpDown LimitResults;
        internal ComboBox SaveToList;
        internal Button BtnAddList;
        internal Button BtnRefreshList;
        internal Button BtnOtherOptions;
        internal Button BtnActions;
        internal Button BtnProses;
        internal Button BtnContinue;
        internal Button BtnExportToExcel;
        internal ProgressBar Progres;
        internal Label Waiting;
        internal WebView2Browser Browser;
        internal Timer TimerWaiting;
        internal Timer timerSaveSetting;
        internal Timer timerSaveToDb;
    }
}
