// Stand-in for the simulator's view-model layer (BelneLia.BravilioCxs.CxsViewModel): the view-model
// base, converters, commands and event arguments the pages use. Only the members the pages call.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Unity;

namespace BelneLia.BravilioCxs.CxsViewModel
{
    /// <summary>
    /// Base of every view model: change notification and the container it was attached with.
    /// </summary>
    public abstract class CxvViewModel : INotifyPropertyChanged
    {
        private IUnityContainer _unityContainer;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The host's container; a row view model answers with its parent's.
        /// </summary>
        public IUnityContainer UnityContainer
        {
            get { return _unityContainer ?? ParentContainer(); }
            set { _unityContainer = value; }
        }

        internal virtual IUnityContainer ParentContainer()
        {
            return null;
        }

        /// <summary>
        /// Raises PropertyChanged; a null or empty name means every property.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Whether an action can be invoked on a node.
    /// </summary>
    public class CxsActionStatusDetails
    {
        public CxsActionStatusDetails(bool canInvoke)
        {
            CanInvoke = canInvoke;
        }

        public bool CanInvoke { get; private set; }
    }

    /// <summary>
    /// Conversions of data values. Missing values (null, DBNull, or text that does not convert)
    /// give null.
    /// </summary>
    public static class CxsConverter
    {
        public static string ValueToString(object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int? ValueToInt32(object value)
        {
            double? number = ValueToDouble(value);
            if (!number.HasValue)
            {
                return null;
            }
            return (int)Math.Round(number.Value);
        }

        public static double? ValueToDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            if (value is bool)
            {
                return (bool)value ? 1.0 : 0.0;
            }
            if (value is string)
            {
                double parsed;
                if (double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    return parsed;
                }
                return null;
            }
            if (value is IConvertible)
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    return null;
                }
                catch (InvalidCastException)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// A bool as it is; "true"/"yes" and "false"/"no" in any case; a number is true unless 0.
        /// </summary>
        public static bool? ValueToBoolean(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            string text = value as string;
            if (text != null)
            {
                string lower = text.Trim().ToLowerInvariant();
                if (lower == "true" || lower == "yes")
                {
                    return true;
                }
                if (lower == "false" || lower == "no")
                {
                    return false;
                }
            }
            double? number = ValueToDouble(value);
            if (number.HasValue)
            {
                return number.Value != 0.0;
            }
            return null;
        }

        /// <summary>
        /// A list of values as strings; a single string as a list of one.
        /// </summary>
        public static string[] ValueToStringArray(object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            if (value is string)
            {
                return new string[] { (string)value };
            }
            IEnumerable items = value as IEnumerable;
            if (items != null)
            {
                return items.Cast<object>().Select(ValueToString).ToArray();
            }
            return new string[] { ValueToString(value) };
        }

        public static Collection<string> ValueToStringCollection(object value)
        {
            string[] items = ValueToStringArray(value);
            return items == null ? null : new Collection<string>(items.ToList());
        }

        /// <summary>
        /// Details as answered by the provider; a bool is taken as whether it can be invoked.
        /// </summary>
        public static CxsActionStatusDetails ValueToActionStatusDetails(object value)
        {
            CxsActionStatusDetails details = value as CxsActionStatusDetails;
            if (details != null)
            {
                return details;
            }
            bool? canInvoke = ValueToBoolean(value);
            return new CxsActionStatusDetails(canInvoke == true);
        }
    }

    /// <summary>
    /// Names a data item by its path.
    /// </summary>
    public class CxsMoniker
    {
    }

    public static class CxvObservableObject
    {
        public static CxsMoniker CxsPathToMoniker(string path)
        {
            return new CxsMoniker();
        }
    }

    /// <summary>
    /// A command over an action. With an owner and a property path (e.g. "cmdAddCanExecute.Value")
    /// it can execute while that path reads true on the owner, and tells so again whenever the
    /// owner raises PropertyChanged; without a path it can always execute.
    /// </summary>
    public class CxvDelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly object _owner;
        private readonly string _canExecutePath;

        public CxvDelegateCommand(Action<T> execute)
            : this(execute, null, null)
        {
        }

        public CxvDelegateCommand(Action<T> execute, object owner, string canExecutePath)
        {
            _execute = execute;
            _owner = owner;
            _canExecutePath = canExecutePath;
            INotifyPropertyChanged notifying = owner as INotifyPropertyChanged;
            if (notifying != null && canExecutePath != null)
            {
                notifying.PropertyChanged += (sender, e) => RaiseCanExecuteChanged();
            }
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_owner == null || string.IsNullOrEmpty(_canExecutePath))
            {
                return true;
            }
            return CxsConverter.ValueToBoolean(PropertyPath.Resolve(_owner, _canExecutePath)) == true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter == null ? default(T) : (T)parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Reads a dotted path of public properties, e.g. "txtName_var1.Value"; null when a step is
    /// missing.
    /// </summary>
    internal static class PropertyPath
    {
        public static object Resolve(object source, string path)
        {
            object current = source;
            foreach (string name in path.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                System.Reflection.PropertyInfo property = null;
                for (Type type = current.GetType(); type != null && property == null; type = type.BaseType)
                {
                    property = type.GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                }
                if (property == null || property.GetIndexParameters().Length > 0)
                {
                    return null;
                }
                current = property.GetValue(current, null);
            }
            return current;
        }
    }
}

namespace BelneLia.BravilioCxs.CxsViewModel.CompositeEvents
{
    using System.Windows;

    /// <summary>
    /// A message box the page asks the host to show.
    /// </summary>
    public class ShowMessageBoxEventArgs : EventArgs
    {
        public string Message { get; set; }

        public string Title { get; set; }

        public MessageBoxButton MsgBoxButton { get; set; }

        public MessageBoxImage MsgBoxImage { get; set; }
    }
}
