using System;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;

namespace PELDEBEX.Client
{
    internal static class Program
    {
        /// <summary>
        /// Opens one window holding the new item panel, created by its module name and hosted
        /// the way the client hosts its modules.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Form form = new Form { Text = "Program", Width = 480, Height = 280 };
            IModule panel = ModuleInfoCollection.InstanceOf()["Main.NewItemPanel.Modules.ctrlNewItemPanel"].CreateModule(form, true);
            panel.ShowUI(false, form);
            Application.Run(form);
        }
    }
}
