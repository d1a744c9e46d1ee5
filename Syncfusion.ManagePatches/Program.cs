/*
 * Starts the Windows Forms message loop with the rollback window as its main form.
 */
using System;
using System.Windows.Forms;

namespace Syncfusion.ManagePatches
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new formVelbeDexes());
        }
    }
}
