// Stand-in for the simulator's forms host (BelneLia.LanroVex.MMControls): the host side that the
// example program and the tests drive. It holds the data tree, attaches view models with the form's
// parameters, runs their lifecycle, answers dialogs with answers given beforehand, and records what
// the real host would show.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using BelneLia.WpfControls.Engineering;
using Microsoft.Practices.Composite.Events;
using Unity;

namespace BelneLia.LanroVex.MMControls
{
    /// <summary>
    /// Something the host was asked to do or show, e.g. GoToNode(".!P1").
    /// </summary>
    public class MMHostAction
    {
        public MMHostAction(string name, string[] arguments)
        {
            Name = name;
            Arguments = arguments;
        }

        public string Name { get; private set; }

        public string[] Arguments { get; private set; }

        /// <summary>
        /// E.g. "GoToNode(.!P1)": the name and the arguments, a null one written empty.
        /// </summary>
        public override string ToString()
        {
            return Name + "(" + string.Join(", ", Arguments.Select(a => a ?? string.Empty).ToArray()) + ")";
        }
    }

    /// <summary>
    /// What the user answers the next host dialog: its result, and the texts typed (the new id,
    /// then a name), or the ids picked.
    /// </summary>
    public class MMDialogAnswer
    {
        public MMDialogAnswer(bool? result, params string[] texts)
        {
            Result = result;
            Texts = texts ?? new string[0];
        }

        public bool? Result { get; private set; }

        public string[] Texts { get; private set; }

        internal string Text(int index)
        {
            return index < Texts.Length ? Texts[index] : null;
        }
    }

    /// <summary>
    /// The host. Fill Data, attach a view model with the form's parameters, call UpdateData as the
    /// host would, queue dialog answers with Answer, then read Data and Actions.
    /// </summary>
    public class MMHost
    {
        private static MMHost _current = new MMHost();

        private readonly CxsDataTree _data = new CxsDataTree();
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private readonly List<MMHostAction> _actions = new List<MMHostAction>();
        private readonly Queue<MMDialogAnswer> _answers = new Queue<MMDialogAnswer>();
        private readonly List<MMViewModel> _viewModels = new List<MMViewModel>();
        private readonly Dictionary<string, string> _localUnits = new Dictionary<string, string>();
        private readonly AdbUnitsProvider _units = new AdbUnitsProvider();
        private readonly IUnityContainer _container = new UnityContainer();

        public MMHost()
        {
            ProductCode = 1;
            _container.RegisterInstance<IEventAggregator>(new EventAggregator());
            _data.DataChanged += OnDataChanged;
        }

        /// <summary>
        /// The host that pages created by the views attach to, and that view models not attached
        /// anywhere use.
        /// </summary>
        public static MMHost Current
        {
            get { return _current; }
        }

        public CxsDataTree Data
        {
            get { return _data; }
        }

        /// <summary>
        /// The form's parameters (e.g. "main" = "Top.Blocks.B1"), shared by the pages attached
        /// without parameters of their own.
        /// </summary>
        public IDictionary<string, object> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// The container given to the view models; it holds the event aggregator.
        /// </summary>
        public IUnityContainer Container
        {
            get { return _container; }
        }

        public AdbUnitsProvider Units
        {
            get { return _units; }
        }

        /// <summary>
        /// The product code GetProductCode answers (1 unless set).
        /// </summary>
        public int ProductCode { get; set; }

        public IList<MMHostAction> Actions
        {
            get { return _actions; }
        }

        /// <summary>
        /// The units set chosen locally per node path (LocalUnitsValueChanged).
        /// </summary>
        public IDictionary<string, string> LocalUnits
        {
            get { return _localUnits; }
        }

        /// <summary>
        /// Queues the answer to the next dialog the host shows. With none queued a dialog is
        /// cancelled (false).
        /// </summary>
        public void Answer(bool? result, params string[] texts)
        {
            _answers.Enqueue(new MMDialogAnswer(result, texts));
        }

        /// <summary>
        /// Attaches a view model to this host: its parameters are the given ones (that very
        /// dictionary, so pages given the same one share it) or else the host's; its view is set,
        /// which calls OnViewChanged. Returns the view model.
        /// </summary>
        public T Attach<T>(T viewModel, IDictionary<string, object> parameters = null, object view = null) where T : MMViewModel
        {
            viewModel.AttachTo(this, parameters ?? _parameters);
            if (!_viewModels.Contains(viewModel))
            {
                _viewModels.Add(viewModel);
            }
            viewModel.View = view;
            return viewModel;
        }

        /// <summary>
        /// The host's update of a page: OnUpdateData, with IsInitialUpdate true the first time.
        /// </summary>
        public void UpdateData(MMViewModel viewModel)
        {
            viewModel.RunUpdate();
        }

        internal void Detach(MMViewModel viewModel)
        {
            _viewModels.Remove(viewModel);
        }

        internal void Record(string name, params string[] arguments)
        {
            _actions.Add(new MMHostAction(name, arguments));
        }

        private MMDialogAnswer NextAnswer()
        {
            return _answers.Count > 0 ? _answers.Dequeue() : new MMDialogAnswer(false);
        }

        private void OnDataChanged(object sender, CxsDataChangedEventArgs e)
        {
            foreach (MMViewModel viewModel in _viewModels.ToList())
            {
                viewModel.OnDataChanged(e);
            }
        }

        private static string ChildPath(string parentPath, string id)
        {
            return parentPath + "." + CxsDataTree.Quote(id);
        }

        internal bool? ShowAddChildDialog(string parentPath, out string newId, out string newName)
        {
            Record("ShowAddChildDialog", parentPath);
            MMDialogAnswer answer = NextAnswer();
            newId = null;
            newName = null;
            if (answer.Result == true)
            {
                newId = answer.Text(0);
                newName = answer.Text(1);
                // A new record holds its name as its value.
                _data.SetValue(ChildPath(parentPath, newId), newId);
            }
            return answer.Result;
        }

        internal bool? ShowRenameChildDialog(string parentPath, ref string id)
        {
            Record("ShowRenameChildDialog", parentPath, id);
            MMDialogAnswer answer = NextAnswer();
            if (answer.Result == true)
            {
                _data.Set(ChildPath(parentPath, id), "id", answer.Text(0));
                id = answer.Text(0);
            }
            return answer.Result;
        }

        internal bool? ShowRevealNodeDialog(string parentPath)
        {
            Record("ShowRevealNodeDialog", parentPath);
            MMDialogAnswer answer = NextAnswer();
            CxsNode parent = _data.Find(parentPath);
            if (answer.Result == true && parent != null)
            {
                foreach (CxsNode child in parent.Children.Where(c => c.IsHidden).ToList())
                {
                    if (answer.Texts.Length == 0 || answer.Texts.Contains(child.Id))
                    {
                        _data.Set(child.Path, "hidden", false);
                    }
                }
            }
            return answer.Result;
        }

        internal void DeleteChildren(string parentPath, Collection<string> ids)
        {
            Record("DeleteChildren", new[] { parentPath }.Concat(ids).ToArray());
            foreach (string id in ids)
            {
                _data.Remove(ChildPath(parentPath, id));
            }
        }

        internal void ClearChildren(string parentPath, Collection<string> ids)
        {
            Record("ClearChildren", new[] { parentPath }.Concat(ids).ToArray());
            foreach (string id in ids)
            {
                CxsNode child = _data.Find(ChildPath(parentPath, id));
                if (child != null)
                {
                    foreach (CxsNode grandChild in child.Children.ToList())
                    {
                        _data.Remove(grandChild.Path);
                    }
                }
            }
        }

        internal void HideNodeChildren(string parentPath, Collection<string> ids)
        {
            Record("HideNodeChildren", new[] { parentPath }.Concat(ids).ToArray());
            foreach (string id in ids)
            {
                if (_data.Find(ChildPath(parentPath, id)) != null)
                {
                    _data.Set(ChildPath(parentPath, id), "hidden", true);
                }
            }
        }

        /// <summary>
        /// Copies of the children go on the clipboard as "LanroVex Selection", with the type of the
        /// first as "LanroVex Selection Type".
        /// </summary>
        internal void CopyChildren(string parentPath, IEnumerable<string> ids)
        {
            List<CxsNode> copies = Copies(parentPath, ids);
            Record("CopyChildren", new[] { parentPath }.Concat(copies.Select(c => c.Id)).ToArray());
            ClipboardWrapper.Clear();
            ClipboardWrapper.SetData("LanroVex Selection", copies.ToArray());
            if (copies.Count > 0)
            {
                ClipboardWrapper.SetData("LanroVex Selection Type", Encoding.UTF8.GetBytes(CxsConverter.ValueToString(copies[0].Get("type")) ?? string.Empty));
            }
        }

        /// <summary>
        /// Pastes the copies on the clipboard under the parent; an id already there gets "-1", "-2"...
        /// </summary>
        internal void DoPaste(string parentPath)
        {
            Record("DoPaste", parentPath);
            Paste(parentPath);
        }

        private void Paste(string parentPath)
        {
            CxsNode[] copies = ClipboardWrapper.GetData("LanroVex Selection") as CxsNode[];
            CxsNode parent = _data.Find(parentPath);
            if (copies == null || parent == null)
            {
                return;
            }
            foreach (CxsNode copy in copies)
            {
                string id = copy.Id;
                for (int n = 1; parent.Child(id) != null; n++)
                {
                    id = copy.Id + "-" + n;
                }
                _data.Paste(parent, copy, id);
            }
        }

        /// <summary>
        /// Copies column sections: the clipboard text is an APlusTPSAR element whose TPSARType is
        /// the parent's id, with one Section per copied id; the copies go with it.
        /// </summary>
        internal void CopyTPSARSections(string parentPath, IEnumerable<string> ids)
        {
            List<CxsNode> copies = Copies(parentPath, ids);
            Record("CopyTPSARSections", new[] { parentPath }.Concat(copies.Select(c => c.Id)).ToArray());
            CxsNode parent = _data.Find(parentPath);
            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement("APlusTPSAR",
                new System.Xml.Linq.XAttribute("TPSARType", parent == null ? string.Empty : parent.Id),
                copies.Select(c => new System.Xml.Linq.XElement("Section", new System.Xml.Linq.XAttribute("id", c.Id))));
            ClipboardWrapper.Clear();
            ClipboardWrapper.SetText(root.ToString());
            ClipboardWrapper.SetData("LanroVex Selection", copies.ToArray());
        }

        internal void PasteTPSARSections(string parentPath)
        {
            Record("PasteTPSARSections", parentPath);
            Paste(parentPath);
        }

        private List<CxsNode> Copies(string parentPath, IEnumerable<string> ids)
        {
            List<CxsNode> copies = new List<CxsNode>();
            foreach (string id in ids)
            {
                CxsNode child = _data.Find(ChildPath(parentPath, id));
                if (child != null)
                {
                    copies.Add(_data.Copy(child));
                }
            }
            return copies;
        }

        internal void ShowMessageBox(string message, string title, string button, string image)
        {
            Record("ShowMessageBox", message, title, button, image);
        }

        internal void ActivateOrDeactivateBlockNode(string path, bool active)
        {
            Record("ActivateOrDeactivateBlockNode", path, active ? "True" : "False");
            int code = CxsConverter.ValueToInt32(_data.Get(path, "status_code")).GetValueOrDefault();
            code = active ? (code | 0x2000) & ~0x1000 : (code | 0x1000) & ~0x2000;
            _data.Set(path, "status_code", code);
        }

        internal void LocalUnitsValueChanged(LocalUnintsChangedEventArgs e)
        {
            if (e.IsSet)
            {
                Record("LocalUnitsValueChanged", e.Path, e.Value);
                _localUnits[e.Path ?? string.Empty] = e.Value;
            }
            else
            {
                string value;
                e.Value = _localUnits.TryGetValue(e.Path ?? string.Empty, out value) ? value : null;
            }
        }

        /// <summary>
        /// Records "UpdateDisplay", publishes UpdateDisplayEvent and tells every attached view
        /// model that all its properties changed.
        /// </summary>
        internal void UpdateDisplay()
        {
            Record("UpdateDisplay");
            _container.Resolve<IEventAggregator>().GetEvent<UpdateDisplayEvent>().Publish(new UpdateDisplayEventArgs());
            foreach (MMViewModel viewModel in _viewModels.ToList())
            {
                viewModel.OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Records "UpdateAll" and updates every attached view model.
        /// </summary>
        internal void UpdateAll()
        {
            Record("UpdateAll");
            foreach (MMViewModel viewModel in _viewModels.ToList())
            {
                viewModel.RunUpdate();
            }
        }
    }

    /// <summary>
    /// Unit conversions per physical type: each unit has a factor and an offset to the type's base
    /// unit (base = value * factor + offset). The host side defines them.
    /// </summary>
    public class AdbUnitsProvider
    {
        private readonly Dictionary<string, double[]> _units = new Dictionary<string, double[]>();

        public void Define(int physicalType, string unit, double factor, double offset = 0.0)
        {
            _units[Key(physicalType, unit)] = new double[] { factor, offset };
        }

        /// <summary>
        /// The value in toUnit; null when either unit is not defined for the type.
        /// </summary>
        public double? Convert(int physicalType, double value, string fromUnit, string toUnit)
        {
            double[] from;
            double[] to;
            if (!_units.TryGetValue(Key(physicalType, fromUnit), out from) || !_units.TryGetValue(Key(physicalType, toUnit), out to))
            {
                return null;
            }
            return (value * from[0] + from[1] - to[1]) / to[0];
        }

        private static string Key(int physicalType, string unit)
        {
            return physicalType + ":" + (unit ?? string.Empty).ToUpperInvariant();
        }
    }
}
