using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Attributes;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// The modules of the program, by the name of their [Module] attribute.
    /// </summary>
    public class ModuleInfoCollection
    {
        private static ModuleInfoCollection s_instance;
        private readonly Dictionary<string, ModuleInfo> m_modules = new Dictionary<string, ModuleInfo>();

        /// <summary>
        /// The module that carries client-wide events.
        /// </summary>
        public static BaseUserControl DefaultModule { get; } = new BaseUserControl();

        private ModuleInfoCollection()
        {
            foreach (Type type in typeof(ModuleInfoCollection).Assembly.GetTypes())
            {
                ModuleAttribute attribute = (ModuleAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleAttribute));
                if (attribute != null)
                    m_modules[attribute.Name] = new ModuleInfo(type);
            }
        }

        public static ModuleInfoCollection InstanceOf()
        {
            if (s_instance == null)
                s_instance = new ModuleInfoCollection();
            return s_instance;
        }

        public ModuleInfo this[string moduleName]
        {
            get { return m_modules[moduleName]; }
        }
    }

    public class ModuleInfo
    {
        private readonly Type m_type;

        public ModuleInfo(Type type)
        {
            m_type = type;
        }

        /// <summary>
        /// The instances of this module that are alive: created and not yet disposed.
        /// </summary>
        public int NumItems { get; private set; }

        /// <summary>
        /// Makes a new instance. The owner and the flag are the client's; this program needs neither.
        /// </summary>
        public IModule CreateModule(object owner, bool show)
        {
            Control module = (Control)Activator.CreateInstance(m_type);
            NumItems++;
            module.Disposed += delegate { NumItems--; };
            return (IModule)module;
        }
    }
}
