using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>The first element that the XPath finds, or null; null too when the expression fails and ignoreError is set.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string xpath, bool ignoreError)
        {
            try
            {
                return (await driver.XPathAsync(xpath)).FirstOrDefault();
            }
            catch (Exception) when (ignoreError)
            {
                return null;
            }
        }
    }
}
