using Microsoft.Web.WebView2.Core;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>The tool's browser: a WebView2 that waits for its pages and blocks the filtered requests.</summary>
    public class WebView2Browser : UserControl
    {
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

        public WebView2Browser()
        {
            Controls.Add(WebView);
        }

        /// <summary>Navigates and waits until the page is loaded or timeoutMs has passed.</summary>
        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var loaded = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> onCompleted = (sender, e) => loaded.TrySetResult(true);
            WebView.CoreWebView2.NavigationCompleted += onCompleted;
            WebView.CoreWebView2.Navigate(url);
            await Task.WhenAny(loaded.Task, Task.Delay(timeoutMs));
            WebView.CoreWebView2.NavigationCompleted -= onCompleted;
        }

        /// <summary>Blocks every request that one of the urls matches.</summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in urls) WebView.CoreWebView2.AddWebResourceRequestedFilter(url, context);
            WebView.CoreWebView2.WebResourceRequested += (sender, e) => e.Response = WebView.CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Blocked", "");
        }
    }
}
