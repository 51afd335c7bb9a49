/*
 * Holds the tool's user-facing texts as properties with English defaults, which the detail pass
 * and the tests read through CT.Current.
 */
namespace Obsalin
{
    /// <summary>
    /// Texts of the tool
    /// 工具的文字
    /// </summary>
    public class CT : Sunny.UI.BaseConfig<CT>
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string GetDetail { get; set; } = "Get detail";
        public string DuplicateData { get; set; } = "Duplicate data";
        public string Completed { get; set; } = "Completed";
    }
}
