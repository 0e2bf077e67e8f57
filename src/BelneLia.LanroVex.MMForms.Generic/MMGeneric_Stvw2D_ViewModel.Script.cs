/*
 * Lets a script replace the grid selection with a single row index and set the selected-record
 * count to 1 to match.
 */
using System.Collections.ObjectModel;

using BelneLia.LanroVex.MMControls;


namespace BelneLia.LanroVex.MMForms.Generic
{
    // MMGeneric_Stvw2D
    public partial class MMGeneric_Stvw2D_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// Access for scriptes
        /// </summary>
        public void SetSelectedRowFromScript(int row)
        {
            // The collection is created when missing, because the getter simply returns whatever
            // was last assigned, including null.
            if (SelectedRowIndexes == null)
            {
                this.SelectedRowIndexes = new ObservableCollection<int>();
            }
            this.SelectedRowIndexes.Clear();
            SelectedRowIndexes.Add(row);
            // The setter raises AllSelectedRecordsCountChanged and a property change only if the
            // count was not already 1.
            this.AllSelectedRecordsCount = 1;
        }
    }
}
