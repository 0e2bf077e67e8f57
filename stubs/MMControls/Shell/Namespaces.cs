// Stand-in for namespaces of the simulator that the pages import without using any of their
// members (BelneLia.BravilioCxs.CxsContract, .CxsViewModel.Drm, .CxsViewModel.Converters,
// BelneLia.LanroVex.MMControls.BravilioObject). Each holds one empty marker so that the using
// lines compile.

namespace BelneLia.BravilioCxs.CxsContract
{
    internal static class NamespaceMarker
    {
    }
}

namespace BelneLia.BravilioCxs.CxsViewModel.Drm
{
    internal static class NamespaceMarker
    {
    }
}

namespace BelneLia.BravilioCxs.CxsViewModel.Converters
{
    internal static class NamespaceMarker
    {
    }
}

namespace BelneLia.LanroVex.MMControls.BravilioObject
{
    internal static class NamespaceMarker
    {
    }
}
