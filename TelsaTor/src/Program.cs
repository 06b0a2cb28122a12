using System;
using System.Windows.Forms;

namespace TelsaTor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
