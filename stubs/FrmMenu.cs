// Stand-in for the menu window of the program that opens this tool. It takes the callback that the tool
// makes after each saved lead, under any member name (the name is hidden), with the account and the count
// text; it shows the count and keeps the last one.
using System;
using System.Dynamic;

namespace Obsalin
{
    public class FrmMenu : DynamicObject
    {
        public string Count { get; private set; }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Count = (string)args[1];
            Console.WriteLine("Menu: " + Count + " results");
            result = null;
            return true;
        }
    }
}
