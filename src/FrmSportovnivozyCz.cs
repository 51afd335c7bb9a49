/*
 * Runs an embedded WebView2 browser form that switches between an idle state and a processing
 * state and keeps its session saved. On load it restores the session, starts the browser, attaches
 * a DevTools context, applies URL filters and resumes processing if the saved session was in that
 * state. The start/stop button either returns to idle or marks the session as processing and
 * reuses RestoreSessionUi, which locks the controls, starts the save timers and calls GetDetail.
 */
using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmSportovnivozyCz : FrmWithCallBack
    {
        WebView2DevToolsContext Driver;
        int waitingSeconds;

        public FrmSportovnivozyCz()
        {
            InitializeComponent();
            ToolName = "SportovnivozyCz";
        }

        async void FrmSportovnivozyCz_Load(object sender, EventArgs e)
        {
            LoadSession();
            // CoreWebView2 is only available after this await completes, so the DevTools context
            // must be created after it.
            await Browser.WebView.EnsureCoreWebView2Async();
            Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
            ApplyFilterUrls();
            RestoreSessionUi();
        }

        void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                ResetToIdleState();
                return;
            }
            // Storing the same value that RestoreSessionUi compares against makes the next call
            // enter processing, which is the same path a saved session takes on load.
            Session.LastProcess = global::Module1.SERT("ȌȮȿȏȮȿȪȢȧ", 702022219);
            RestoreSessionUi();
        }

        void ShowWaiting(int seconds)
        {
            // Each call resets the counter, so a countdown already running restarts; for example,
            // ShowWaiting(3) shows "3 s", then "2 s", "1 s" and "0 s", and hides the label on that
            // third tick.
            waitingSeconds = seconds;
            Waiting.Text = waitingSeconds + " s";
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        void TimerWaiting_Tick(object sender, EventArgs e)
        {
            waitingSeconds--;
            Waiting.Text = waitingSeconds + " s";
            // Using <= rather than == still hides the label if the counter started at zero or
            // below.
            if (waitingSeconds <= 0) HideWaitingIndicator();
        }

        void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        void RestoreSessionUi()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == global::Module1.SERT("ȌȮȿȏȮȿȪȢȧ", 702022219))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = CT.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                GetDetail();
            }
        }
        void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // StringSplitOptions.None keeps empty entries, so a trailing separator adds an
                // empty filter string.
                Browser.InitFilterUrl(Session.Cfg.FilterUrls.Split(new[] { global::Module1.SERT("\uF49C", 401405152) }, StringSplitOptions.None), CoreWebView2WebResourceContext.All);
            }
        }

        void ResetToIdleState()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = CT.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when results exist.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // The time is set before saving so that the saved session records when processing
            // stopped.
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        /// <summary>
        /// The bar is shown only while processing, because RestoreSessionUi shows it and
        /// ResetToIdleState hides it.
        /// </summary>
        void AdvanceProgress()
        {
            Progres.Value += 1;
        }
    }
}
