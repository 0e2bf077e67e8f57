// Stand-in for the simulator's data grid (BelneLia.Engineering.GridControls): only the members the
// pages and the variables dialog call.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelneLia.Engineering.GridControls
{
    /// <summary>
    /// A column: its header, width and whether its cells can be edited.
    /// </summary>
    public class DataColumn
    {
        public DataColumn(string header)
        {
            Header = header;
        }

        public string Header { get; private set; }

        public double Width { get; set; }

        public bool IsReadOnly { get; set; }
    }

    /// <summary>
    /// A cell; ValueAsString is what it shows.
    /// </summary>
    public abstract class DataCell
    {
        public abstract string ValueAsString { get; }
    }

    public class DataCellText : DataCell
    {
        public DataCellText(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override string ValueAsString
        {
            get { return Value; }
        }
    }

    public class DataCellDouble : DataCell
    {
        public DataCellDouble(double? value)
        {
            Value = value;
        }

        public double? Value { get; private set; }

        public override string ValueAsString
        {
            get { return Value.HasValue ? Value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty; }
        }
    }

    /// <summary>
    /// A row of a table: one cell per column.
    /// </summary>
    public class DataRow
    {
        private readonly DataCell[] _cells;

        public DataRow(DataTable table)
        {
            _cells = new DataCell[table.Columns.Count];
        }

        public DataCell this[int column]
        {
            get { return _cells[column]; }
            set { _cells[column] = value; }
        }
    }

    /// <summary>
    /// The columns and the rows a grid shows.
    /// </summary>
    public class DataTable
    {
        private readonly ObservableCollection<DataRow> _rows = new ObservableCollection<DataRow>();

        public DataTable(IList<DataColumn> columns)
        {
            Columns = columns;
        }

        public IList<DataColumn> Columns { get; private set; }

        public ObservableCollection<DataRow> Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// Replaces the rows.
        /// </summary>
        public void UpdateRows(IEnumerable<DataRow> rows)
        {
            _rows.Clear();
            foreach (DataRow row in rows)
            {
                _rows.Add(row);
            }
        }
    }

    /// <summary>
    /// A grid over a DataTable. Given content of its own, it shows that content instead.
    /// </summary>
    public class GridControl : ContentControl
    {
        public static readonly RoutedEvent SelectionChangedEvent =
            EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GridControl));

        private readonly DataGrid _grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false };
        private DataTable _dataSource;

        public GridControl()
        {
            _grid.SelectionChanged += (sender, e) =>
            {
                e.Handled = true;
                RaiseEvent(new RoutedEventArgs(SelectionChangedEvent, this));
            };
            Loaded += (sender, e) =>
            {
                if (Content == null)
                {
                    Content = _grid;
                }
            };
        }

        public event RoutedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public DataTable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _grid.Columns.Clear();
                if (value != null)
                {
                    for (int i = 0; i < value.Columns.Count; i++)
                    {
                        DataColumn column = value.Columns[i];
                        _grid.Columns.Add(new DataGridTextColumn
                        {
                            Header = column.Header,
                            Width = column.Width,
                            IsReadOnly = column.IsReadOnly,
                            Binding = new Binding("[" + i + "].ValueAsString")
                        });
                    }
                }
                _grid.ItemsSource = value == null ? null : value.Rows;
            }
        }

        public IEnumerable<DataRow> SelectedRows
        {
            get { return _grid.SelectedItems.OfType<DataRow>().ToList(); }
        }
    }
}

namespace BelneLia.Engineering.GridControls.GridViewModel
{
    // The pages import this namespace without using any of its members.
    internal static class NamespaceMarker
    {
    }
}
