/*
 * Collects shared declarations for a JSON serialization library. It holds option enums for the
 * serializer, converters and schema code, and interfaces for line positions, contract lookup,
 * member get and set, and wrapped collections. It also holds delegate types for change
 * notification, validation, factories and constructors. It holds no logic. The numeric values of
 * the enums, above all the [Flags] ones, are what matter to code that stores, compares or combines
 * them. RenleRa.Json.Examples adds one enum naming two object kinds.
 */
using System;
using System.Collections;

#region ==== Class Items && Interfaces ======
#region ============= ENUMS ===================

namespace Newtonsoft.Json
{
    #region ==== From: JsonSerializerSettings.cs ============

    /// <summary>
    /// Default is 0, so a field of this type left unset means Default.
    /// AllowNonPublicDefaultConstructor is 1.
    /// </summary>
    public enum ConstructorHandling
    {
        Default,
        AllowNonPublicDefaultConstructor,
    }

    /// <summary>
    /// Under [Flags] the implicit values are Include 0, Ignore 1, Populate 2 and IgnoreAndPopulate
    /// 3. IgnoreAndPopulate therefore equals Ignore | Populate, and Include, being 0, passes a
    /// HasFlag test on every value.
    /// </summary>
    [Flags]
    public enum DefaultValueHandling
    {
        Include,

        Ignore,

        Populate,

        IgnoreAndPopulate
    }

    #endregion

    #region ==== From: Formatting.cs ============

    /// <summary>
    /// Specifies formatting options for the <see cref="JsonTextWriter"/>.
    /// </summary>
    public enum Formatting
    {
        /// <summary>
        /// None is 0 and so the default. Indented is 1.
        /// </summary>
        None,
        Indented
    }

    #endregion

    #region ==== From: MemberSerialization.cs ============

    /// <summary>
    /// Specifies the member serialization options for the <see cref="JsonSerializer"/>.
    /// </summary>
    public enum MemberSerialization
    {

        /// <summary>
        /// OptOut is 0 and so the default. OptIn is 1.
        /// </summary>
        OptOut,

        OptIn
    }

    #endregion

    #region ==== From: MissingMemberHandling.cs ============

    /// <summary>
    /// The values are fixed explicitly, so Ignore stays 0 and is the value of an uninitialised
    /// field.
    /// </summary>
    public enum MissingMemberHandling
    {
        Ignore = 0,
        Error = 1,
    }

    #endregion

    #region ==== From: NullValueHandling.cs ============

    public enum NullValueHandling
    {
        Include,

        Ignore
    }

    #endregion

    #region ==== From: ObjectCreationHandling.cs ============

    /// <summary>
    /// Specifies how object creation is handled by the <see cref="JsonSerializer"/>.
    /// </summary>
    public enum ObjectCreationHandling
    {
        Auto,

        Reuse,

        Replace
    }

    #endregion

    #region ==== From: PreserveReferencesHandling.cs ============

    /// <summary>
    /// Implicit values are None 0, Objects 1, Arrays 2 and All 3. All equals Objects | Arrays, so a
    /// bit test for Objects or Arrays also succeeds on All.
    /// </summary>
    [Flags]
    public enum PreserveReferencesHandling
    {
        None,

        Objects,

        Arrays,

        All
    }

    #endregion

    #region ==== From: Required.cs ============

    /// <summary>
    /// Default is 0, AllowNull 1 and Always 2.
    /// </summary>
    public enum Required
    {
        Default,
        AllowNull,
        Always
    }

    #endregion

    #region ==== From: ReferenceLoopHandling.cs ============

    /// <summary>
    /// Error is 0, so it is the value of any field of this type left unset.
    /// </summary>
    public enum ReferenceLoopHandling
    {
        Error,

        Ignore,

        Serialize
    }

    #endregion

    #region ==== From: TypeNameHandling.cs ============

    /// <summary>
    /// All is 3 and leaves out Auto (4). All | Auto gives 7, and (value &amp; Auto) != 0 is the
    /// test that finds Auto in a combination.
    /// </summary>
    [Flags]
    public enum TypeNameHandling
    {

        None = 0,

        Objects = 1,

        Arrays = 2,

        Auto = 4,

        All = Objects | Arrays
    }

    #endregion
}

namespace Newtonsoft.Json.Converters
{
    #region ==== From: JsonDateTimeSerializationMode.cs ============

    /// <summary>
    /// Local is 0 and the default, while RoundtripKind is 3.
    /// </summary>
    public enum JsonDateTimeSerializationMode
    {
        Local,

        Utc,

        Unspecified,

        RoundtripKind,
    }
    #endregion
}

namespace Newtonsoft.Json.ObservableSupport
{
    #region ==== From: NotifyCollectionChangedAction.cs ============

    /// <summary>Describes the action that caused a CollectionChanged event.</summary>
    public enum NotifyCollectionChangedAction
    {
        /// <summary>One or more items were added to the collection.</summary>
        Add,
        /// <summary>One or more items were removed from the collection.</summary>
        Remove,
        /// <summary>One or more items were replaced in the collection.</summary>
        Replace,
        /// <summary>One or more items were moved within the collection.</summary>
        Move,
        /// <summary>The content of the collection changed dramatically.</summary>
        Reset,
    }
    #endregion
}

namespace Newtonsoft.Json.Schema
{
    #region ==== From: UndefinedSchemaIdHandling.cs ============

    /// <summary>
    /// None is 0 and thus the default value.
    /// </summary>
    public enum UndefinedSchemaIdHandling
    {
        None,
        UseTypeName,
        UseAssemblyQualifiedName
    }

    #endregion
}
#endregion

#region ======= Interfaces ================

namespace Newtonsoft.Json
{
    #region ==== From: IJsonLineInfo.cs ============

    /// <summary>
    /// Implementers supply a line number and a position within that line, plus a bool from
    /// HasLineInfo. The interface fixes no rule for whether the numbers start at 0 or 1.
    /// </summary>
    public interface IJsonLineInfo
    {
        int LineNumber { get; }
        int LinePosition { get; }
        bool HasLineInfo();
    }

    #endregion
}

namespace Newtonsoft.Json.Converters
{
    #region ==== From: IXmlDeclaration.cs ============

    /// <summary>
    /// Version is read-only, while Encoding and Standalone can be set. Code holding only this
    /// interface can rewrite those two but not the version.
    /// </summary>
    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }
        string Encoding { get; set; }
        string Standalone { get; set; }
    }

    #endregion

    #region ==== From: IXmlElement.cs ============

    /// <summary>
    /// Extends IXmlNode with adding an attribute node and looking up the prefix bound to a
    /// namespace URI.
    /// </summary>
    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);
        string GetPrefixOfNamespace(string namespaceURI);
    }

    #endregion
}

namespace Newtonsoft.Json.Serialization
{
    #region ==== From: IContractResolver.cs ============

    /// <summary>
    /// The single method maps a Type to the JsonContract for that type, so a resolver is defined by
    /// this one lookup.
    /// </summary>
    public interface IContractResolver
    {
        JsonContract ResolveContract(Type type);
    }

    #endregion

    #region ==== From: IMetadataTypeAttribute.cs ============

    internal interface IMetadataTypeAttribute
    {
        Type MetadataClassType { get; }
    }

    #endregion

    #region ==== From: IValueProvider.cs ============

    /// <summary>
    /// The target object is passed on every call, so one provider instance can read and write the
    /// same member on many objects.
    /// </summary>
    public interface IValueProvider
    {
        void SetValue(object target, object value);
        object GetValue(object target);
    }

    #endregion
}

namespace Newtonsoft.Json.ObservableSupport
{
    #region ==== From: AddingNewEventArgs.cs ============
    public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);
    #endregion
    #region ====== from: INotifyCollectionChanged.cs ============

    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }

    #endregion

    #region ====== from: INotifyPropertyChanging.cs ======
    public interface INotifyPropertyChanging
    {
        event PropertyChangingEventHandler PropertyChanging;
    }

    #endregion

    #region ==== From: NotifyCollectionChangedEventArgs.cs ============
    public delegate void NotifyCollectionChangedEventHandler(
        object sender, NotifyCollectionChangedEventArgs e);
    #endregion


    #region ==== From: PropertyChangingEventArgs.cs ===========
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);

    #endregion
}

namespace Newtonsoft.Json.Schema
{
    #region ==== From: ValidationEventArgs.cs ============
    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
    #endregion
}

namespace Newtonsoft.Json.Utilities
{
    #region ==== From: Creator.cs ============
    /// <summary>
    /// A parameterless factory typed to T, unlike D1, which returns object.
    /// </summary>
    internal delegate T Creator<T>();

    #endregion

    #region ==== From: D1.cs ============
    public delegate object D1();
    #endregion

    #region ==== From: IWrappedCollection.cs ============

    /// <summary>
    /// UnderlyingCollection is typed object, so callers must cast it to the collection type they
    /// expect.
    /// </summary>
    internal interface IWrappedCollection : IList, ICollection
    {
        object UnderlyingCollection { get; }
    }

    #endregion

    #region ==== From: IWrappedDictionary.cs ============

    /// <summary>
    /// As with UnderlyingCollection, the wrapped dictionary comes back as object and needs a cast.
    /// </summary>
    internal interface IWrappedDictionary : System.Collections.IDictionary
    {
        object UnderlyingDictionary { get; }
    }

    #endregion

    #region ==== From: IWrappedList.cs ============

    internal interface IWrappedList : IList, ICollection
    {
        object UnderlyingList { get; }
    }

    #endregion

    #region ==== From: MethodCall.cs ============
    /// <summary>
    /// Takes the target first and any further arguments as a params array, and returns TResult.
    /// </summary>
    internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
    #endregion
}

namespace Newtonsoft.Json.Serialization
{
    #region ==== From: ObjectConstructor.cs ============
    #endregion
    /// <summary>
    /// Arguments arrive as a params object array and the instance is returned as object, so callers
    /// cast it.
    /// </summary>
    public delegate System.Object ObjectConstructor<T>(params System.Object[] args);
}

namespace RenleRa.Json.Examples
{
    /// <summary>
    /// Above object types.
    /// </summary>
    public enum JNObjectType { BaseClass, SubClass }
}
#endregion
#endregion
