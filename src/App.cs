using System;

namespace Obsalin
{
    public static class App
    {
        /// <summary>
        /// The program's folder; the session is kept here
        /// 程序目录
        /// </summary>
        public static string PathRoot = AppDomain.CurrentDomain.BaseDirectory;
    }
}
