/*
 * Drives the real tool window against local test pages. Each test writes a session JSON into a
 * fresh temp folder set as App.PathRoot, opens the form and pumps the Windows Forms message loop
 * until a condition holds or time runs out. A timer closes any other open form, which counts as
 * the completion dialog, and records that the pass completed. The tests then check the results,
 * the form's controls and the session file saved to disk.
 */
using Newtonsoft.Json;
using Obsalin.SportovnivozyCz.Model;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>The tool window's jobs, run as the program opens it, on the stand-in pages in site/.</summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// A file URI with a trailing slash, so Site plus a page name gives that page's URL.
        /// </summary>
        static readonly string Site = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site") + "/").AbsoluteUri;
        /// <summary>
        /// The same marker GetDetail sets at start, so a session carrying it is resumed when the
        /// form opens.
        /// </summary>
        static readonly string Resume = global::Module1.SERT("ȌȮȿȏȮȿȪȢȧ", 702022219);
        /// <summary>
        /// xUnit creates one instance per test, so every test gets its own folder, deleted in
        /// Dispose.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        readonly FrmMenu menu = new FrmMenu();
        readonly System.Windows.Forms.Timer dialogCloser = new System.Windows.Forms.Timer { Interval = 200 };
        FrmSportovnivozyCz form;
        bool completed;

        public FormTests()
        {
            App.PathRoot = folder;
            // Awaits inside the form continue through this context, which runs them only while
            // Pump calls DoEvents on this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The completion dialog is modal: note it and close it.
            dialogCloser.Tick += (sender, e) =>
            {
                // Any open form other than the tool window is taken to be the modal completion
                // dialog.
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x != form).ToList())
                {
                    completed = true;
                    dialog.Close();
                }
            };
        }

        public void Dispose()
        {
            dialogCloser.Dispose();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Page names ending in .html are resolved against Site, and other strings are used as
        /// given. The interval is used as both minimum and maximum so the wait is fixed.
        /// </summary>
        void Open(string lastProcess, int interval, string filterUrls, params string[] pages)
        {
            var session = new AppSession("SportovnivozyCz", "Test", new AppSettings { IntervalDetailMin = interval, IntervalDetailMax = interval, FilterUrls = filterUrls });
            session.LastProcess = lastProcess;
            session.Targets.AddRange(pages.Select(page => new LeadTarget { Url = page.EndsWith(".html") ? Site + page : page }));
            File.WriteAllText(Path.Combine(folder, "SportovnivozyCz.json"), JsonConvert.SerializeObject(session));
            form = new FrmSportovnivozyCz { FrmMenu = menu, Account = new Account() };
            form.Show();
            dialogCloser.Start();
            // Waits up to 10 s for the form to load the session written just above.
            Pump(() => form.Session != null, 10);
        }

        /// <summary>
        /// Keeps the UI thread processing messages until done returns true or the time runs out.
        /// Passing () =&gt; false makes it a fixed wait.
        /// </summary>
        static void Pump(Func<bool> done, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Reads the session back from disk to check what the form actually saved.
        /// </summary>
        AppSession Saved() => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(form.SessionFile));

        /// <summary>
        /// Single also fails if a URL was stored twice, so it checks the duplicate skipping as
        /// well.
        /// </summary>
        Lead LeadOf(string page) => form.Result.Datas.Single(x => x.Url == Site + page);

        [Fact]
        public void Start_RunsTheDetailPassOverTheTargets()
        {
            // The address without a scheme fails its lead, which stays in the targets; the pass goes on.
            Open("", 0, "", "a.html", "www.dealer.example/inzerce/123", "b.html", "a.html", "c.html");
            form.BtnProses.PerformClick();
            Pump(() => completed, 60);

            Assert.True(completed);
            Assert.Equal(3, form.Result.Datas.Count);
            var a = LeadOf("a.html");
            Assert.Equal(new[] { "Auto Novák s.r.o.", "https://auto-novak.example/", "info@auto-novak.example", "+420777123456", "cz" }, new[] { a.Name, a.Website, a.Email, a.Phone, a.Country });
            var b = LeadOf("b.html");
            Assert.Equal(new[] { "Sport Cars Brno", "prodej@sportcars-brno.example", null, "cz" }, new[] { b.Name, b.Email, b.Phone, b.Country });
            Assert.Null(LeadOf("c.html").Phone);
            Assert.Equal("3", menu.Count);
            Assert.False(form.Waiting.Visible);
            var saved = Saved();
            Assert.Equal("www.dealer.example/inzerce/123", saved.Targets.Single().Url);
            Assert.Equal(3, saved.Results.Count);
            Assert.Equal(global::Module1.SERT("ᘹᘕᘗᘊᘖᘟᘎᘟ", 136713850), saved.LastProcess);
            Assert.Contains(form.Session.Logs, x => x.Message == CT.Current.Completed);
        }

        [Fact]
        public void Open_ResumesOnlyAPassThatWasRunning()
        {
            // With a LastProcess other than the resume marker, the form loads but doesn't start a
            // pass.
            Open("Idle", 0, "", "a.html");
            Pump(() => false, 2);
            Assert.Equal(CT.Current.Start, form.BtnProses.Text);
            Assert.Single(form.Session.Targets);
            Assert.Empty(form.Result.Datas);
            form.Dispose();

            Open(Resume, 0, "", "a.html");
            Assert.Equal(CT.Current.Stop, form.BtnProses.Text);
            Pump(() => completed, 60);
            Assert.Equal("Auto Novák s.r.o.", LeadOf("a.html").Name);
            Assert.Empty(Saved().Targets);
        }

        [Fact]
        public void Stop_ReturnsToIdleAndSavesTheSession()
        {
            Open(Resume, 2, "", "a.html", "b.html");
            // With a 2 s interval, the first lead is stored and the form is in its wait when Stop
            // is clicked.
            Pump(() => menu.Count == "1", 20);
            Assert.True(form.Waiting.Visible);
            form.BtnProses.PerformClick();
            Pump(() => false, 4);

            Assert.True(form.Category.Enabled && form.LimitResults.Enabled && form.SaveToList.Enabled && form.BtnActions.Enabled);
            Assert.Equal(CT.Current.Start, form.BtnProses.Text);
            Assert.False(form.Progres.Visible);
            Assert.True(form.BtnExportToExcel.Visible);
            Assert.False(form.timerSaveSetting.Enabled || form.timerSaveToDb.Enabled);
            Assert.False(form.Waiting.Visible);
            Assert.False(completed);
            var saved = Saved();
            Assert.False(saved.IsProcessing);
            Assert.Equal(Resume, saved.LastProcess);
            Assert.Single(saved.Results);
            Assert.Equal(Site + "b.html", saved.Targets.Single().Url);
        }

        [Fact]
        public void FilterUrls_BlockTheMatchingPage()
        {
            // The blocked page still yields a lead, with an empty name and no email.
            Open(Resume, 0, "*b.html", "a.html", "b.html");
            Pump(() => completed, 60);

            Assert.Equal("Auto Novák s.r.o.", LeadOf("a.html").Name);
            var b = LeadOf("b.html");
            Assert.Equal("", b.Name);
            Assert.Null(b.Email);
        }
    }
}
