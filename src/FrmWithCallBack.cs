using Newtonsoft.Json;
using Obsalin.SportovnivozyCz.Model;
using System;
using System.Collections.Generic;
using System.IO;

namespace Obsalin
{
    /// <summary>
    /// Base of a tool window: the menu that opened it and the account, handed in by the program,
    /// and the tool's session with its results and log, kept on disk.
    /// </summary>
    public class FrmWithCallBack : Sunny.UI.UIForm
    {
        List<Log> logs = new List<Log>();

        public dynamic FrmMenu { get; set; }
        public Account Account { get; set; }
        public string ToolName { get; protected set; }
        public AppSession Session { get; private set; }
        public Result Result { get; } = new Result();
        public string SessionFile => Path.Combine(App.PathRoot, ToolName + ".json");

        /// <summary>Reads the saved session, or begins a new one, and puts its leads and log back in place.</summary>
        protected void LoadSession()
        {
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession(ToolName, Text, new AppSettings());
            Result.Datas = Session.Results;
            logs = Session.Logs;
        }

        public void AddLog(string message, string type, bool isShow)
        {
            logs.Add(new Log { Time = DateTime.Now, Type = type, Message = message });
            if (isShow) Console.WriteLine("{0:HH:mm:ss} [{1}] {2}", DateTime.Now, type, message);
        }

        /// <summary>Writes the session, with the leads and log, to SessionFile; the flag is not read.</summary>
        public void SaveSession(bool isShowLog)
        {
            Session.SetData(Result.Datas, logs);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }
    }
}
