// Stand-in for the vision program's message windows (Popup.Pop), which are not in this repository.
// A modal box would stall an unattended run, so each message is written as one line to standard error.
using System;

namespace Popup
{
    public class Pop
    {
        private static Pop _instance = new Pop();

        public static Pop Instance
        { get { return _instance; } }

        public void Prompt(string message)
        {
            Console.Error.WriteLine(message);
        }

        public void Error(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
