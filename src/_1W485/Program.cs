/*
 * Starts the Windows Forms application with visual styles enabled, running MianForm as its window.
 */
using System;
using System.Windows.Forms;

namespace _1W485
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MianForm());
        }
    }
}
