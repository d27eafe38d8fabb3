using System;

namespace PELDEBEX.Client.Framework.Attributes
{
    /// <summary>
    /// The name that ModuleInfoCollection knows a module by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
