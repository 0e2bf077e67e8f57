// Stand-in for the simulator's forms framework controls (BelneLia.LanroVex.MMControls): the
// controls the pages' XAML names. Each shows the "Value" of the data it is joined to (see
// MMViewJoiner); only what the pages use.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Infrastructure;
using BelneLia.WpfControls.Engineering;
using Unity;

namespace BelneLia.LanroVex.MMControls
{
    internal static class ValueBinding
    {
        public static void Bind(FrameworkElement control, DependencyProperty property)
        {
            control.SetBinding(property, new Binding("Value") { Mode = BindingMode.TwoWay });
        }
    }

    public class MMLabel : Label
    {
    }

    public class MMTextBlock : TextBlock
    {
    }

    public class MMGroupBox : GroupBox
    {
    }

    public class MMExpander : Expander
    {
    }

    public class MMCmdButton : Button
    {
    }

    public class MMFlatButton : Button
    {
    }

    public class MMFindButton : Button
    {
    }

    public class MMCheckBox : CheckBox
    {
        public MMCheckBox()
        {
            ValueBinding.Bind(this, IsCheckedProperty);
        }
    }

    public class MMTextEdit : TextBox
    {
        public MMTextEdit()
        {
            ValueBinding.Bind(this, TextProperty);
        }
    }

    public class MMValueEdit : TextBox
    {
        public MMValueEdit()
        {
            ValueBinding.Bind(this, TextProperty);
        }
    }

    public class MMVariableEdit : TextBox
    {
        public MMVariableEdit()
        {
            ValueBinding.Bind(this, TextProperty);
        }
    }

    /// <summary>
    /// A multi-line text; LinkCommand is the command the links in it run, with the
    /// DescriptionHyperlinkArgs a link names.
    /// </summary>
    public class MMDescription : TextBox
    {
        public static readonly DependencyProperty LinkCommandProperty =
            DependencyProperty.Register("LinkCommand", typeof(System.Windows.Input.ICommand), typeof(MMDescription));

        public MMDescription()
        {
            AcceptsReturn = true;
            TextWrapping = TextWrapping.Wrap;
            ValueBinding.Bind(this, TextProperty);
        }

        public System.Windows.Input.ICommand LinkCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(LinkCommandProperty); }
            set { SetValue(LinkCommandProperty, value); }
        }
    }

    public class MMSpinBox : TextBox
    {
        public MMSpinBox()
        {
            ValueBinding.Bind(this, TextProperty);
        }
    }

    public class MMSlider : Slider
    {
        public MMSlider()
        {
            ValueBinding.Bind(this, ValueProperty);
        }
    }

    /// <summary>
    /// A combo over a multimap or a variable: its Options (a variable's are its node's choices),
    /// showing their Display, selecting by Value.
    /// </summary>
    public class MMComboEdit : ComboBox
    {
        public MMComboEdit()
        {
            DisplayMemberPath = "Display";
            SelectedValuePath = "Value";
            SetBinding(ItemsSourceProperty, new Binding("Options"));
            ValueBinding.Bind(this, SelectedValueProperty);
        }
    }

    public class MMAdvancedComboEdit : MMComboEdit
    {
    }

    /// <summary>
    /// A group of MMOptionButtons over a multimap, where button n stands for option n, or over a
    /// parameter, which button n sets to n. The button of the stored choice is checked, and the
    /// others not, when the data is joined and whenever its Value changes.
    /// </summary>
    public class MMOptionGroup : AesControlBase
    {
        private bool _showing;

        public MMOptionGroup()
        {
            PropertyChangedEventHandler changed = (sender, e) =>
            {
                if (e.PropertyName == "Value")
                {
                    Show();
                }
            };
            DataContextChanged += (sender, e) =>
            {
                if (e.OldValue is CxvPropertyData)
                {
                    ((CxvPropertyData)e.OldValue).PropertyChanged -= changed;
                }
                if (e.NewValue is CxvPropertyData)
                {
                    ((CxvPropertyData)e.NewValue).PropertyChanged += changed;
                }
                Show();
            };
        }

        private void Show()
        {
            CxvMultiMapPropertyData data = DataContext as CxvMultiMapPropertyData;
            CxvParameterPropertyData parameter = DataContext as CxvParameterPropertyData;
            if (data == null && parameter == null)
            {
                return;
            }
            int index = data != null ? data.Options.IndexOf(data.SelectedOption) : CxsConverter.ValueToInt32(parameter.Value) ?? -1;
            _showing = true;
            try
            {
                System.Collections.Generic.List<MMOptionButton> buttons = Buttons().ToList();
                for (int i = 0; i < buttons.Count; i++)
                {
                    buttons[i].IsChecked = i == index;
                }
            }
            finally
            {
                _showing = false;
            }
        }

        internal void Choose(MMOptionButton button)
        {
            if (_showing)
            {
                return;
            }
            CxvMultiMapPropertyData data = DataContext as CxvMultiMapPropertyData;
            int index = Buttons().ToList().IndexOf(button);
            CxvParameterPropertyData parameter = DataContext as CxvParameterPropertyData;
            if (parameter != null && index >= 0)
            {
                parameter.Value = index;
            }
            if (data != null && index >= 0 && index < data.Options.Count)
            {
                data.Value = data.Options[index].Value;
            }
        }

        private System.Collections.Generic.IEnumerable<MMOptionButton> Buttons()
        {
            return Descendants(this).OfType<MMOptionButton>();
        }

        private static System.Collections.Generic.IEnumerable<object> Descendants(DependencyObject element)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                yield return child;
                if (child is DependencyObject)
                {
                    foreach (object descendant in Descendants((DependencyObject)child))
                    {
                        yield return descendant;
                    }
                }
            }
        }
    }

    /// <summary>
    /// An option of an MMOptionGroup, drawn as a radio button named PART_RadioButton.
    /// </summary>
    public class MMOptionButton : ToggleButton
    {
        public MMOptionButton()
        {
            FrameworkElementFactory radio = new FrameworkElementFactory(typeof(RadioButton), "PART_RadioButton");
            radio.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsChecked") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            radio.SetBinding(ContentControl.ContentProperty, new Binding("Content") { RelativeSource = RelativeSource.TemplatedParent });
            Template = new ControlTemplate(typeof(MMOptionButton)) { VisualTree = radio };
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            DependencyObject parent = LogicalTreeHelper.GetParent(this);
            while (parent != null && !(parent is MMOptionGroup))
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }
            MMOptionGroup group = parent as MMOptionGroup;
            if (group != null)
            {
                group.Choose(this);
            }
        }
    }

    /// <summary>
    /// A browse editor for a variable.
    /// </summary>
    public class MMEOBrowseEditor : AesXamValueEdit
    {
    }

    /// <summary>
    /// A browse editor for a hybrid model variable: its button asks the container's
    /// IHybridVariableListPresenter to list the variables.
    /// </summary>
    public class MMHybridBrowseEditor : AesXamValueEdit
    {
        public MMHybridBrowseEditor()
        {
            Button browse = new Button { Content = "..." };
            browse.Click += (sender, e) =>
            {
                MMViewModel viewModel = Variable is CxvPropertyData ? ((CxvPropertyData)Variable).DataContainer as MMViewModel : null;
                if (viewModel != null && viewModel.UnityContainer != null && viewModel.UnityContainer.IsRegistered(typeof(IHybridVariableListPresenter)))
                {
                    viewModel.UnityContainer.Resolve<IHybridVariableListPresenter>().ExecuteListVariables(this);
                }
            };
            Content = browse;
        }
    }

    /// <summary>
    /// Base of the grids: rows are the items; a data retriever may make them read-only. Rows given
    /// as a grid's data (a vector's row view models) get a column per member of the row view
    /// model's own, each cell showing that data's Value, or the member itself when it is no data
    /// object; a collection gets no column.
    /// </summary>
    public class MMScrollAreaBase : DataGrid
    {
        private ViewModelDataRetriever _dataRetriever;

        public MMScrollAreaBase()
        {
            AutoGenerateColumns = false;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            CxvVectorPropertyData rows = newValue as CxvVectorPropertyData;
            if (rows == null)
            {
                return;
            }
            Columns.Clear();
            foreach (PropertyInfo member in rows.Vector.ItemType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // The declared data are typed object; a collection is no cell value.
                bool isData = member.PropertyType == typeof(object);
                if (!isData && member.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(member.PropertyType))
                {
                    continue;
                }
                Columns.Add(new DataGridTextColumn
                {
                    Header = member.Name,
                    Binding = new Binding(isData ? member.Name + ".Value" : member.Name),
                    IsReadOnly = !isData && !member.CanWrite
                });
            }
        }

        public ViewModelDataRetriever DataRetriever
        {
            get { return _dataRetriever; }
            set
            {
                _dataRetriever = value;
                IsReadOnly = value != null && value.IsReadOnly;
            }
        }
    }

    public class MMScrollArea : MMScrollAreaBase
    {
    }

    public class MMScrollAreaMS : MMScrollAreaBase
    {
    }

    public class MMHorizontalListEdit : MMScrollAreaBase
    {
    }

    public class MMScrollAreaManualLayout : ScrollViewer
    {
    }

    /// <summary>
    /// How a grid gets its cells from the row view models.
    /// </summary>
    public class ViewModelDataRetriever
    {
        public virtual bool IsReadOnly
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Cells shown but not edited.
    /// </summary>
    public class ReadOnlyViewModelDataRetriever : ViewModelDataRetriever
    {
        public override bool IsReadOnly
        {
            get { return true; }
        }
    }
}
