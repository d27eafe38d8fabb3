using System;
using System.Windows.Forms;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// A handler for one supported action: it gets the action's key, the caller and the action's
    /// arguments, and answers with EventArgs of its own or null.
    /// </summary>
    public delegate EventArgs ActionModuleHandler(string key, object sender, EventArgs e);

    public interface IModule
    {
        void ShowUI(bool modal, Control parent);
    }
}
