// Stand-in for WebView2.DevTools.Dom: it reads the DOM that the WebView2 stand-in keeps, with
// HtmlAgilityPack's XPath, and runs the JavaScript function it is handed against an element with Jint.
using HtmlAgilityPack;
using Jint;
using Microsoft.Web.WebView2.Core;
using System.Linq;
using System.Threading.Tasks;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            return Task.FromResult(new WebView2DevToolsContext { coreWebView2 = coreWebView2 });
        }
    }

    public class WebView2DevToolsContext
    {
        internal CoreWebView2 coreWebView2;

        public Task<HtmlElement[]> XPathAsync(string expression)
        {
            var nodes = coreWebView2.Document.DocumentNode.SelectNodes(expression);
            return Task.FromResult(nodes == null ? new HtmlElement[0] : nodes.Select(node => new HtmlElement(node)).ToArray());
        }
    }

    public class HtmlElement
    {
        readonly HtmlNode node;

        internal HtmlElement(HtmlNode node)
        {
            this.node = node;
        }

        public Task<string> GetInnerTextAsync()
        {
            return Task.FromResult(HtmlEntity.DeEntitize(node.InnerText).Trim());
        }

        public Task<string> GetAttributeAsync(string name)
        {
            return Task.FromResult(node.GetAttributeValue(name, null));
        }

        /// <summary>Nothing is rendered, so nothing scrolls.</summary>
        public Task ScrollIntoViewIfNeededAsync(object rect)
        {
            return Task.CompletedTask;
        }

        /// <summary>Calls the function with this element first, then the arguments.</summary>
        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            var engine = new Engine();
            var result = engine.Invoke(engine.Evaluate(script), new object[] { this }.Concat(args).ToArray());
            return Task.FromResult((T)result.ToObject());
        }

        /// <summary>The DOM member that a script calls on an element.</summary>
        public string getAttribute(string name)
        {
            return node.GetAttributeValue(name, null);
        }
    }
}
