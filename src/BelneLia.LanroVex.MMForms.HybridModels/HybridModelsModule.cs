/*
 * Composite module that depends on the MMControls module and, once initialized, registers
 * HybridVariableListPresenter as the presenter for IHybridVariableListPresenter.
 */
using System.ComponentModel;
using BelneLia.LanroVex.Infrastructure;
using BelneLia.LanroVex.MMControls;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Unity.Lifetime;

namespace BelneLia.LanroVex.MMForms.HybridModels
{
    [Module(ModuleName = "HybridModelsModule")]
    [ModuleDependency("BelneLia.LanroVex.MMControls.MMControlsModule")]
    public class HybridModelsModule : MMFormsModuleBase
    {
        public HybridModelsModule(IUnityContainer unityContainer) : base(unityContainer)
        { }

        public override void Initialize()
        {
            // ContainerControlledLifetimeManager makes every resolve from this container return
            // the same presenter instance.
            Container.RegisterType<IHybridVariableListPresenter, HybridVariableListPresenter>(new ContainerControlledLifetimeManager());
        }
    }
}
