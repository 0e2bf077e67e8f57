// Stand-in for the simulator's data layer (BelneLia.BravilioCxs): the in-memory data tree that the
// host side fills and the pages read and write through their view models.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelneLia.BravilioCxs
{
    /// <summary>
    /// One node of the data tree, e.g. "TEMP" in "Top.Blocks.B1.Input.TEMP". Its attributes are kept
    /// by name; "value", "id", "child_ids" and "child_count" are answered as described on Get.
    /// </summary>
    public class CxsNode
    {
        private readonly List<CxsNode> _children = new List<CxsNode>();
        private readonly Dictionary<string, object> _attributes = new Dictionary<string, object>();

        internal CxsNode(string id, CxsNode parent)
        {
            Id = id;
            Parent = parent;
        }

        private string _id;

        /// <summary>
        /// The node's name. A record that holds its name as its value keeps doing so when renamed
        /// (a pasted copy too).
        /// </summary>
        public string Id
        {
            get { return _id; }
            internal set
            {
                if (_id != null && Equals(Get("value"), _id))
                {
                    _attributes["value"] = value;
                }
                _id = value;
            }
        }

        public CxsNode Parent { get; private set; }

        /// <summary>
        /// All children in insertion order, hidden ones included.
        /// </summary>
        public IList<CxsNode> Children
        {
            get { return _children.AsReadOnly(); }
        }

        /// <summary>
        /// Children not hidden by HideNodeChildren; these are what child_ids, child_count and the
        /// grids list.
        /// </summary>
        public IList<CxsNode> VisibleChildren
        {
            get { return _children.Where(c => !c.IsHidden).ToList(); }
        }

        public bool IsHidden
        {
            get
            {
                object hidden;
                return _attributes.TryGetValue("hidden", out hidden) && true.Equals(hidden);
            }
        }

        /// <summary>
        /// The dotted path from the root, e.g. "Top.Blocks.B1". A segment holding a dot is quoted.
        /// </summary>
        public string Path
        {
            get
            {
                if (Parent == null)
                {
                    return string.Empty;
                }
                string segment = CxsDataTree.Quote(Id);
                string parentPath = Parent.Path;
                return parentPath.Length == 0 ? segment : parentPath + "." + segment;
            }
        }

        public CxsNode Child(string id)
        {
            return _children.FirstOrDefault(c => c.Id == id);
        }

        /// <summary>
        /// Reads an attribute. "id" is the node's name; "child_ids" and "child_count" list the
        /// visible children. Any other attribute, "value" too, is what was set, or null.
        /// </summary>
        public object Get(string attribute)
        {
            object stored;
            switch (attribute)
            {
                case "id":
                    return Id;
                case "child_ids":
                    return VisibleChildren.Select(c => c.Id).ToArray();
                case "child_count":
                    return VisibleChildren.Count;
                default:
                    return _attributes.TryGetValue(attribute, out stored) ? stored : null;
            }
        }

        internal void Store(string attribute, object value)
        {
            _attributes[attribute] = value;
        }

        internal CxsNode AddChild(string id)
        {
            CxsNode child = new CxsNode(id, this);
            _children.Add(child);
            return child;
        }

        internal void RemoveChild(CxsNode child)
        {
            _children.Remove(child);
        }

        /// <summary>
        /// A deep copy of this node, detached, for the clipboard.
        /// </summary>
        internal CxsNode Copy(CxsNode parent)
        {
            CxsNode copy = new CxsNode(Id, parent);
            foreach (KeyValuePair<string, object> attribute in _attributes)
            {
                copy._attributes[attribute.Key] = attribute.Value;
            }
            foreach (CxsNode child in _children)
            {
                copy._children.Add(child.Copy(copy));
            }
            return copy;
        }

        internal void Attach(CxsNode child)
        {
            child.Parent = this;
            _children.Add(child);
        }
    }

    /// <summary>
    /// Tells which node attribute changed.
    /// </summary>
    public class CxsDataChangedEventArgs : EventArgs
    {
        public CxsDataChangedEventArgs(string path, string attribute)
        {
            Path = path;
            Attribute = attribute;
        }

        public string Path { get; private set; }

        public string Attribute { get; private set; }
    }

    /// <summary>
    /// The data tree. Paths are dotted ("Top.Blocks.B1.Input.TEMP"); a quoted segment is one name
    /// even if it holds dots; "#n" is the n-th child (from 0). Changes are announced by DataChanged,
    /// held back while notifications are suspended.
    /// </summary>
    public class CxsDataTree
    {
        private readonly CxsNode _root = new CxsNode(string.Empty, null);
        private readonly List<CxsDataChangedEventArgs> _held = new List<CxsDataChangedEventArgs>();
        private int _suspended;

        public event EventHandler<CxsDataChangedEventArgs> DataChanged;

        /// <summary>
        /// Splits a path into its segments; null when the path is empty or has an empty segment.
        /// </summary>
        public static IList<string> SplitPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            List<KeyValuePair<string, bool>> segments = Segments(path).ToList();
            return segments.Any(s => s.Key.Length == 0 && !s.Value) ? null : segments.Select(s => s.Key).ToList();
        }

        /// <summary>
        /// The segments of a path, each with whether it was quoted.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, bool>> Segments(string path)
        {
            System.Text.StringBuilder current = new System.Text.StringBuilder();
            bool inQuotes = false;
            bool quoted = false;
            foreach (char c in path)
            {
                if (c == '"')
                {
                    inQuotes = !inQuotes;
                    quoted = true;
                }
                else if (c == '.' && !inQuotes)
                {
                    yield return new KeyValuePair<string, bool>(current.ToString(), quoted);
                    current.Length = 0;
                    quoted = false;
                }
                else
                {
                    current.Append(c);
                }
            }
            yield return new KeyValuePair<string, bool>(current.ToString(), quoted);
        }

        /// <summary>
        /// A segment as it stands in a path: quoted when it holds a dot.
        /// </summary>
        internal static string Quote(string segment)
        {
            return segment.Contains('.') ? "\"" + segment + "\"" : segment;
        }

        /// <summary>
        /// The node at the path, or null when there is none.
        /// </summary>
        public CxsNode Find(string path)
        {
            IList<string> segments = SplitPath(path);
            if (segments == null)
            {
                return null;
            }
            CxsNode node = _root;
            foreach (string segment in segments)
            {
                node = Step(node, segment);
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        private static CxsNode Step(CxsNode node, string segment)
        {
            CxsNode child = node.Child(segment);
            int position;
            if (child == null && segment.StartsWith("#") && int.TryParse(segment.Substring(1), out position))
            {
                IList<CxsNode> visible = node.VisibleChildren;
                child = position >= 0 && position < visible.Count ? visible[position] : null;
            }
            return child;
        }

        /// <summary>
        /// The node at the path, created with any missing ancestors.
        /// </summary>
        public CxsNode Create(string path)
        {
            IList<string> segments = SplitPath(path);
            if (segments == null)
            {
                throw new ArgumentException("Invalid data path: " + path, "path");
            }
            CxsNode node = _root;
            foreach (string segment in segments)
            {
                CxsNode next = Step(node, segment);
                if (next == null)
                {
                    next = node.AddChild(segment);
                    Announce(node.Path, "child_ids");
                }
                node = next;
            }
            return node;
        }

        /// <summary>
        /// An attribute of the node at the path (see CxsNode.Get); null when there is no node.
        /// </summary>
        public object Get(string path, string attribute)
        {
            CxsNode node = Find(path);
            return node == null ? null : node.Get(attribute);
        }

        /// <summary>
        /// Sets an attribute, creating the node when missing. Setting "id" renames the node.
        /// </summary>
        public void Set(string path, string attribute, object value)
        {
            CxsNode node = Create(path);
            if (attribute == "id")
            {
                string newId = Convert.ToString(value);
                if (string.IsNullOrEmpty(newId) || (node.Parent.Child(newId) != null && node.Parent.Child(newId) != node))
                {
                    throw new ArgumentException("Cannot rename " + path + " to " + newId, "value");
                }
                node.Id = newId;
                Announce(node.Parent.Path, "child_ids");
                return;
            }
            node.Store(attribute, value);
            Announce(node.Path, attribute);
        }

        public void SetValue(string path, object value)
        {
            Set(path, "value", value);
        }

        public object GetValue(string path)
        {
            return Get(path, "value");
        }

        /// <summary>
        /// Removes the node at the path; false when there is none.
        /// </summary>
        public bool Remove(string path)
        {
            CxsNode node = Find(path);
            if (node == null || node.Parent == null)
            {
                return false;
            }
            CxsNode parent = node.Parent;
            parent.RemoveChild(node);
            Announce(parent.Path, "child_ids");
            return true;
        }

        internal CxsNode Copy(CxsNode node)
        {
            return node.Copy(null);
        }

        internal void Paste(CxsNode parent, CxsNode copy, string id)
        {
            CxsNode pasted = copy.Copy(parent);
            pasted.Id = id;
            parent.Attach(pasted);
            Announce(parent.Path, "child_ids");
        }

        public void SuspendNotifications()
        {
            _suspended++;
        }

        /// <summary>
        /// Ends one suspension; with none left, the changes held back are announced in order.
        /// </summary>
        public void ResumeNotifications()
        {
            if (_suspended > 0)
            {
                _suspended--;
            }
            if (_suspended == 0)
            {
                CxsDataChangedEventArgs[] held = _held.ToArray();
                _held.Clear();
                foreach (CxsDataChangedEventArgs change in held)
                {
                    Raise(change);
                }
            }
        }

        private void Announce(string path, string attribute)
        {
            CxsDataChangedEventArgs change = new CxsDataChangedEventArgs(path, attribute);
            if (_suspended > 0)
            {
                _held.Add(change);
            }
            else
            {
                Raise(change);
            }
        }

        private void Raise(CxsDataChangedEventArgs change)
        {
            EventHandler<CxsDataChangedEventArgs> handler = DataChanged;
            if (handler != null)
            {
                handler(this, change);
            }
        }
    }

    /// <summary>
    /// What the pages reach as ResolvedCxsProvider: direct reads of the tree, and holding back its
    /// change notifications.
    /// </summary>
    public class CxsProvider
    {
        private readonly CxsDataTree _tree;

        public CxsProvider(CxsDataTree tree)
        {
            _tree = tree;
        }

        public void SuspendNotifications()
        {
            _tree.SuspendNotifications();
        }

        public void ResumeNotifications()
        {
            _tree.ResumeNotifications();
        }

        public object BatchGet(string path, string attribute)
        {
            return _tree.Get(path, attribute);
        }

        /// <summary>
        /// With attribute "action_status" the argument names an action, e.g. "CanPaste:Block"; the
        /// answer tells whether the node's "actions" hold it, either whole or by the name before
        /// the colon. Other attributes ignore the argument.
        /// </summary>
        public object BatchGet(string path, string attribute, string argument)
        {
            if (attribute != "action_status")
            {
                return _tree.Get(path, attribute);
            }
            CxsNode node = _tree.Find(path);
            if (node == null)
            {
                return null;
            }
            string action = argument ?? string.Empty;
            int colon = action.IndexOf(':');
            string name = colon < 0 ? action : action.Substring(0, colon);
            IEnumerable<string> actions = CxsViewModel.CxsConverter.ValueToStringArray(node.Get("actions")) ?? new string[0];
            return new CxsViewModel.CxsActionStatusDetails(actions.Contains(action) || actions.Contains(name));
        }
    }

    /// <summary>
    /// Path helpers.
    /// </summary>
    public static class CxsPath
    {
        /// <summary>
        /// The path without its last segment; empty for a one-segment path, null for null.
        /// </summary>
        public static string ParentPath(string path)
        {
            if (path == null)
            {
                return null;
            }
            IList<string> segments = CxsDataTree.SplitPath(path);
            if (segments == null || segments.Count < 2)
            {
                return string.Empty;
            }
            return string.Join(".", segments.Take(segments.Count - 1).Select(CxsDataTree.Quote));
        }
    }
}
