/*
 * Runs the detail pass over the session's target pages in the form's WebView2 browser and turns
 * each page into a Lead. For each target it reads the name, website, email, state, phones and map
 * coordinates, with OCR when the phone is drawn as an image. It then normalises and formats the
 * phones, stores the lead in Result, removes the target and saves the session after every lead. A
 * pass checks Session.IsProcessing between steps, so a stop leaves the remaining targets and the
 * resume marker in the saved session. Every target waits a random interval, and a finished pass
 * returns the form to idle and shows a completion dialog.
 */
using Mapster;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Obsalin.SportovnivozyCz.Model;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using Sunny.UI;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
namespace Obsalin
{
    public partial class FrmSportovnivozyCz : FrmWithCallBack
    {

        /// <summary>
        /// Because the method is async void, callers can neither await it nor catch its errors, so
        /// the outer try keeps every failure inside the method as a log entry.
        /// </summary>
        public async void GetDetail()
        {
            // Records the last step reached, and every error log includes it to show how far the
            // current lead got.
            int stepIndex = 0;
            // Sets the same marker the tests use as Resume, so a session saved during the pass
            // makes the form restart the pass when it is opened again.
            Session.LastProcess = global::Module1.SERT("ȌȮȿȏȮȿȪȢȧ", 702022219);
            string pageUrl = "";
            try
            {
                var progress = new ProgressContext();
                progress.ownerForm = this;
                stepIndex = 1;
                int rowIndex = 0;
                // The total is fixed from the target count at the start, even though duplicates
                // and finished leads are removed from Session.Targets during the loop.
                progress.Total = Session.Targets.Count;
                // Invoke runs the progress display on the form's UI thread, because the code after
                // an await may run elsewhere.
                this.Invoke(new Action(progress.ShowProgress));
                stepIndex = 2;
                // The loop walks a copy, since RemoveAll on Session.Targets inside the loop would
                // otherwise change the list being enumerated.
                var targets = Session.Targets.ToList();
                foreach (var currentTarget in targets)
                {
                    // A fresh context per target keeps fields read from the previous page, such as
                    // Phone2 or coordinates, out of this lead.
                    var leadContext = new LeadContext();
                    // A stop clears IsProcessing, and the return then skips the idle reset, the
                    // completion marker and the dialog, so the saved LastProcess still holds the
                    // resume marker.
                    if (Session.IsProcessing == false) return;
                    try
                    {
                        stepIndex = 3;
                        // Mapster builds a new Lead from the target's matching properties, so the
                        // target itself is never modified.
                        leadContext.Lead = currentTarget.Adapt<Lead>();
                        rowIndex = rowIndex + 1;
                        // Remembers the last detail URL, because the map step navigates away and
                        // the browser is sent back to this page after the pass.
                        pageUrl = leadContext.Lead.Url;
                        AddLog(string.Format(global::Module1.SERT("", 778124040), CT.Current.GetDetail, rowIndex, progress.Total, leadContext.Lead.Name), global::Module1.SERT("ㅨㅏㅇㅎ", 1326919969), true);
                        // Passes a 30000 timeout, and a failure here goes to the inner catch,
                        // which leaves the target in the list. The tests show this with an address
                        // that has no scheme.
                        await Browser.NavigateAndWaitAsync(leadContext.Lead.Url, 30000);
                        await Task.Delay(500);
                        if (Session.IsProcessing == false) return;
                        stepIndex = 12;
                        // First duplicate check, made before the page is read. On a hit, every
                        // target matching the context's target predicate is dropped, and no lead
                        // is added, so a repeated URL in the tests yields only one result.
                        var existingLead = Result.Datas.Where(leadContext.IsDuplicateLead).FirstOrDefault();
                        if (existingLead != null)
                        {
                            AddLog(string.Format(global::Module1.SERT("", 246303752), stepIndex, leadContext.Lead.Url, CT.Current.DuplicateData), global::Module1.SERT("끇끠끨끡", 1680453646), true);
                            Session.Targets.RemoveAll(leadContext.IsDuplicateTarget);
                        }
                        else
                        {
                            stepIndex = 11;
                            // When the h1 is missing, for example on a page blocked by FilterUrls
                            // in the tests, the name becomes empty but the lead is still read and
                            // saved.
                            var nameElement = await WebView2Helper.FindElementSafe(Driver, "//h1", true);
                            if (nameElement != null)
                            {
                                leadContext.Lead.Name = await nameElement.GetInnerTextAsync();
                            }
                            else
                            {
                                leadContext.Lead.Name = "";
                            }
                            // Second duplicate check, which needs the name just read, so it can
                            // catch the same listing reached under a different URL.
                            var existingLeadByDetail = Result.Datas.Where(leadContext.IsDuplicateLeadByDetail).FirstOrDefault();
                            if (existingLeadByDetail != null)
                            {
                                AddLog(string.Format(global::Module1.SERT("", 643720597), stepIndex, leadContext.Lead.Url, CT.Current.DuplicateData), global::Module1.SERT("셶셑셙셐", 606323007), true);
                                Session.Targets.RemoveAll(leadContext.IsDuplicateTargetByDetail);
                            }
                            else
                            {
                                stepIndex = 11;
                                // getAttribute returns the href exactly as written in the page
                                // rather than the browser-resolved URL.
                                var websiteElement = await WebView2Helper.FindElementSafe(Driver, "//a[contains(@data-devparam, 'part=Web')]", true);
                                if (websiteElement != null)
                                {
                                    leadContext.Lead.Website = await websiteElement.EvaluateFunctionAsync<string>("x => x.getAttribute('href')", websiteElement);
                                }

                                var emailElement = await WebView2Helper.FindElementSafe(Driver, "//a[contains(@data-devparam, 'part=Mail')]", true);
                                if (emailElement != null)
                                {
                                    leadContext.Lead.Email = await emailElement.GetInnerTextAsync();
                                }

                                // The state text is cut twice, keeping the part after one marker
                                // and then the part before another.
                                var stateElement = await WebView2Helper.FindElementSafe(Driver, global::Module1.SERT("", 326159116), true);
                                if (stateElement != null)
                                {
                                    leadContext.Lead.State = await stateElement.GetInnerTextAsync();
                                    leadContext.Lead.State = leadContext.Lead.State.GetAfter(global::Module1.SERT("ᖨᖑᖂᖉᗙᗃ", 2108626403));
                                    leadContext.Lead.State = leadContext.Lead.State.GetBefore(global::Module1.SERT("蟈", 1432520642));
                                }

                                stepIndex = 9;
                                var phoneElement = await WebView2Helper.FindElementSafe(Driver, "//a[contains(@data-devparam, 'part=Phone')]", true);
                                if (phoneElement != null)
                                {
                                    leadContext.Lead.Phone = await phoneElement.GetInnerTextAsync();
                                    // A phone text with a comma holds two numbers. Phone2 gets the
                                    // part after the last separator and Phone the part before it.
                                    if (leadContext.Lead.Phone.Contains(','))
                                    {
                                        leadContext.Lead.Phone2 = StringEx.SplitLast(leadContext.Lead.Phone, global::Module1.SERT("딓", 158840127), false);
                                        leadContext.Lead.Phone = leadContext.Lead.Phone.GetBefore(global::Module1.SERT("뾹", 261668757));
                                    }
                                }

                                // When the number is shown as an image, the text recognised by OCR
                                // replaces any Phone read from the link above.
                                var phoneImageElement = await WebView2Helper.FindElementSafe(Driver, global::Module1.SERT("", 446831644), true);
                                if (phoneImageElement != null)
                                {
                                    var imageContext = new ImageContext();
                                    await phoneImageElement.ScrollIntoViewIfNeededAsync(null);
                                    string imageUrl = await phoneImageElement.EvaluateFunctionAsync<string>(global::Module1.SERT("", 2129961621), phoneImageElement);
                                    string downloadFolder = App.PathRoot + global::Module1.SERT("", 1564309357);
                                    using (var webClient = new WebClient())
                                    {
                                        // Earlier files are deleted first, so the files loaded
                                        // below come from this download and not from a previous
                                        // lead.
                                        if (File.Exists(downloadFolder + global::Module1.SERT("", 1647617673))) File.Delete(downloadFolder + global::Module1.SERT("", 1059701107));
                                        if (File.Exists(downloadFolder + global::Module1.SERT("", 867619815))) File.Delete(downloadFolder + global::Module1.SERT("", 909532468));
                                        webClient.DownloadFile(new Uri(imageUrl), downloadFolder + global::Module1.SERT("", 738060996));
                                    }
                                    // The downloaded image is drawn onto an 800 by 600 white
                                    // canvas and saved as JPEG, and that JPEG is the file
                                    // Tesseract reads.
                                    using (imageContext.backgroundImage = Image.Load<Rgba32>(downloadFolder + global::Module1.SERT("", 635873158)))
                                    using (var backgroundCanvas = new Image<Rgba32>(new Configuration(), 800, 600, Color.White))
                                    {
                                        backgroundCanvas.Mutate(imageContext.DrawBackground);
                                        backgroundCanvas.Save(downloadFolder + global::Module1.SERT("", 1722276441), new JpegEncoder());
                                    }
                                    stepIndex = 14;
                                    // The Tesseract engine loads its English language data from
                                    // the same download folder, so that data has to be present
                                    // there.
                                    using (var ocrEngine = new TesseractOCR.Engine(downloadFolder, TesseractOCR.Enums.Language.English, TesseractOCR.Enums.EngineMode.Default, null, null, false, null))
                                    {
                                        stepIndex = 15;
                                        using (var ocrImage = TesseractOCR.Pix.Image.LoadFromFile(downloadFolder + global::Module1.SERT("㏙㎓㎒㎟㎂㏘㎜㎆㎑", 740111350)))
                                        {
                                            stepIndex = 16;
                                            using (var ocrPage = ocrEngine.Process(ocrImage))
                                            {
                                                stepIndex = 17;
                                                leadContext.Lead.Phone = ocrPage.Text;
                                            }
                                        }
                                    }
                                }

                                // The map step comes after every field of the detail page has been
                                // read, because it navigates the same browser to the map page.
                                string mapUrl = "";
                                var mapElement = await WebView2Helper.FindElementSafe(Driver, global::Module1.SERT("ᷓᷓᶝᶧᶟᶓᶒᶈᶝᶕᶒᶏᷔᶼᶔᶎᶙᶚ᷐ᷛᶑᶝᶌᷛᷕᶡ", 2112626172), true);
                                if (mapElement != null)
                                {
                                    mapUrl = await mapElement.GetAttributeAsync(global::Module1.SERT("죮죴죣죠", 419154054));
                                }
                                if (mapUrl.IsNotNullOrEmpty())
                                {
                                    await Browser.NavigateAndWaitAsync(mapUrl, 30000);
                                    // Waits a fixed 5000 ms after navigation for the map page to
                                    // produce the element that carries the coordinates.
                                    await Task.Delay(5000);
                                    var coordinateElement = await WebView2Helper.FindElementSafe(Driver, global::Module1.SERT("", 1916561107), true);
                                    if (coordinateElement != null)
                                    {
                                        string mapLink = await coordinateElement.GetAttributeAsync(global::Module1.SERT("\uF2C3\uF2D9\uF2CE\uF2CD", 234091179));
                                        // Latitude and longitude are the texts between fixed
                                        // markers in the coordinate link, and GetBetween decides
                                        // what happens when a marker is absent.
                                        leadContext.Lead.Latitude = StringHelper.GetBetween(mapLink, global::Module1.SERT("ȁɄ", 411632249), global::Module1.SERT("ꋕ", 385655539));
                                        leadContext.Lead.Longitude = StringHelper.GetBetween(mapLink, global::Module1.SERT("썩쌭", 703316752), global::Module1.SERT("帇", 1018650145));
                                    }
                                }
                                leadContext.Lead.Country = "cz";
                                stepIndex = 15;
                                leadContext.Lead.Search = Session.SearchKeyword;
                                leadContext.Lead.Category = Session.Category;
                                stepIndex = 16;
                                // The country code is the part of the configured PhoneFormat
                                // between two markers, and it drives the phone clean-up below.
                                string phoneCountryCode = StringHelper.GetBetween(Session.Cfg.PhoneFormat, global::Module1.SERT("皔", 865564351), global::Module1.SERT("ˋ", 17171170));
                                stepIndex = 17;
                                if (string.IsNullOrEmpty(leadContext.Lead.Phone) == false)
                                {
                                    // A phone that doesn't match the pattern built around the
                                    // country code has a leading part removed, with a count taken
                                    // from the code's length after one character is dropped, and
                                    // then gets the code prepended.
                                    if (Regex.IsMatch(leadContext.Lead.Phone, global::Module1.SERT("ㄎㅠㄬㄌㅻ", 1357459792) + phoneCountryCode + global::Module1.SERT("\uE3AA\uE388", 1720050646) + phoneCountryCode) == false)
                                    {
                                        string phoneSuffix = global::Module1.SERT("", 5108659) + phoneCountryCode.Replace(global::Module1.SERT("㽿", 586563412), "").Length.ToString() + global::Module1.SERT("ⵓ", 539766062);
                                        string phoneDigits = Regex.Replace(leadContext.Lead.Phone, phoneSuffix, "");
                                        leadContext.Lead.Phone = phoneCountryCode + phoneDigits;
                                    }
                                    // Six single characters are stripped, and then a pattern built
                                    // from the country code is replaced, so both phones end up in
                                    // the same shape.
                                    leadContext.Lead.Phone = leadContext.Lead.Phone.ReplaceByEmpty(global::Module1.SERT("\u0007", 1499725866), global::Module1.SERT("꼶", 1186639645), global::Module1.SERT("͂", 745014114), global::Module1.SERT("ᵗ", 1830690175), global::Module1.SERT("蟍", 1556908004), global::Module1.SERT("ﾘ", 841220022));
                                    string phoneFilter = global::Module1.SERT("㙽", 573978147) + phoneCountryCode;
                                    leadContext.Lead.Phone = Regex.Replace(leadContext.Lead.Phone, phoneFilter, global::Module1.SERT("乜", 1463438956));
                                }
                                stepIndex = 18;
                                if (string.IsNullOrEmpty(leadContext.Lead.Phone2) == false)
                                {
                                    if (Regex.IsMatch(leadContext.Lead.Phone2, global::Module1.SERT("ꮮꯀꮌꮬꯛ", 1267248112) + phoneCountryCode + global::Module1.SERT("쫲쫐", 1149160078) + phoneCountryCode) == false)
                                    {
                                        string phone2Suffix = global::Module1.SERT("멐먧멐멨멷", 1359133196) + phoneCountryCode.Replace(global::Module1.SERT("ퟹ", 1938675666), "").Length.ToString() + global::Module1.SERT("\uDDB8", 1601494469);
                                        string phone2Digits = Regex.Replace(leadContext.Lead.Phone2, phone2Suffix, "");
                                        leadContext.Lead.Phone2 = phoneCountryCode + phone2Digits;
                                    }
                                    leadContext.Lead.Phone2 = leadContext.Lead.Phone2.ReplaceByEmpty(global::Module1.SERT("\uE974", 1171777881), global::Module1.SERT("\uE9C1", 836626922), global::Module1.SERT("䦔", 1370507700), global::Module1.SERT("룎", 936622310), global::Module1.SERT("횽", 1121834644), global::Module1.SERT("⛯", 1657874113));
                                    string phone2Filter = global::Module1.SERT("\uEBDB", 1115614085) + phoneCountryCode;
                                    leadContext.Lead.Phone2 = Regex.Replace(leadContext.Lead.Phone2, phone2Filter, global::Module1.SERT("䚎", 63129278));
                                }
                                stepIndex = 21;
                                // FormatPhone keeps the digits, applies FilterPhoneInitial and
                                // fills PhoneFormat. RuleTests show that a number matching none of
                                // the listed initials becomes empty, and the empty value is moved
                                // or dropped below.
                                if (string.IsNullOrEmpty(leadContext.Lead.Phone) == false) leadContext.Lead.Phone = StringHelper.FormatPhone(leadContext.Lead.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                                if (string.IsNullOrEmpty(leadContext.Lead.Phone2) == false) leadContext.Lead.Phone2 = StringHelper.FormatPhone(leadContext.Lead.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                                // An identical second phone is removed, and if Phone is empty
                                // Phone2 takes its place, so a lead never has only Phone2.
                                if (leadContext.Lead.Phone == leadContext.Lead.Phone2) leadContext.Lead.Phone2 = null;
                                if (string.IsNullOrEmpty(leadContext.Lead.Phone))
                                {
                                    leadContext.Lead.Phone = leadContext.Lead.Phone2;
                                    leadContext.Lead.Phone2 = null;
                                }
                                // Values longer than 14 characters are discarded. For example,
                                // "+420777123456" has 13 characters and is kept.
                                if (leadContext.Lead.Phone.IsNotNullOrEmpty() && leadContext.Lead.Phone.Length > 14)
                                {
                                    leadContext.Lead.Phone = null;
                                }
                                if (leadContext.Lead.Phone2.IsNotNullOrEmpty() && leadContext.Lead.Phone2.Length > 14)
                                {
                                    leadContext.Lead.Phone2 = null;
                                }
                                stepIndex = 19;
                                // The target is removed only here, after a full read, so failed
                                // targets stay for a later pass. Saving after every lead lets a
                                // stop keep the leads already collected.
                                Session.Targets.RemoveAll(leadContext.IsCurrentTarget);
                                Result.AddData(leadContext.Lead);
                                Session.LastUpdate = DateTime.Now;
                                SaveSession(false);
                                // The dynamic call site is created once and reused. It binds at
                                // run time a member of FrmMenu that receives the Account and the
                                // result count as text, and the tests read this count back as
                                // menu.Count.
                                if (CallSiteCache.AccountTextSite == null)
                                {
                                    CallSiteCache.AccountTextSite = CallSite<Action<CallSite, object, Account, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, global::Module1.SERT("", 1598518070), null, typeof(FrmSportovnivozyCz), new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                                    }));
                                }
                                CallSiteCache.AccountTextSite.Target(CallSiteCache.AccountTextSite, FrmMenu, Account, Result.Datas.Count.ToString());
                                stepIndex = 20;
                                // Progress advances only for leads actually added, not for
                                // duplicates or failures.
                                this.Invoke(new Action(AdvanceProgress));
                                stepIndex = 21;
                                if (Session.IsDebug == true) AddLog(JsonConvert.SerializeObject(leadContext.Lead), global::Module1.SERT("跒践跽跴", 721128859), true);
                                if (Session.IsProcessing == false) return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A per-target failure is logged with its step and the loop moves on to
                        // the delay and the next target.
                        AddLog(string.Format(global::Module1.SERT("", 1121401994), stepIndex, ex.Message), global::Module1.SERT("묚묭묭묰묭", 1266203487), true);
                    }
                    stepIndex = 22;
                    // Every target that doesn't return early waits a random interval of seconds
                    // between IntervalDetailMin and IntervalDetailMax, including duplicates and
                    // failures. ShowWaiting displays it and the delay is converted to
                    // milliseconds.
                    int delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(delay);
                    await Task.Delay(delay * 1000);
                }
                stepIndex = 23;
                ResetToIdleState();
                // The pass has ended on its own here, so the periodic settings save stops and the
                // completion marker replaces the resume marker in the saved session.
                timerSaveSetting.Enabled = false;
                Session.LastProcess = global::Module1.SERT("ᘹᘕᘗᘊᘖᘟᘎᘟ", 136713850);
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);
                stepIndex = 24;
                // Polls every 100 ms, at most 10000 / 100 = 100 times, which is about 10 s, until
                // no result has Progres below 2, and then goes on regardless.
                int maxWaitMs = 10000;
                int pollCount = 0;
                while (pollCount < maxWaitMs / 100)
                {
                    if (Result.Datas.Where(x => x.Progres < 2).Count() == 0) break;
                    await Task.Delay(100);
                    pollCount++;
                }
                stepIndex = 25;
                // Returns the browser to the last detail page, because the map step may have left
                // it on a map page.
                Browser.WebView.CoreWebView2.Navigate(pageUrl);
                string completionMessage = CT.Current.Completed.Replace(global::Module1.SERT("", 778534981), this.ToolName);
                this.AddLog(completionMessage, global::Module1.SERT("돺돝돕돜", 433959859), true);
                // The success dialog is modal, and the tests close it with a timer.
                this.ShowSuccessDialog(completionMessage, true);
            }
            catch (Exception ex)
            {
                // Catches failures outside a single target, such as in the progress setup or the
                // completion steps, and ends the pass with only a log entry.
                AddLog(string.Format(global::Module1.SERT("", 1121401994), stepIndex, ex.Message), global::Module1.SERT("묚묭묭묰묭", 1266203487), true);
            }
        }
    }
}
