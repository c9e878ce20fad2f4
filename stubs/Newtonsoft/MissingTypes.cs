// Stand-in for the four JSON.NET types that src/Newtonsoft/Json/N_Class.cs names and the
// Newtonsoft.Json 13.0.3 package lacks or keeps internal. They carry no members.
namespace Newtonsoft.Json.Converters
{
    internal interface IXmlNode { }
}

namespace Newtonsoft.Json.ObservableSupport
{
    public class AddingNewEventArgs : System.EventArgs { }
    public class NotifyCollectionChangedEventArgs : System.EventArgs { }
    public class PropertyChangingEventArgs : System.EventArgs { }
}
