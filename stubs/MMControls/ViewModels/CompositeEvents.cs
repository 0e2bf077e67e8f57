// Stand-in for the simulator's forms framework events (BelneLia.LanroVex.MMControls.CompositeEvents):
// only the members the pages call.
using System;
using Microsoft.Practices.Composite.Presentation.Events;

namespace BelneLia.LanroVex.MMControls.CompositeEvents
{
    /// <summary>
    /// Published by the host when the pages should show the data again.
    /// </summary>
    public class UpdateDisplayEvent : CompositePresentationEvent<UpdateDisplayEventArgs>
    {
    }

    public class UpdateDisplayEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Asks for (IsSet false, the answer comes back in Value) or sets the units set chosen
    /// locally for the node at Path.
    /// </summary>
    public class LocalUnintsChangedEventArgs : EventArgs
    {
        public LocalUnintsChangedEventArgs(string path, bool isSet, string value)
        {
            Path = path;
            IsSet = isSet;
            Value = value;
        }

        public string Path { get; private set; }

        public bool IsSet { get; private set; }

        public string Value { get; set; }
    }
}
