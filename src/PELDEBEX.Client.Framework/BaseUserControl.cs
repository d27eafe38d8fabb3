using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// A module of the client: other modules run its supported actions by key and subscribe to
    /// the events it raises.
    /// </summary>
    public class BaseUserControl : UserControl, IModule
    {
        private readonly Dictionary<string, ActionModuleHandler> m_actions = new Dictionary<string, ActionModuleHandler>();

        /// <summary>
        /// Raised by RaiseSupportedEvent with the event's key, sender and arguments.
        /// </summary>
        public event Action<string, object, EventArgs> SupportedEventRaised;

        /// <summary>
        /// Derived modules register their actions here and call it from their own constructor.
        /// </summary>
        public virtual void RegisterHandlers()
        {
        }

        protected void AddSupportedAction(string key, ActionModuleHandler handler)
        {
            m_actions[key] = handler;
        }

        /// <summary>
        /// Runs the action registered under key and returns what its handler answers.
        /// </summary>
        public EventArgs ExecuteSupportedAction(string key, object sender, EventArgs e)
        {
            return m_actions[key](key, sender, e);
        }

        public void RaiseSupportedEvent(string key, object sender, EventArgs e)
        {
            SupportedEventRaised?.Invoke(key, sender, e);
        }

        /// <summary>
        /// Hosts the module in parent, filling it.
        /// </summary>
        public void ShowUI(bool modal, Control parent)
        {
            Dock = DockStyle.Fill;
            parent.Controls.Add(this);
            Show();
        }
    }
}
