// Stand-in for the commercial WPF control library's namespaces that the pages import without
// using any of their members (Infragistics.Windows.Controls, .DataPresenter, .DataPresenter.Events,
// .Editors, .Events). Each holds one empty marker so that the using lines compile.

namespace Infragistics.Windows.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.DataPresenter
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Editors
{
    internal static class NamespaceMarker
    {
    }
}

namespace Infragistics.Windows.Events
{
    internal static class NamespaceMarker
    {
    }
}
