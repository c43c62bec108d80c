/*
 * Holds settings as a tree of named sections and string entries, loaded from an XML file or a
 * Windows INI file and always saved as XML. A node is either a vector, whose entries are child
 * trees keyed by section name, or a leaf, whose entries are strings. Each change marks the node
 * dirty and passes that mark up through Parent, while clearing the mark on a vector also clears it
 * on every child. Through ICustomTypeDescriptor each key appears as a string property, plus
 * BindableKeys, so data bindings can read and write entries. The *AndNotify methods raise those
 * properties' changed events.
 */
using Ixdezo.Common;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Ixdezo.Common {
    public class IniTree : ICustomTypeDescriptor {
        /// <summary>
        /// Name of the root section: the INI section read first, the Name of the root XML element,
        /// and the section whose write deletes the old INI file.
        /// </summary>
        const string MAIN_SEC = "MAIN";
        /// <summary>
        /// XML layout: SECTION elements nest and carry Name and Vector ("1" for a vector node);
        /// DATA elements carry Name and Value.
        /// </summary>
        const string SECTION_ELEMENT = "SECTION";
        const string DATA_ELEMENT = "DATA";
        const string NAME_ATTRIBUTE = "Name";
        const string VALUE_ATTRIBUTE = "Value";
        const string VECTOR_ATTRIBUTE = "Vector";
        bool _isDirty = false;
        /// <summary>
        /// Built on the first GetProperties call and returned unchanged afterwards.
        /// </summary>
        PropertyDescriptorCollection cachedPropertyCollection;

        /// <summary>
        /// With a null entry the ANSI call fills the buffer with every key name of the section,
        /// each ending in NUL, with one more NUL after the last; the return value counts the
        /// characters copied.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        static extern int GetPrivateProfileString(string lpSection,
           string lpEntry,
           string lpDefault,
           [In][Out] char[] lpReturnBuffer,
           int nSize,
           string lpFileName);

        /// <summary>
        /// Writes one key=value line into the named section of the INI file.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        static extern int WritePrivateProfileString(
            string lpSection,
            string lpEntry,
            string lpString,
            string lpFileName);

        /// <summary>
        /// Name that Util.GetPropertyName reports for BindableKeys; it keys the descriptor for the
        /// list of entry names.
        /// </summary>
        public static string BindableKeysPropertyName { get; }
        static IniTree() {
            BindableKeysPropertyName = Util.GetPropertyName(() => new IniTree().BindableKeys);
        }

        /// <summary>
        /// A new tree is a leaf unless told otherwise.
        /// </summary>
        public IniTree() : this(false) { }

        /// <summary>
        /// Values are strings in a leaf and IniTree children in a vector; readers cast by IsVector.
        /// </summary>
        readonly Dictionary<string, Object> _tree = new Dictionary<string, object>();
        /// <summary>
        /// Descriptors by property name, filled by GetProperties and AddProperty and used by the
        /// notify methods.
        /// </summary>
        readonly Dictionary<string, BasicPropertyDescriptor> _properties = new Dictionary<string, BasicPropertyDescriptor>();
        public IniTree(bool isVector) {
            IsVector = isVector;
        }

        public bool IsVector { get; set; }
        public int Count { get => _tree.Count; }
        /// <summary>
        /// While true, every assignment to IsDirty is ignored, whether it sets or clears the mark.
        /// </summary>
        public bool SuspendIsDirtyTracking { get; set; }
        public bool IsDirty {
            get => _isDirty;

            // Setting true climbs to the topmost tree, so an edit in a grandchild marks its parent
            // and the root. Setting false runs down instead, clearing every child of a vector but
            // no parent. A parent with tracking suspended stops the climb at that parent.
            set {
                if (SuspendIsDirtyTracking)
                    return;

                _isDirty = value;
                if (_isDirty) {
                    if (Parent != null)
                        Parent.IsDirty = true;
                }
                else
                if (IsVector) {
                    foreach (Section s in Keys) {
                        this[s].IsDirty = false;
                    }
                }
            }
        }

        /// <summary>
        /// Set only by Add, and only when not already set.
        /// </summary>
        IniTree Parent { get; set; }
        public IniTree TopMost {
            get {
                if (Parent != null)
                    return Parent.TopMost;

                return this;
            }
        }

        /// <summary>
        /// Works only on a vector; a leaf or an absent name gets ArgumentException.
        /// </summary>
        public IniTree this[Section key] {
            get {
                if (IsVector && ContainsKey(key.Name)) {
                    return (IniTree)_tree[key.Name];
                }
                throw new ArgumentException("No element found.");
            }
        }
        /// <summary>
        /// Null for an absent key, as GetValue.
        /// </summary>
        public String this[string key] => GetValue(key);

        public Dictionary<string, Object>.KeyCollection Keys { get => _tree.Keys; }

        public bool ContainsKey(string key) {
            return _tree.ContainsKey(key);
        }

        public String GetValue(string key) {
            return ContainsKey(key) ? (string)_tree[key] : null;
        }

        /// <summary>
        /// An equal value returns without marking the tree dirty. A null or empty value removes the
        /// key instead of storing it. For "A" holding "1", SetValue("A", "1") does nothing, and
        /// SetValue("A", "") drops "A" and marks the tree dirty.
        /// </summary>
        public void SetValue(string key, string value) {
            if (ContainsKey(key) && ((string)_tree[key]) == value)
                return;   // no change

            if (String.IsNullOrEmpty(value)) {
                if (ContainsKey(key)) {
                    _tree.Remove(key);
                }
            }
            else {
                _tree[key] = value;
            }

            IsDirty = true;
        }

        /// <summary>
        /// Raises a changed event only if a descriptor for the key exists, which needs
        /// GetProperties or AddProperty first.
        /// </summary>
        public void SetValueAndNotify(string key, string value) {
            SetValue(key, value);
            if (_properties.ContainsKey(key)) {
                _properties[key].NotifyPropertyChanged(this);
            }
        }

        public void Add(Section key, IniTree tree) {
            // A tree shared into a second tree (the case section in a run edit's temporary tree)
            // keeps reporting its changes to the tree that owns it.
            tree.Parent = tree.Parent ?? this;
            // Dictionary.Add throws on a name already present, so a section can't be replaced this
            // way.
            _tree.Add(key.Name, tree);
            IsDirty = true;
        }

        /// <summary>
        /// Child trees must go in through the Section overload, so a tree is never stored under a
        /// plain string.
        /// </summary>
        public void Add(string key, IniTree tree) {
            throw new Exception("(Section) cast is missing.");
        }

        /// <summary>
        /// Goes through SetValue, so empty values are dropped and an existing key is overwritten.
        /// </summary>
        public void Add(string key, string value) {
            SetValue(key, value);
        }

        public void AddAndNotify(Section key, IniTree tree) {
            Add(key, tree);
            // Needs GetProperties to have run first; otherwise the BindableKeys descriptor is
            // absent and the lookup throws.
            _properties[BindableKeysPropertyName].NotifyPropertyChanged(this);
        }

        /// <summary>
        /// The tree is marked dirty even if no such section existed.
        /// </summary>
        public void Remove(Section key) {
            _tree.Remove(key.Name);
            IsDirty = true;
        }

        public void Remove(string key) {
            _tree.Remove(key);
            IsDirty = true;
        }

        public void RemoveAndNotify(string key) {
            Remove(key);
            _properties[BindableKeysPropertyName].NotifyPropertyChanged(this);
        }

        /// <summary>
        /// True only when the name exists and holds a child tree, not a string.
        /// </summary>
        public bool HasSection(Section key) {
            if (ContainsKey(key.Name)) {
                return _tree[key.Name] is IniTree;
            }
            return false;
        }

        /// <summary>
        /// A snapshot array, so callers holding it don't see later adds or removes.
        /// </summary>
        public String[] BindableKeys { get => Keys.ToArray(); }
        /// <summary>
        /// Deep copy. Each cloned child takes the copy as its Parent. The copy itself has no parent
        /// and, because Add marks it dirty, comes back dirty whenever the source has any section.
        /// </summary>
        public IniTree Clone() {
            IniTree tree = new IniTree(IsVector);
            if (IsVector) {
                foreach (Section key in Keys) {
                    tree.Add(key, this[key].Clone());
                }
            }
            else {
                foreach (string key in Keys) {
                    tree.Add(key, GetValue(key));
                }
            }
            return tree;
        }

        /// <summary>
        /// Chooses the format from the first line only; an empty file makes First() throw. Entries
        /// read are added to what the tree already holds.
        /// </summary>
        public void ReadFile(string file) {
            string line = File.ReadLines(file).First();
            if (line.Contains("<?xml")) {
                ReadFileXml(file);
            }
            else {
                ReadFileIni(file, MAIN_SEC);
            }
        }
        /// <summary>
        /// Saving always uses XML.
        /// </summary>
        public void WriteFile(string file) {
            WriteFileXml(file);
        }

        void ReadFileIni(string file, string section) {
            char[] content = new char[4096];
            char[] data = new char[4096];
            // Key names of the section. For example, "A\0B\0\0" yields "A" at offset 0 with a stop
            // at pos 1; content[2] is 'B', so the loop goes on at offset 2. It yields "B" with a
            // stop at pos 3, and content[4] is NUL, so it ends.
            int chars = GetPrivateProfileString(section, null, "", content, content.Length, file);
            if (chars > 0) {
                int offset = 0;
                bool done = false;
                while (!done) {
                    int pos = Array.IndexOf(content, '\0', offset);
                    string s = new string(content, offset, pos - offset);

                    if (content[pos + 1] == '\0') {
                        done = true;
                    }
                    else {
                        offset = pos + 1;
                    }
                    // In a vector, a key's value "1" or "0" says whether the child is a vector,
                    // and the child's own keys live in section "parent\key", e.g. MAIN\Settings.
                    if (IsVector) {
                        chars = GetPrivateProfileString(section, s, "", data, data.Length, file);
                        string isVector = new string(data, 0, chars);
                        IniTree iniTree = new IniTree(isVector == "1");
                        iniTree.ReadFileIni(file, section + @"\" + s);
                        Add((Section)s, iniTree);
                    }
                    else {
                        chars = GetPrivateProfileString(section, s, "", data, data.Length, file);
                        // A key with an empty value is skipped, matching SetValue dropping empty
                        // values.
                        if (chars > 0) {
                            Add(s, new string(data, 0, chars));
                        }
                    }
                }
            }
            // A freshly read tree starts clean, and a vector clears the mark on each child as
            // well.
            IsDirty = false;
        }
        /// <summary>
        /// Writes the same nesting that ReadFileIni reads, with a "1"/"0" flag per child and a
        /// child section named "parent\key".
        /// </summary>
        void WriteFileIni(string file, string section) {
            // Deleting at the root keeps keys removed from the tree out of the new file.
            if (section == MAIN_SEC)
                File.Delete(file);

            if (IsVector) {
                foreach (string key in Keys) {
                    WritePrivateProfileString(section, key, this[(Section)key].IsVector ? "1" : "0", file);
                    this[(Section)key].WriteFileIni(file, section + @"\" + key);
                }
            }
            else {
                foreach (string key in Keys) {
                    WritePrivateProfileString(section, key, GetValue(key), file);
                }
            }
        }

        void ReadFileXml(string file) {
            XmlReaderSettings settings = new XmlReaderSettings {
                IgnoreWhitespace = true
            };
            using XmlReader reader = XmlReader.Create(file, settings);
            // Jumps to the first SECTION element, the root. Its Vector attribute is not read here;
            // this tree's own IsVector decides how the content is taken.
            reader.ReadToFollowing(SECTION_ELEMENT);
            ReadFileXml(reader.ReadSubtree());
            reader.Close();
            // A freshly loaded tree counts as unmodified, as after reading an INI file.
            IsDirty = false;
        }
        IniTree ReadFileXml(XmlReader reader) {
            // Moves the subtree reader onto the SECTION start element before its children are
            // visited.
            reader.Read();
            if (IsVector) {
                while (reader.Read() && reader.NodeType != XmlNodeType.EndElement) {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == SECTION_ELEMENT) {
                        // Each nested SECTION fills a new child tree from its own subtree reader,
                        // and the child's kind comes from its Vector attribute.
                        IniTree iniTree = new IniTree(reader[VECTOR_ATTRIBUTE] == "1");
                        Section section = (Section)reader[NAME_ATTRIBUTE];
                        Add(section, iniTree.ReadFileXml(reader.ReadSubtree()));
                    }
                }
            }
            else {
                while (reader.Read() && reader.NodeType != XmlNodeType.EndElement) {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == DATA_ELEMENT) {
                        // Goes through SetValue, so a DATA element with a missing or empty Value
                        // adds nothing.
                        Add(reader[NAME_ATTRIBUTE], reader[VALUE_ATTRIBUTE]);
                    }
                }
            }
            return this;
        }

        void WriteFileXml(string file) {
            XmlWriterSettings settings = new XmlWriterSettings {
                Indent = true
            };
            using XmlWriter writer = XmlWriter.Create(file, settings);
            // The root is written as MAIN with Vector "1" whatever this tree's IsVector is. For
            // example: SECTION Name=MAIN Vector=1 wraps SECTION Name=X Vector=0, which wraps DATA
            // Name=k Value=v. Writing does not clear IsDirty.
            writer.WriteStartElement(SECTION_ELEMENT);
            writer.WriteAttributeString(NAME_ATTRIBUTE, MAIN_SEC);
            writer.WriteAttributeString(VECTOR_ATTRIBUTE, "1");
            WriteFileXml(writer);
            writer.WriteEndElement();
            writer.Close();
        }

        void WriteFileXml(XmlWriter writer) {
            if (IsVector) {
                foreach (string key in Keys) {
                    writer.WriteStartElement(SECTION_ELEMENT);
                    writer.WriteAttributeString(NAME_ATTRIBUTE, key);
                    writer.WriteAttributeString(VECTOR_ATTRIBUTE, this[(Section)key].IsVector ? "1" : "0");
                    this[(Section)key].WriteFileXml(writer);
                    writer.WriteEndElement();
                }
            }
            else {
                foreach (string key in Keys) {
                    writer.WriteStartElement(DATA_ELEMENT);
                    writer.WriteAttributeString(NAME_ATTRIBUTE, key);
                    writer.WriteAttributeString(VALUE_ATTRIBUTE, GetValue(key));
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Debug listing of the tree, indented two spaces per level; sections appear as "--- name
        /// ---" and entries as "key=value".
        /// </summary>
        public void Dump(int level = 0) {
            if (IsVector) {
                foreach (string key in Keys) {
                    System.Diagnostics.Debug.WriteLine(new string(' ', level * 2) + "--- " + key + " ---");
                    this[(Section)key].Dump(level + 1);
                }
            }
            else {
                foreach (string key in Keys) {
                    System.Diagnostics.Debug.WriteLine(new string(' ', level * 2) + key + "=" + GetValue(key));
                }
            }
        }



        #region ICustomTypeDescriptor

        public AttributeCollection GetAttributes() {
            // Passing true asks TypeDescriptor for the plain type's metadata rather than calling
            // back into this descriptor.
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName() {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName() {
            return TypeDescriptor.GetComponentName(this);
        }

        public TypeConverter GetConverter() {
            return TypeDescriptor.GetConverter(this, true);
        }

        public PropertyDescriptor GetDefaultProperty() {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType) {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptor GetDefaultEvent() {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// The attribute filter is ignored.
        /// </summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes) {
            return GetEvents();
        }


        /// <summary>
        /// One "&lt;property&gt;Changed" event per property. Bindings that listen for such events
        /// (Mono's do) then hear the same notifications as value-changed subscribers.
        /// </summary>
        public EventDescriptorCollection GetEvents() {
            // Fills _properties first, so a Changed event exists for every known property.
            GetProperties();
            return new EventDescriptorCollection(_properties.Values.Select(p => (EventDescriptor)new ChangedEventDescriptor(p)).ToArray());
        }

        public object GetPropertyOwner(PropertyDescriptor pd) {
            return this;
        }

        /// <summary>
        /// The attribute filter is ignored.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
            return GetProperties();
        }

        /// <summary>
        /// Lets a key added after the first GetProperties call be notified through
        /// SetValueAndNotify and appear in GetEvents; a name already present makes Dictionary.Add
        /// throw.
        /// </summary>
        public void AddProperty(string key) {
            _properties.Add(key, new BasicPropertyDescriptor(key));
        }

        public PropertyDescriptorCollection GetProperties() {
            if (cachedPropertyCollection == null) {
                // Snapshots the keys present at the first call, plus the BindableKeys entry.
                Keys.ToList().ForEach(key => _properties.Add(key, new BasicPropertyDescriptor(key)));
                _properties.Add(BindableKeysPropertyName, new BasicPropertyDescriptor(BindableKeysPropertyName));
                cachedPropertyCollection = new PropertyDescriptorCollection(_properties.Values.ToArray());
            }
            return cachedPropertyCollection;
        }

        /// <summary>
        /// Maps "&lt;name&gt;Changed" subscriptions onto the descriptor's value-changed handlers,
        /// so a key "Speed" gets a "SpeedChanged" event.
        /// </summary>
        class ChangedEventDescriptor : EventDescriptor {
            readonly PropertyDescriptor _property;
            public ChangedEventDescriptor(PropertyDescriptor property)
                : base(property.Name + "Changed", null) {
                _property = property;
            }
            public override Type ComponentType => typeof(IniTree);
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;
            public override void AddEventHandler(object component, Delegate value) => _property.AddValueChanged(component, (EventHandler)value);
            public override void RemoveEventHandler(object component, Delegate value) => _property.RemoveValueChanged(component, (EventHandler)value);
        }

        /// <summary>
        /// Every property is a writable string backed by the tree entry of the same name.
        /// </summary>
        class BasicPropertyDescriptor : PropertyDescriptor {
            public BasicPropertyDescriptor(string propertyName)
                : base(propertyName, null) {
            }
            public override bool CanResetValue(object component) {
                return true;
            }

            public override Type ComponentType => typeof(IniTree);

            public override bool IsReadOnly => false;

            public override Type PropertyType => typeof(string);

            public override void ResetValue(object component) {
                // Writing an empty string makes IniTree.SetValue remove the key.
                SetValue(component, string.Empty);
            }

            public override bool ShouldSerializeValue(object component) {
                return true;
            }

            public override object GetValue(object component) {
                // BindableKeys is answered with the name array; every other name reads the entry,
                // null if absent.
                if (Name == BindableKeysPropertyName)
                    return ((IniTree)component).BindableKeys;
                return ((IniTree)component).GetValue(Name);
            }

            public override void SetValue(object component, object value) {
                // The key names are not a stored value; a binding writing them back (Mono's list
                // bindings do on leaving the list) changes nothing.
                if (Name == BindableKeysPropertyName)
                    return;
                ((IniTree)component).SetValue(Name, value.ToString());
            }

            public void NotifyPropertyChanged(object component) {
                // Combines the handlers added for this component through AddValueChanged; none
                // means nothing is raised.
                EventHandler handler = GetValueChangedHandler(component);
                if (handler == null)
                    return;
                handler(this, new EventArgs());
            }
        }
        #endregion
    }
}
