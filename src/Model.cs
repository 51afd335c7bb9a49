using System;

namespace Obsalin.SportovnivozyCz.Model
{
    /// <summary>
    /// A dealer page to visit
    /// 要访问的页面
    /// </summary>
    public class LeadTarget
    {
        public string Url { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A dealer read from its page
    /// 从页面读取的商家
    /// </summary>
    public class Lead
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string Website { get; set; }
        public string Email { get; set; }
        public string State { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Country { get; set; }
        public string Search { get; set; }
        public string Category { get; set; }
        public int Progres { get; set; }
    }

    /// <summary>
    /// One line of a run's log
    /// 日志
    /// </summary>
    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }
}
