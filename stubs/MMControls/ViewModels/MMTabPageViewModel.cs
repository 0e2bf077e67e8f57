// Stand-in for the simulator's forms framework (BelneLia.LanroVex.MMControls): the page view-model
// base and the host operations a page asks for. Only the members the pages call; each one changes
// the host's data tree or records what the real host would show (see MMHost).
using System.Collections.ObjectModel;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls.CompositeEvents;

namespace BelneLia.LanroVex.MMControls
{
    /// <summary>
    /// Base of the view model of a tab page.
    /// </summary>
    public class MMTabPageViewModel : MMViewModel
    {
        private bool _notifyUpdates = true;

        /// <summary>
        /// While false, changes of the data tree are not passed to this view model's data.
        /// </summary>
        public bool NotifyUpdates
        {
            get { return _notifyUpdates; }
            set { _notifyUpdates = value; }
        }

        internal override bool ReceivesUpdates
        {
            get { return _notifyUpdates; }
        }

        /// <summary>
        /// Called when the page closes; the host stops passing it changes.
        /// </summary>
        public virtual void Unload()
        {
            Host.Detach(this);
        }

        /// <summary>
        /// The product the host runs (MMHost.ProductCode).
        /// </summary>
        public int GetProductCode()
        {
            return Host.ProductCode;
        }

        public ICxsDataWatch CreateCxsWatch()
        {
            return new CxsDataWatch(Host.Data);
        }

        /// <summary>
        /// Records "GoToNode" with the path (".!id" means the child of the page's node) and, when
        /// one is named, the tab.
        /// </summary>
        public void GoToNode(string path, string tabHeader = null, bool activate = false)
        {
            if (tabHeader == null)
            {
                Host.Record("GoToNode", path);
            }
            else
            {
                Host.Record("GoToNode", path, tabHeader);
            }
        }

        /// <summary>
        /// Shows the host's add dialog for a child of parentPath. On an answer of true the child is
        /// created with the id typed and newId is that id.
        /// </summary>
        public bool? ShowAddChildDialog(string parentPath, out string newId)
        {
            return Host.ShowAddChildDialog(parentPath, out newId, out _);
        }

        public bool? ShowAddChildDialog(string parentPath, out string newId, bool selectType)
        {
            return Host.ShowAddChildDialog(parentPath, out newId, out _);
        }

        public void DeleteChildren(string parentPath, Collection<string> ids, bool confirm = false)
        {
            Host.DeleteChildren(parentPath, ids);
        }

        /// <summary>
        /// Empties each child: its own children are removed.
        /// </summary>
        public void ClearChildren(string parentPath, Collection<string> ids)
        {
            Host.ClearChildren(parentPath, ids);
        }

        /// <summary>
        /// Puts copies of the children on the clipboard.
        /// </summary>
        public void CopyChildren(string parentPath, Collection<string> ids)
        {
            Host.CopyChildren(parentPath, ids);
        }

        /// <summary>
        /// Pastes the children on the clipboard under parentPath.
        /// </summary>
        public void DoPaste(string parentPath)
        {
            Host.DoPaste(parentPath);
        }

        public void HideNodeChildren(string parentPath, Collection<string> ids, bool confirm = false)
        {
            Host.HideNodeChildren(parentPath, ids);
        }

        /// <summary>
        /// Shows the host's rename dialog for the child; on an answer of true it is renamed to the
        /// id typed, which id then holds.
        /// </summary>
        public bool? ShowRenameChildDialog(string parentPath, ref string id)
        {
            return Host.ShowRenameChildDialog(parentPath, ref id);
        }

        /// <summary>
        /// Shows the host's reveal dialog; on an answer of true the children named in the answer
        /// (all hidden ones when it names none) are shown again.
        /// </summary>
        public bool? ShowRevealNodeDialog(string parentPath)
        {
            return Host.ShowRevealNodeDialog(parentPath);
        }

        /// <summary>
        /// Updates every page the host holds.
        /// </summary>
        public void UpdateAll()
        {
            Host.UpdateAll();
        }

        public void CloseForm()
        {
            Host.Record("CloseForm");
        }

        public void DisplayBravilioExchange(string url)
        {
            Host.Record("DisplayBravilioExchange", url);
        }

        /// <summary>
        /// Reads (IsSet false) or sets the units set chosen locally for the node at e.Path.
        /// </summary>
        public void LocalUnitsValueChanged(LocalUnintsChangedEventArgs e)
        {
            Host.LocalUnitsValueChanged(e);
        }
    }

    /// <summary>
    /// Base of the batch-process pages, whose add dialog also asks for a name.
    /// </summary>
    public class MMBatchProcessTabPageViewModel : MMTabPageViewModel
    {
        public bool? ShowAddChildDialog(string parentPath, out string newId, out string newName, bool selectType, bool askName)
        {
            return Host.ShowAddChildDialog(parentPath, out newId, out newName);
        }
    }
}
