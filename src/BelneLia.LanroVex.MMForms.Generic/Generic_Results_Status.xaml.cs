/*
 * A WPF tab page that passes an attached "extra messages path" string to its view model as the
 * "extra_message_path" parameter. The path is set on an element that contains the page, and a
 * change is pushed only if the page is already loaded. Whenever the page asks to be brought into
 * view, it reads the value again from its parent tab item, so changes made while it was not loaded
 * still reach the view model.
 */
using System.Windows;
using BelneLia.LanroVex.MMControls;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Events;
using System.Windows.Threading;
using BelneLia.BravilioCxs.CxsViewModel;
using System.Runtime.InteropServices;
using Infragistics.Windows.Editors;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Runtime.Versioning;
using BelneLia.LanroVex.Localization;
using BelneLia.WpfControls.Engineering.Utility;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// ---------------------------------- 
    /// Method:GENERIC
    /// -----------------------------------
    /// </summary>
    [ProgId("MMGeneric.MMGeneric_Results_Status")]
    public partial class MMGeneric_Results_Status : MMTabPage
    {
        public MMGeneric_Results_Status()
        {
            ViewModelType = typeof(MMGeneric_Results_Status_ViewModel);
            InitializeComponent();
            // Reads the path from the parent tab item on each bring-into-view request, because the
            // change handler below skips pages that are not loaded.
            this.RequestBringIntoView += (d, e) =>
            {
                var item = this.Parent as MMTabItem;
                if (item != null)
                {
                    SyncMsgPath(GetExtraMessagesPath(item));
                }
            };
        }

        /// <summary>
        /// Attached property registered with FrameworkElement as owner; an unset element reads
        /// string.Empty rather than null.
        /// </summary>
        public static readonly DependencyProperty ExtraMessagesPathProperty =
            DependencyProperty.RegisterAttached("ExtraMessagesPath", typeof(string), typeof(FrameworkElement),
                                                new PropertyMetadata(string.Empty, ExtraMessagesPathPropertyChanged));
        public static string GetExtraMessagesPath(DependencyObject obj)
        {
            return (string)obj.GetValue(ExtraMessagesPathProperty);
        }
        public static void SetExtraMessagesPath(DependencyObject obj, string value)
        {
            obj.SetValue(ExtraMessagesPathProperty, value);
        }

        private static void ExtraMessagesPathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Looks for a page of this type among the descendants of the element whose value
            // changed.
            var form = (Infragistics.Windows.Utilities.GetDescendantFromType(d, typeof(MMGeneric_Results_Status), false) as MMGeneric_Results_Status);
            if (form != null && form.IsLoaded)
            {
                form.SyncMsgPath(e.NewValue as string);
            }
        }
        private void SyncMsgPath(string path)
        {
            // With no view model bound yet the call does nothing, and the path is picked up on the
            // next bring-into-view request.
            var vm = DataContext as MMGeneric_Results_Status_ViewModel;
            if (vm == null) return;
            vm.ResolveUpdateParameter("extra_message_path", path);
        }

        protected override void OnViewModelChanged(CxvViewModel oldValue,
                                                  CxvViewModel newValue)
        { base.OnViewModelChanged(oldValue, newValue); }

    } // Class
} // Namespace
