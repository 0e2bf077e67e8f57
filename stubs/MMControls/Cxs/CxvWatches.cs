// Stand-in for the simulator's view-model layer (BelneLia.BravilioCxs.CxsViewModel): watches on
// data-tree attributes. Only the members the pages call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelneLia.BravilioCxs.CxsViewModel
{
    /// <summary>
    /// Watches node attributes; ValuesChanged is raised when one of them changes.
    /// </summary>
    public interface ICxsDataWatch
    {
        event EventHandler ValuesChanged;

        /// <summary>
        /// The watched values, in the order they were added.
        /// </summary>
        object Values { get; }

        void AddWatch(string path, string attribute);

        void Unload();
    }

    /// <summary>
    /// Collects the node attributes a read depended on; PropertyDependencyChanged is raised when
    /// one of them changes.
    /// </summary>
    public class CxvPropertyWatch
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();
        private CxsDataTree _tree;

        public event EventHandler PropertyDependencyChanged;

        public bool IsEmpty
        {
            get { return _items.Count == 0; }
        }

        public void Clear()
        {
            _items.Clear();
            PropertyDependencyChanged = null;
            if (_tree != null)
            {
                _tree.DataChanged -= OnDataChanged;
                _tree = null;
            }
        }

        internal void Add(CxsDataTree tree, string path, string attribute)
        {
            if (_tree == null)
            {
                _tree = tree;
                _tree.DataChanged += OnDataChanged;
            }
            _items.Add(new KeyValuePair<string, string>(path, attribute));
        }

        private void OnDataChanged(object sender, CxsDataChangedEventArgs e)
        {
            if (_items.Any(i => i.Key == e.Path && (i.Value == e.Attribute || (i.Value == "child_ids" && e.Attribute == "hidden"))))
            {
                EventHandler handler = PropertyDependencyChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }

    /// <summary>
    /// A data watch on the host's tree.
    /// </summary>
    internal class CxsDataWatch : ICxsDataWatch
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();
        private CxsDataTree _tree;

        public CxsDataWatch(CxsDataTree tree)
        {
            _tree = tree;
            _tree.DataChanged += OnDataChanged;
        }

        public event EventHandler ValuesChanged;

        public object Values
        {
            get { return _items.Select(i => _tree == null ? null : _tree.Get(i.Key, i.Value)).ToArray(); }
        }

        public void AddWatch(string path, string attribute)
        {
            _items.Add(new KeyValuePair<string, string>(path, attribute));
        }

        public void Unload()
        {
            if (_tree != null)
            {
                _tree.DataChanged -= OnDataChanged;
                _tree = null;
            }
        }

        private void OnDataChanged(object sender, CxsDataChangedEventArgs e)
        {
            if (_items.Any(i => i.Key == e.Path && i.Value == e.Attribute))
            {
                EventHandler handler = ValuesChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
