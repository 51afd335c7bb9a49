// Stand-in for Microsoft.Web.WebView2 (the WebView2 control and its CoreWebView2): the Edge runtime they
// drive does not run here. It renders nothing. It refuses an address that is not absolute, loads a page
// over http(s) or from a file, raises the request-filter event for a navigation that matches a filter and
// leaves the page empty when the handler answers with a response of its own (a block), and keeps the
// page's DOM (HtmlAgilityPack) for the WebView2.DevTools.Dom stand-in.
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document }

    public class CoreWebView2WebResourceResponse
    {
    }

    public class CoreWebView2Environment
    {
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            return new CoreWebView2WebResourceResponse();
        }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2
    {
        readonly List<Regex> filters = new List<Regex>();
        internal HtmlAgilityPack.HtmlDocument Document = new HtmlAgilityPack.HtmlDocument();

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>A filter is a URI in which * stands for any run of characters.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
        {
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$"));
        }

        /// <summary>As the runtime does, refuses at once an address that is not absolute.</summary>
        public void Navigate(string uri)
        {
            if (!Uri.TryCreate(uri, UriKind.Absolute, out _)) throw new ArgumentException("Not an absolute URI: " + uri, nameof(uri));
            Load(uri);
        }

        async void Load(string uri)
        {
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            if (filters.Any(filter => filter.IsMatch(uri))) WebResourceRequested?.Invoke(this, request);
            var page = new HtmlAgilityPack.HtmlDocument();
            if (request.Response == null)
            {
                try
                {
                    page.LoadHtml(await Task.Run(() => new WebClient { Encoding = Encoding.UTF8 }.DownloadString(uri)));
                }
                catch (Exception)
                {
                    // A page that can't be loaded stays empty, as a browser shows its error page.
                }
            }
            Document = page;
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public WebView2()
        {
            BackColor = System.Drawing.Color.White;
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2();
            return Task.CompletedTask;
        }
    }
}
