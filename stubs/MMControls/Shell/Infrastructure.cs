// Stand-in for the simulator's module infrastructure and shell (BelneLia.LanroVex.Infrastructure,
// BelneLia.Visualisation.CommonShell): only the members the module and its dialog call.
using System.Windows;
using Microsoft.Practices.Composite.Modularity;
using Unity;

namespace BelneLia.LanroVex.Infrastructure
{
    /// <summary>
    /// Base of the forms modules: built with the host's container, then initialized.
    /// </summary>
    public abstract class MMFormsModuleBase : IModule
    {
        protected MMFormsModuleBase(IUnityContainer container)
        {
            Container = container;
        }

        protected IUnityContainer Container { get; private set; }

        public virtual void Initialize()
        {
        }
    }

    /// <summary>
    /// The host's contract for listing the hybrid model variables of an input field.
    /// </summary>
    public interface IHybridVariableListPresenter
    {
        bool? ExecuteListVariables(UIElement inputElement = null);
    }
}

namespace BelneLia.Visualisation.CommonShell
{
    /// <summary>
    /// The shell; ActiveWindow is its window in front.
    /// </summary>
    public interface IShellApplication
    {
        object ActiveWindow { get; }
    }

    /// <summary>
    /// The host side's shell: the host sets the window in front.
    /// </summary>
    public class ShellApplication : IShellApplication
    {
        public object ActiveWindow { get; set; }
    }
}

namespace BelneLia.Visualisation.CommonShell.Infrastructure.Wpf
{
    public static class UnityContainerTryResolveExtensions
    {
        /// <summary>
        /// The registered instance, or the default (null) when the type is not registered.
        /// </summary>
        public static T TryResolve<T>(this IUnityContainer container)
        {
            if (!container.IsRegistered(typeof(T)))
            {
                return default(T);
            }
            return (T)container.Resolve(typeof(T), null);
        }
    }
}
