using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        /// <summary>Opens the tool as the program's menu does, with the menu and an account.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmSportovnivozyCz { FrmMenu = new FrmMenu(), Account = new Account() });
        }
    }
}
