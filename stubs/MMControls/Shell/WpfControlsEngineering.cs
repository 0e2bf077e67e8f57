// Stand-in for the simulator's engineering WPF controls (BelneLia.WpfControls.Engineering): only the
// members the pages call. The clipboard is the host's, kept in memory.
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace BelneLia.WpfControls.Engineering
{
    /// <summary>
    /// The clipboard: data by format name, text under "Text". The host's copy operations fill it;
    /// SetText, SetData and Clear let the host side fill it too.
    /// </summary>
    public static class ClipboardWrapper
    {
        private const string TextFormat = "Text";
        private static readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        public static void Clear()
        {
            _data.Clear();
        }

        public static void SetText(string text)
        {
            _data[TextFormat] = text;
        }

        /// <summary>
        /// Stores data under a format; bytes are handed out as a new MemoryStream on each read.
        /// </summary>
        public static void SetData(string format, object data)
        {
            _data[format] = data;
        }

        public static object GetData(string format)
        {
            object data;
            if (!_data.TryGetValue(format, out data))
            {
                return null;
            }
            byte[] bytes = data as byte[];
            return bytes != null ? new MemoryStream(bytes) : data;
        }

        public static bool ContainsData(string format)
        {
            return _data.ContainsKey(format);
        }

        public static bool ContainsText(TextDataFormat format)
        {
            return _data.ContainsKey(TextFormat);
        }

        public static string GetText(TextDataFormat format)
        {
            return GetData(TextFormat) as string;
        }

        /// <summary>
        /// Everything on the clipboard as a WPF data object.
        /// </summary>
        public static IDataObject GetDataObject()
        {
            DataObject dataObject = new DataObject();
            foreach (string format in _data.Keys)
            {
                dataObject.SetData(format, GetData(format));
            }
            return dataObject;
        }
    }

    /// <summary>
    /// What a hyperlink in a message names.
    /// </summary>
    public class DescriptionHyperlinkArgs
    {
        public string ObjectType { get; set; }

        public string ObjectId { get; set; }

        public string RecordType { get; set; }
    }

    /// <summary>
    /// Base of the engineering controls; IsMMEnabled tells whether the control takes input.
    /// </summary>
    public class AesControlBase : ContentControl
    {
        public bool IsMMEnabled
        {
            get { return IsEnabled; }
        }
    }

    /// <summary>
    /// A value editor showing one variable; Variable is the variable's data.
    /// </summary>
    public class AesXamValueEdit : ContentControl
    {
        public object Variable
        {
            get { return DataContext; }
        }
    }
}

namespace BelneLia.WpfControls.Engineering.Utility
{
    // The results status page imports this namespace without using any of its members.
    internal static class NamespaceMarker
    {
    }
}
