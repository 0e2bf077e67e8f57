// Stand-in for Prism 2's module catalog attributes (Microsoft.Practices.Composite.Modularity): only
// the members the module calls.
using System;

namespace Microsoft.Practices.Composite.Modularity
{
    /// <summary>
    /// A module that the loader initializes once it is built.
    /// </summary>
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>
    /// Names a module class for the module catalog.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }

    /// <summary>
    /// Names a module that must be initialized before the marked one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }
}
