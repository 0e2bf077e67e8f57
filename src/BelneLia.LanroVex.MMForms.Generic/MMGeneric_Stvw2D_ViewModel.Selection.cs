using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BelneLia.LanroVex.MMControls;


namespace BelneLia.LanroVex.MMForms.Generic
{
    // MMGeneric_Stvw2D
    public partial class MMGeneric_Stvw2D_ViewModel : MMTabPageViewModel
    {

        #region Selection Support

        /// <summary>
        /// Kept apart from SelectedRowIndexes; callers such as SetSelectedRowFromScript must keep
        /// both in step.
        /// </summary>
        private int _allSelectedRecordsCount;

        /// <summary>
        /// Number of selected grid records.  Calculated when the grid was built.
        /// </summary>
        public int AllSelectedRecordsCount
        {
            get
            {
                return this._allSelectedRecordsCount;
            }

            set
            {
                // Only a real change raises events, so can-execute rules are not re-evaluated
                // needlessly.
                if (value != this._allSelectedRecordsCount)
                {
                    this._allSelectedRecordsCount = value;
                    this.OnAllSelectedRecordsCountChanged();
                }
            }
        }
        
      
        public event EventHandler AllSelectedRecordsCountChanged;

        private void OnAllSelectedRecordsCountChanged()
        {
            if (this.AllSelectedRecordsCountChanged != null)
            {
                this.AllSelectedRecordsCountChanged(this, EventArgs.Empty);
            }

            // The property change matters because the can-execute rules bind to
            // "AllSelectedRecordsCount".
            this.OnPropertyChanged("AllSelectedRecordsCount");
        }

        /// <summary>
        /// Indexes of selected rows for this form
        /// in a collection observable by the UI
        /// Used for migrating selection state between normal and full screen mode. 
        /// NOTE: UI gets row INDEXES not fks 
        /// </summary>
        private ObservableCollection<Int32> _SelectedRowIndexes;
        /// <summary>
        /// Indexes of selected rows for this form
        /// in a collection observable by the UI
        /// Used for migrating selection state between normal and full screen mode. 
        /// NOTE: UI gets row INDEXES not fks 
        /// </summary>
        public ObservableCollection<Int32> SelectedRowIndexes
        {
            get { return this._SelectedRowIndexes; }
            // Replacing the collection raises no change notification.
            set { this._SelectedRowIndexes = value; }
        }

        /// <summary>
        /// Returns the Ids of all the currently selected rows
        /// </summary>
        private IEnumerable<string> GetSelectedIds()
        {
            // Indexes refer to positions in the grid vector and must lie within its row count, or
            // the indexer throws. A null SelectedRowIndexes throws once enumeration starts.
            IList gridData = this.grdChild_GridData as IList;
            foreach (int rowIndex in this.SelectedRowIndexes)
            {
                // A row that is not an item template gives null, and GetId then throws.
                grdChild_GridData_ItemTemplate row = gridData[rowIndex] as grdChild_GridData_ItemTemplate;
                yield return row.GetId();
            }
        }
        #endregion
    }
}
