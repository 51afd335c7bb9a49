// Stand-in for Sunny.UI, which is not served here: the base form with its success dialog, the config base
// and the string extension that the tool calls.
using System;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowSuccessDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>Settings of type T; Current holds the one instance, with T's defaults.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class StringEx
    {
        /// <summary>The part after the last separator; the whole text when there is none.</summary>
        public static string SplitLast(this string text, string separator, bool ignoreCase)
        {
            int index = text.LastIndexOf(separator, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(index + separator.Length);
        }
    }
}
