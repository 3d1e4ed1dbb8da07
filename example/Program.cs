using System;
using System.Windows.Forms;
using Torvoza.Core;
using Torvoza.Wms;

namespace Torvoza.Example
{
    /// <summary>
    /// The ERP shell's part: the user given as the first argument opens 箱数量调整.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            GlobalObject.UserID = args.Length > 0 ? args[0] : "";
            Application.EnableVisualStyles();
            Application.Run(new WMS_BoxAdjustForm());
        }
    }
}
