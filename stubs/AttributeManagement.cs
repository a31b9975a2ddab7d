// Stand-in for torneTec.AttributeManagement: attribute sets parsed from and written back to the
// attribute fragment embedded in the object files, their default sets, and the adapters the
// property grid shows (objects, groups and group children).
namespace torneTec.AttributeManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    public enum AttributeSetIntent
    {
        MotionDeskObject = 0,
        MotionDeskGroupedObject = 1,
    }

    public enum RenderMode
    {
        Gouraud = 0,
        Textured = 1,
        Wireframe = 2,
        Flat = 4,
        Transparent = 8,
    }

    public interface IElementAttribute
    {
        object Value { get; }

        string GetValueAsString();

        void SetValueAsString(string value);
    }

    public interface IAttributeSet
    {
        IElementAttribute GetAttribute(string name);

        string GetAsXmlFragment();
    }

    /// <summary>
    /// One Attribute element of the fragment: its first child holds the value, its second the type.
    /// </summary>
    public class ElementAttribute : IElementAttribute
    {
        private readonly XElement element;

        internal ElementAttribute(XElement element)
        {
            this.element = element;
        }

        public object Value
        {
            get { return GetValueAsString(); }
        }

        public string GetValueAsString()
        {
            return element.Elements().First().Value;
        }

        public void SetValueAsString(string value)
        {
            element.Elements().First().Value = value ?? string.Empty;
        }
    }

    public class AttributeSet : IAttributeSet
    {
        internal const string NameSpace = "http://torneTec.de/DsAttributeSchema";
        private readonly XElement root;

        public AttributeSet(string xmlFragment)
        {
            root = XElement.Parse(xmlFragment);
        }

        public IElementAttribute GetAttribute(string name)
        {
            XElement attributes = root.Element(XName.Get("Attributes", NameSpace));
            XElement element = attributes?.Elements().FirstOrDefault(e => (string)e.Attribute("name") == name);
            return element == null ? null : new ElementAttribute(element);
        }

        public string GetAsXmlFragment()
        {
            return root.ToString();
        }

        internal string GetString(string name)
        {
            return GetAttribute(name)?.GetValueAsString() ?? string.Empty;
        }

        internal void SetString(string name, string value)
        {
            GetAttribute(name)?.SetValueAsString(value);
        }

        /// <summary>Component index (0..2) of an "x y z" attribute.</summary>
        internal double GetComponent(string name, int index)
        {
            string[] parts = GetString(name).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            double value;
            return parts.Length > index && double.TryParse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        internal void SetComponent(string name, int index, double value)
        {
            string[] parts = GetString(name).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3)
            {
                parts = new[] { "0", "0", "0" };
            }
            parts[index] = value.ToString(CultureInfo.InvariantCulture);
            SetString(name, string.Join(" ", parts));
        }
    }

    public class AttributeManager
    {
        private static readonly string[,] DefaultAttributes =
        {
            { "name", string.Empty, "string" },
            { "file_path", string.Empty, "string" },
            { "keywords", string.Empty, "string" },
            { "is_grouped", "0", "int" },
            { "position", "0 0 0", "vector" },
            { "rotation", "0 0 0", "vector" },
            { "scale", "1 1 1", "vector" },
            { "scale_orient", "0 0 0", "vector" },
            { "render_mode", "0", "int" },
        };

        public IAttributeSet GetAttributeSetFromFragment(string xmlFragment)
        {
            return new AttributeSet(xmlFragment);
        }

        public string GetDefaultAttributeSetAsXmlFragment(int intent)
        {
            return GetDefaultAttributeSetAsXmlFragment((AttributeSetIntent)intent);
        }

        /// <summary>The default set of an object; a grouped object starts from the same set.</summary>
        public string GetDefaultAttributeSetAsXmlFragment(AttributeSetIntent intent)
        {
            XNamespace ns = AttributeSet.NameSpace;
            XElement attributes = new XElement(ns + "Attributes");
            for (int i = 0; i < DefaultAttributes.GetLength(0); i++)
            {
                attributes.Add(new XElement(ns + "Attribute", new XAttribute("name", DefaultAttributes[i, 0]),
                    new XElement(ns + "value", DefaultAttributes[i, 1]), new XElement(ns + "type", DefaultAttributes[i, 2])));
            }
            return new XElement(ns + "DsObject", new XAttribute(XNamespace.Xmlns + "dsattr", ns),
                new XAttribute("id", string.Empty), new XAttribute("name", string.Empty), new XAttribute("intent", intent.ToString()), attributes).ToString();
        }
    }

    /// <summary>The property grid's view of an attribute set.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PgAttributeSet
    {
        private readonly AttributeSet parent;
        private readonly string prefix;

        protected PgAttributeSet(AttributeSet parent, string prefix)
        {
            this.parent = parent;
            this.prefix = prefix;
        }

        [Browsable(false)]
        public IAttributeSet Parent
        {
            get { return parent; }
        }

        [Category("Position"), DisplayName("X")]
        public double XPosition { get { return Get("position", 0); } set { Set("position", 0, value); } }

        [Category("Position"), DisplayName("Y")]
        public double YPosition { get { return Get("position", 1); } set { Set("position", 1, value); } }

        [Category("Position"), DisplayName("Z")]
        public double ZPosition { get { return Get("position", 2); } set { Set("position", 2, value); } }

        [Category("Rotation"), DisplayName("X")]
        public double XRotation { get { return Get("rotation", 0); } set { Set("rotation", 0, value); } }

        [Category("Rotation"), DisplayName("Y")]
        public double YRotation { get { return Get("rotation", 1); } set { Set("rotation", 1, value); } }

        [Category("Rotation"), DisplayName("Z")]
        public double ZRotation { get { return Get("rotation", 2); } set { Set("rotation", 2, value); } }

        [Category("Scale"), DisplayName("X")]
        public double XScale { get { return Get("scale", 0); } set { Set("scale", 0, value); } }

        [Category("Scale"), DisplayName("Y")]
        public double YScale { get { return Get("scale", 1); } set { Set("scale", 1, value); } }

        [Category("Scale"), DisplayName("Z")]
        public double ZScale { get { return Get("scale", 2); } set { Set("scale", 2, value); } }

        protected string GetText(string name)
        {
            return parent.GetString(prefix + name);
        }

        protected void SetText(string name, string value)
        {
            parent.SetString(prefix + name, value);
        }

        private double Get(string name, int index)
        {
            return parent.GetComponent(prefix + name, index);
        }

        private void Set(string name, int index, double value)
        {
            parent.SetComponent(prefix + name, index, value);
        }
    }

    public class PgLibraryManagerObjectAttributeSet : PgAttributeSet
    {
        public PgLibraryManagerObjectAttributeSet(AttributeSet attributeSet)
            : base(attributeSet, string.Empty)
        {
        }

        [Category("General")]
        public string Name { get { return GetText("name"); } set { SetText("name", value); } }

        [Category("General")]
        public string Keywords { get { return GetText("keywords"); } set { SetText("keywords", value); } }

        [Category("General"), DisplayName("Render Mode")]
        public RenderMode RenderMode
        {
            get
            {
                RenderMode mode;
                return Enum.TryParse(GetText("render_mode"), out mode) ? mode : RenderMode.Gouraud;
            }
            set
            {
                SetText("render_mode", ((int)value).ToString(CultureInfo.InvariantCulture));
            }
        }
    }

    public class PgLibraryGroupedObjectAttributeSet : PgAttributeSet
    {
        public PgLibraryGroupedObjectAttributeSet(AttributeSet attributeSet)
            : base(attributeSet, string.Empty)
        {
            Children = new PgGroupChildren(attributeSet);
        }

        [Category("General")]
        public string Name { get { return GetText("name"); } set { SetText("name", value); } }

        [Category("General")]
        public string Keywords { get { return GetText("keywords"); } set { SetText("keywords", value); } }

        [Category("Children")]
        public PgGroupChildren Children { get; private set; }
    }

    /// <summary>A referenced child of a group: the group's "&lt;sid&gt;_*" attributes.</summary>
    public class PgChildElementAttributeSet : PgAttributeSet
    {
        private readonly int index;

        public PgChildElementAttributeSet(AttributeSet group, string sid, int index)
            : base(group, sid + "_")
        {
            this.index = index;
        }

        [Category("General"), ReadOnly(true)]
        public string Name { get { return GetText("name"); } set { SetText("name", value); } }

        public override string ToString()
        {
            return "[" + index + "] " + Name;
        }
    }

    /// <summary>The children of a group in child_ids order.</summary>
    [TypeConverter(typeof(PgGroupChildrenConverter))]
    public class PgGroupChildren
    {
        private readonly List<PgChildElementAttributeSet> children = new List<PgChildElementAttributeSet>();

        public PgGroupChildren(AttributeSet group)
        {
            string[] sids = group.GetString("child_ids").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < sids.Length; i++)
            {
                children.Add(new PgChildElementAttributeSet(group, sids[i], i));
            }
        }

        public int Count
        {
            get { return children.Count; }
        }

        public object Item(int index)
        {
            return children[index];
        }

        public override string ToString()
        {
            return children.Count + " objects";
        }

        private class PgGroupChildrenConverter : ExpandableObjectConverter
        {
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                PgGroupChildren list = (PgGroupChildren)value;
                return new PropertyDescriptorCollection(list.children.Select((c, i) => (PropertyDescriptor)new ChildDescriptor(i, c)).ToArray());
            }
        }

        private class ChildDescriptor : PropertyDescriptor
        {
            private readonly PgChildElementAttributeSet child;

            public ChildDescriptor(int index, PgChildElementAttributeSet child)
                : base("[" + index + "]", null)
            {
                this.child = child;
            }

            public override Type ComponentType { get { return typeof(PgGroupChildren); } }

            public override bool IsReadOnly { get { return true; } }

            public override Type PropertyType { get { return typeof(PgChildElementAttributeSet); } }

            public override bool CanResetValue(object component) { return false; }

            public override object GetValue(object component) { return child; }

            public override void ResetValue(object component) { }

            public override void SetValue(object component, object value) { }

            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
