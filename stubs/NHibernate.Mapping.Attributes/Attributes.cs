// Stand-in for NHibernate.Mapping.Attributes (not served by NuGet): the mapping attributes the
// models use, with only the members they set. HbmSerializer turns them into hbm.xml.
using System;

namespace NHibernate.Mapping.Attributes
{
    public enum FetchMode { Unspecified, Join, Select }

    public enum CollectionLazy { Unspecified, True, False, Extra }

    /// <summary>Position orders the elements written for one property.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public abstract class BaseAttribute : Attribute
    {
        public int Position { get; private set; }

        protected BaseAttribute(int position)
        {
            Position = position;
        }
    }

    /// <summary>
    /// This stub carries only Table, NameType and Lazy, while the library's class attribute has
    /// many more mapping settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ClassAttribute : Attribute
    {
        public string Table { get; set; }
        public Type NameType { get; set; }
        private bool? lazy;
        public bool Lazy { get { return lazy ?? true; } set { lazy = value; } }
        internal bool LazySpecified { get { return lazy.HasValue; } }
    }

    public class IdAttribute : BaseAttribute
    {
        public IdAttribute(int position) : base(position) { }
        public string Name { get; set; }
        public Type TypeType { get; set; }
        public string Column { get; set; }
    }

    public class GeneratorAttribute : BaseAttribute
    {
        public GeneratorAttribute(int position) : base(position) { }
        public string Class { get; set; }
    }

    public class PropertyAttribute : BaseAttribute
    {
        public PropertyAttribute(int position) : base(position) { }
        public PropertyAttribute() : base(0) { }
        public string Column { get; set; }
        public int Length { get; set; }
        public Type TypeType { get; set; }
    }

    public class ColumnAttribute : BaseAttribute
    {
        public ColumnAttribute(int position) : base(position) { }
        public string Name { get; set; }
        public bool NotNull { get; set; }
        public string Default { get; set; }
    }

    public class ManyToOneAttribute : BaseAttribute
    {
        public ManyToOneAttribute(int position) : base(position) { }
        public Type ClassType { get; set; }
        public string Column { get; set; }
        public bool NotNull { get; set; }
        public FetchMode Fetch { get; set; }
    }

    public class BagAttribute : BaseAttribute
    {
        public BagAttribute(int position) : base(position) { }
        public bool Inverse { get; set; }
        public CollectionLazy Lazy { get; set; }
        public string OrderBy { get; set; }
        public bool Generic { get; set; }
        public string Cascade { get; set; }
    }

    public class KeyAttribute : BaseAttribute
    {
        public KeyAttribute(int position) : base(position) { }
        public string Column { get; set; }
    }

    public class OneToManyAttribute : BaseAttribute
    {
        public OneToManyAttribute(int position) : base(position) { }
        public Type ClassType { get; set; }
    }
}
