// Stand-in for the simulator's forms framework helpers (BelneLia.LanroVex.MMControls.ViewModelExtensions):
// only the members the pages call. They take WPF message-box types, so they stay out of the
// view-model base.
using System.Collections.Generic;
using BelneLia.BravilioCxs.CxsViewModel.CompositeEvents;

namespace BelneLia.LanroVex.MMControls.ViewModelExtensions
{
    public static class MMTabPageViewModelExtensions
    {
        /// <summary>
        /// Puts the column sections on the clipboard (see MMHost.CopyTPSARSections).
        /// </summary>
        public static void CopyTPSARSections(this MMTabPageViewModel viewModel, string parentPath, IEnumerable<string> ids)
        {
            viewModel.Host.CopyTPSARSections(parentPath, ids);
        }

        public static void PasteTPSARSections(this MMTabPageViewModel viewModel, string parentPath)
        {
            viewModel.Host.PasteTPSARSections(parentPath);
        }

        /// <summary>
        /// Records "ShowMessageBox" with the message, title, button and image.
        /// </summary>
        public static void ShowMessageBox(this MMTabPageViewModel viewModel, ShowMessageBoxEventArgs args)
        {
            viewModel.Host.ShowMessageBox(args.Message, args.Title, args.MsgBoxButton.ToString(), args.MsgBoxImage.ToString());
        }
    }
}
