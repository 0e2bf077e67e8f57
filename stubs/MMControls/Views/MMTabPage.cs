// Stand-in for the simulator's forms framework views (BelneLia.LanroVex.MMControls): the tab page
// and tab template that create their view model and join their named controls to it. Only the
// members the pages call.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using BelneLia.BravilioCxs.CxsViewModel;

namespace BelneLia.LanroVex.MMControls
{
    /// <summary>
    /// A tab page. Setting ViewModelType creates the view model, attaches it to MMHost.Current with
    /// this page as its view and makes it the DataContext; when the page first loads the host
    /// updates it and the named controls are joined to it by name (see MMViewJoiner).
    /// </summary>
    public class MMTabPage : UserControl
    {
        private Type _viewModelType;
        private bool _joined;

        public MMTabPage()
        {
            Loaded += OnPageLoaded;
        }

        public Type ViewModelType
        {
            get { return _viewModelType; }
            set
            {
                _viewModelType = value;
                CxvViewModel oldValue = DataContext as CxvViewModel;
                CxvViewModel newValue = MMViewJoiner.CreateViewModel(value, this);
                DataContext = newValue;
                OnViewModelChanged(oldValue, newValue);
            }
        }

        protected virtual void OnViewModelChanged(CxvViewModel oldValue, CxvViewModel newValue)
        {
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            if (!_joined)
            {
                _joined = true;
                MMViewJoiner.Start(this);
            }
        }
    }

    /// <summary>
    /// A tab page that takes pasted data dropped on it.
    /// </summary>
    public class MMTabPagePastable : MMTabPage
    {
        public MMTabPagePastable()
        {
            AllowDrop = true;
        }

        /// <summary>
        /// Whether a drop may paste here: when it lands on the page itself.
        /// </summary>
        protected virtual bool IsAllowedPasteTarget(DragEventArgs e)
        {
            return e.OriginalSource == this;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (!IsAllowedPasteTarget(e))
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
            base.OnDragOver(e);
        }
    }

    /// <summary>
    /// A page made of tabs (MMTabItem), with a view model like MMTabPage.
    /// </summary>
    public class MMTabTemplate : TabControl
    {
        private Type _viewModelType;
        private bool _joined;

        public MMTabTemplate()
        {
            Loaded += OnTemplateLoaded;
        }

        public Type ViewModelType
        {
            get { return _viewModelType; }
            set
            {
                _viewModelType = value;
                DataContext = MMViewJoiner.CreateViewModel(value, this);
            }
        }

        private void OnTemplateLoaded(object sender, RoutedEventArgs e)
        {
            if (!_joined)
            {
                _joined = true;
                MMViewJoiner.Start(this);
            }
        }
    }

    /// <summary>
    /// A tab; when its data is a tab state it is enabled while accessible.
    /// </summary>
    public class MMTabItem : TabItem
    {
        public MMTabItem()
        {
            DataContextChanged += (sender, e) =>
            {
                if (e.NewValue is BravilioCxs.CxsViewModel.ViewData.CxvTabItemPropertyData)
                {
                    SetBinding(IsEnabledProperty, new Binding("IsAccessible"));
                }
            };
        }
    }

    public class MMTabStrip : TabControl
    {
    }

    /// <summary>
    /// Joins a view's named controls to its view model by the pages' naming: a button cmdX runs
    /// cmdX_Command; a grid X shows X_GridData, writes SelectedRowIndexes and
    /// AllSelectedRecordsCount, and runs grid_RowDoubleClickCommand (or RowDoubleClick_Command) on
    /// a double click; any other control X (not already given a DataContext) shows the first of
    /// X_var1, X_var, X_MultiMap, X_lines, X_Status, X_VarCol1, X_Modify. A control (a grid: its
    /// rows) follows the IsVisible and IsEnabled of the data it shows, where the data has them. A
    /// grid writes the empty selection when it is joined.
    /// </summary>
    internal static class MMViewJoiner
    {
        private static readonly string[] DataSuffixes = { "_var1", "_var", "_MultiMap", "_lines", "_Status", "_VarCol1", "_Modify" };

        public static CxvViewModel CreateViewModel(Type viewModelType, FrameworkElement view)
        {
            if (viewModelType == null)
            {
                return null;
            }
            MMViewModel viewModel = (MMViewModel)Activator.CreateInstance(viewModelType);
            return MMHost.Current.Attach(viewModel, null, view);
        }

        public static void Start(FrameworkElement view)
        {
            MMViewModel viewModel = view.DataContext as MMViewModel;
            if (viewModel == null)
            {
                return;
            }
            MMHost.Current.UpdateData(viewModel);
            Join(view, viewModel);
        }

        private static void Join(DependencyObject element, MMViewModel viewModel)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                FrameworkElement control = child as FrameworkElement;
                if (control != null && !string.IsNullOrEmpty(control.Name))
                {
                    JoinControl(control, viewModel);
                }
                if (control != null && HasOwnData(control))
                {
                    Follow(control, control.DataContext, null, null);
                }
                if (child is DependencyObject)
                {
                    Join((DependencyObject)child, viewModel);
                }
            }
        }

        private static bool Has(MMViewModel viewModel, string propertyName)
        {
            return Property(viewModel, propertyName) != null;
        }

        private static PropertyInfo Property(MMViewModel viewModel, string propertyName)
        {
            return viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == propertyName);
        }

        private static void JoinControl(FrameworkElement control, MMViewModel viewModel)
        {
            string name = control.Name;
            ButtonBase button = control as ButtonBase;
            if (button != null && Has(viewModel, name + "_Command"))
            {
                button.SetBinding(ButtonBase.CommandProperty, new Binding(name + "_Command") { Source = viewModel });
                return;
            }
            MMScrollAreaBase grid = control as MMScrollAreaBase;
            if (grid != null && Has(viewModel, name + "_GridData"))
            {
                JoinGrid(grid, viewModel, name + "_GridData");
                return;
            }
            if (HasOwnData(control))
            {
                return;
            }
            string member = DataSuffixes.Select(s => name + s).FirstOrDefault(m => Has(viewModel, m));
            if (member != null)
            {
                // A label whose member is text shows it.
                bool showsText = control is Label && Property(viewModel, member).PropertyType == typeof(string);
                control.SetBinding(showsText ? ContentControl.ContentProperty : FrameworkElement.DataContextProperty, new Binding(member) { Source = viewModel });
                Follow(control, viewModel.ResolveViewPropertyPath(member), viewModel, member);
            }
        }

        /// <summary>
        /// Whether the view gave the control a DataContext of its own.
        /// </summary>
        private static bool HasOwnData(FrameworkElement control)
        {
            return control.ReadLocalValue(FrameworkElement.DataContextProperty) != DependencyProperty.UnsetValue
                || BindingOperations.IsDataBound(control, FrameworkElement.DataContextProperty);
        }

        /// <summary>
        /// The control's Visibility and IsEnabled follow the data's IsVisible and IsEnabled, where
        /// the data has them and the view set neither: read through the view model's member when
        /// one is given (so they are read again when it tells the member changed), else through
        /// the control's DataContext.
        /// </summary>
        private static void Follow(FrameworkElement control, object data, MMViewModel viewModel, string member)
        {
            Follow(control, UIElement.VisibilityProperty, data, "IsVisible", viewModel, member, new BooleanToVisibilityConverter());
            Follow(control, UIElement.IsEnabledProperty, data, "IsEnabled", viewModel, member, null);
        }

        private static void Follow(FrameworkElement control, DependencyProperty target, object data, string name, MMViewModel viewModel, string member, IValueConverter converter)
        {
            if (data == null || data.GetType().GetProperty(name) == null || control.ReadLocalValue(target) != DependencyProperty.UnsetValue)
            {
                return;
            }
            Binding binding = member == null ? new Binding(name) : new Binding(member + "." + name) { Source = viewModel };
            binding.Converter = converter;
            control.SetBinding(target, binding);
        }

        private static void JoinGrid(MMScrollAreaBase grid, MMViewModel viewModel, string member)
        {
            Follow(grid, viewModel.ResolveViewPropertyPath(member), viewModel, member);
            if (grid.Items.Count == 0)
            {
                grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(member) { Source = viewModel });
            }
            else
            {
                // A grid that holds its own row layout shows it for each row, in its one column:
                // the layout for the first row and a copy for each further one (made before any
                // joining); the named controls of each join that row's view model.
                IList rows = viewModel.ResolveViewPropertyPath(member) as IList;
                FrameworkElement layout = grid.Items[0] as FrameworkElement;
                if (rows != null && rows.Count > 0 && layout != null)
                {
                    for (int i = 1; i < rows.Count; i++)
                    {
                        grid.Items.Add(Copy(layout));
                    }
                    for (int i = 0; i < rows.Count; i++)
                    {
                        FrameworkElement rowLayout = (FrameworkElement)grid.Items[i];
                        rowLayout.DataContext = rows[i];
                        Join(rowLayout, (MMViewModel)rows[i]);
                    }
                    FrameworkElementFactory cell = new FrameworkElementFactory(typeof(ContentPresenter));
                    cell.SetBinding(ContentPresenter.ContentProperty, new Binding());
                    grid.Columns.Add(new DataGridTemplateColumn { CellTemplate = new DataTemplate { VisualTree = cell } });
                }
            }
            // Nothing is selected yet.
            SetProperty(viewModel, "SelectedRowIndexes", new ObservableCollection<int>());
            SetProperty(viewModel, "AllSelectedRecordsCount", 0);
            grid.SelectionChanged += (sender, e) =>
            {
                IList rows = grid.ItemsSource as IList;
                ObservableCollection<int> indexes = new ObservableCollection<int>();
                foreach (object item in grid.SelectedItems)
                {
                    int index = rows == null ? -1 : rows.IndexOf(item);
                    if (index >= 0)
                    {
                        indexes.Add(index);
                    }
                }
                SetProperty(viewModel, "SelectedRowIndexes", indexes);
                SetProperty(viewModel, "AllSelectedRecordsCount", indexes.Count);
            };
            grid.MouseDoubleClick += (sender, e) =>
            {
                ICommand command = (viewModel.ResolveViewPropertyPath("grid_RowDoubleClickCommand") ?? viewModel.ResolveViewPropertyPath("RowDoubleClick_Command")) as ICommand;
                if (command != null && command.CanExecute(null))
                {
                    command.Execute(null);
                }
            };
        }

        /// <summary>
        /// A new copy of a layout the view made: each element created anew (so a stand-in control
        /// sets itself up as it does in a view), given the values the view gave the original
        /// (bindings left out) and copies of its content and children.
        /// </summary>
        private static DependencyObject Copy(DependencyObject original)
        {
            DependencyObject copy = (DependencyObject)Activator.CreateInstance(original.GetType());
            LocalValueEnumerator values = original.GetLocalValueEnumerator();
            while (values.MoveNext())
            {
                LocalValueEntry entry = values.Current;
                if (!entry.Property.ReadOnly && !(entry.Value is Expression) && copy.ReadLocalValue(entry.Property) == DependencyProperty.UnsetValue)
                {
                    copy.SetValue(entry.Property, entry.Value is UIElement ? Copy((UIElement)entry.Value) : entry.Value);
                }
            }
            Panel panel = original as Panel;
            if (panel != null)
            {
                foreach (UIElement child in panel.Children)
                {
                    ((Panel)copy).Children.Add((UIElement)Copy(child));
                }
            }
            return copy;
        }

        private static void SetProperty(object target, string name, object value)
        {
            PropertyInfo property = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == name && p.CanWrite);
            if (property != null)
            {
                property.SetValue(target, value, null);
            }
        }
    }
}
