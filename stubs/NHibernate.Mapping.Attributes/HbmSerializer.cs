// Stand-in for NHibernate.Mapping.Attributes' HbmSerializer: writes the hbm.xml mapping of the
// [Class]-attributed types of an assembly, for the elements that Attributes.cs declares.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace NHibernate.Mapping.Attributes
{
    public class HbmSerializer
    {
        private static readonly HbmSerializer defaultSerializer = new HbmSerializer();

        public static HbmSerializer Default
        {
            get { return defaultSerializer; }
        }

        /// <summary>
        /// In this stub, only this overload exists and nothing checks the written XML against the
        /// mapping schema. The real HbmSerializer also has overloads that write to a given stream
        /// or file, and a Validate setting that checks the output against that schema.
        /// </summary>
        public MemoryStream Serialize(Assembly assembly)
        {
            var stream = new MemoryStream();
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("hibernate-mapping", "urn:nhibernate-mapping-2.2");
                foreach (Type type in assembly.GetTypes().OrderBy(t => t.FullName))
                {
                    var cls = (ClassAttribute)type.GetCustomAttributes(typeof(ClassAttribute), false).FirstOrDefault();
                    if (cls != null)
                    {
                        WriteClass(w, type, cls);
                    }
                }
                w.WriteEndElement();
            }
            stream.Position = 0;
            return stream;
        }

        private static void WriteClass(XmlWriter w, Type type, ClassAttribute cls)
        {
            w.WriteStartElement("class");
            w.WriteAttributeString("name", TypeName(cls.NameType ?? type));
            if (cls.Table != null) w.WriteAttributeString("table", cls.Table);
            if (cls.LazySpecified) w.WriteAttributeString("lazy", Bool(cls.Lazy));
            // NHibernate wants the id before every other element of the class.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Select(p => new { Property = p, Attributes = p.GetCustomAttributes(typeof(BaseAttribute), true).Cast<BaseAttribute>().OrderBy(a => a.Position).ToList() })
                .Where(p => p.Attributes.Count > 0)
                .OrderBy(p => p.Attributes[0] is IdAttribute ? 0 : 1)
                .ToList();
            foreach (var p in properties)
            {
                WriteProperty(w, p.Property, p.Attributes);
            }
            w.WriteEndElement();
        }

        private static void WriteProperty(XmlWriter w, PropertyInfo property, System.Collections.Generic.IList<BaseAttribute> attributes)
        {
            bool hasColumns = attributes.OfType<ColumnAttribute>().Any();
            int open = 0;
            // Only the attribute kinds declared in Attributes.cs produce elements here. The real
            // serializer also writes sets, lists, maps, components, subclasses and many other
            // mapping elements.
            foreach (BaseAttribute attribute in attributes)
            {
                if (attribute is IdAttribute)
                {
                    var id = (IdAttribute)attribute;
                    w.WriteStartElement("id");
                    w.WriteAttributeString("name", id.Name ?? property.Name);
                    if (id.TypeType != null) w.WriteAttributeString("type", TypeName(id.TypeType));
                    if (id.Column != null) w.WriteAttributeString("column", id.Column);
                    open++;
                }
                else if (attribute is GeneratorAttribute)
                {
                    w.WriteStartElement("generator");
                    w.WriteAttributeString("class", ((GeneratorAttribute)attribute).Class);
                    w.WriteEndElement();
                }
                else if (attribute is PropertyAttribute)
                {
                    var prop = (PropertyAttribute)attribute;
                    w.WriteStartElement("property");
                    w.WriteAttributeString("name", property.Name);
                    // A <column> child and a column attribute may not be used together.
                    if (prop.Column != null && !hasColumns) w.WriteAttributeString("column", prop.Column);
                    if (prop.Length > 0 && !hasColumns) w.WriteAttributeString("length", prop.Length.ToString());
                    if (prop.TypeType != null) w.WriteAttributeString("type", TypeName(prop.TypeType));
                    open++;
                }
                else if (attribute is ColumnAttribute)
                {
                    var column = (ColumnAttribute)attribute;
                    w.WriteStartElement("column");
                    w.WriteAttributeString("name", column.Name);
                    if (column.NotNull) w.WriteAttributeString("not-null", "true");
                    if (column.Default != null) w.WriteAttributeString("default", column.Default);
                    w.WriteEndElement();
                }
                else if (attribute is ManyToOneAttribute)
                {
                    var m2o = (ManyToOneAttribute)attribute;
                    w.WriteStartElement("many-to-one");
                    w.WriteAttributeString("name", property.Name);
                    w.WriteAttributeString("class", TypeName(m2o.ClassType ?? property.PropertyType));
                    if (m2o.Column != null) w.WriteAttributeString("column", m2o.Column);
                    if (m2o.NotNull) w.WriteAttributeString("not-null", "true");
                    if (m2o.Fetch != FetchMode.Unspecified) w.WriteAttributeString("fetch", m2o.Fetch.ToString().ToLowerInvariant());
                    w.WriteEndElement();
                }
                else if (attribute is BagAttribute)
                {
                    var bag = (BagAttribute)attribute;
                    w.WriteStartElement("bag");
                    w.WriteAttributeString("name", property.Name);
                    if (bag.Inverse) w.WriteAttributeString("inverse", "true");
                    if (bag.Lazy != CollectionLazy.Unspecified) w.WriteAttributeString("lazy", bag.Lazy.ToString().ToLowerInvariant());
                    if (bag.OrderBy != null) w.WriteAttributeString("order-by", bag.OrderBy);
                    if (bag.Cascade != null) w.WriteAttributeString("cascade", bag.Cascade);
                    open++;
                }
                else if (attribute is KeyAttribute)
                {
                    w.WriteStartElement("key");
                    w.WriteAttributeString("column", ((KeyAttribute)attribute).Column);
                    w.WriteEndElement();
                }
                else if (attribute is OneToManyAttribute)
                {
                    w.WriteStartElement("one-to-many");
                    w.WriteAttributeString("class", TypeName(((OneToManyAttribute)attribute).ClassType));
                    w.WriteEndElement();
                }
            }
            for (; open > 0; open--)
            {
                w.WriteEndElement();
            }
        }

        private static string TypeName(Type type)
        {
            return type.Assembly == typeof(object).Assembly ? type.FullName : type.FullName + ", " + type.Assembly.GetName().Name;
        }

        private static string Bool(bool value)
        {
            return value ? "true" : "false";
        }
    }
}
