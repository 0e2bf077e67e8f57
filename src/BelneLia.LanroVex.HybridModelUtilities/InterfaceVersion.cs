using System.Runtime.InteropServices;

namespace BelneLia.LanroVex.HybridModelUtilities
{
	/// <summary>
	/// Interface versioning.
	/// </summary>
	/// Ignore compiler warning. The warning might be due to <see cref="ComVisibleAttribute"/>
	#pragma warning disable CA1052
	internal class InterfaceVersion
	{
		/// <summary>
		/// The version of the interfaces produced by this generator
		/// </summary>
		public const double VersionNumber = 38.0;

		/// <summary>
		/// The version of the interfaces produced by this generator
		/// </summary>
		public const string VersionString = "38.0";

		/// <summary>
		/// Appended to each Class name of any interfaces created by this generator.
		/// Used to avoid conflicts with other created interfaces.
		/// </summary>
		public const string GuidSuffix = "0380";
	}
}
