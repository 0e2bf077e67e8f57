/*
 * Defines the results tab container and its view model. The view only loads its markup and names
 * its view model type. The view model binds the BAL_MOLI_TFL output node as bal1, and the second
 * tab item reaches that value through the "@bal1" path.
 */
using System.Runtime.InteropServices;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{

  /// <summary>
  /// View model for the results tab container. It exposes the balance output to its tab items.
  /// </summary>
  public class MMEquipment_Results_ViewModel : MMTabPageViewModel
  {

    public static readonly CxvPropertyDeclaration bal1_Property = CxvPropertyDeclaration.Register("bal1", typeof(MMEquipment_Results_ViewModel),
      new CxvVariableProperty()
      {
        DataPath = "@main.Output.BAL_MOLI_TFL",
      }
      );

    public object bal1
    {
      get { return GetValue(bal1_Property); }
    }

    public static readonly CxvPropertyDeclaration tab2_var_Property = CxvPropertyDeclaration.Register("tab2_var", typeof(MMEquipment_Results_ViewModel),
      new CxvTabItemProperty()
      {
        AccessibleDataPaths = { "@bal1" }
      }
    );

    public object tab2_var
    {
      get { return GetValue(tab2_var_Property); }
    }
  }

  /// <summary>
  /// Interaction logic for MMEquipment_Results.xaml
  /// </summary>
  [ProgId("MMEquipment.MMEquipment_Results")]
  public partial class MMEquipment_Results : MMTabTemplate
  {
    public MMEquipment_Results()
    {
      InitializeComponent();
      // Points this view at MMEquipment_Results_ViewModel, the class that declares bal1 and
      // tab2_var.
      this.ViewModelType = typeof(MMEquipment_Results_ViewModel);
    }
  }
}
