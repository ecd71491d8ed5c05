/*
 * Certificate line item persisted through NHibernate mapping attributes to CERTIFICATE_ITEM and
 * serialised to XML with its text fields as attributes; the identifiers, row number and parent
 * certificate are left out of XML. The IDataErrorInfo indexer checks each text field against the
 * length of its column, with Title also required, and Error returns the result of the most recent
 * check. Clone yields a copy with no identity or parent, and IsEmpty and IsTitleString classify
 * rows by which fields are filled.
 */
using System;

using JalvaTor.Framework.model;

using NHibernate.Mapping.Attributes;

using JalvaTor.Framework.util.attribute;
using JalvaTor.Framework.util.enumeration;
using JalvaTor.Framework.exception;
using System.ComponentModel;
using System.Xml.Serialization;

namespace JalvaTor.EAV.models
{
    /// <summary>
    /// Объект позиции сертификата.
    /// </summary>
    [XmlRoot("CERTIFICATE_ITEM")]
    [Class(Table = "CERTIFICATE_ITEM", NameType = typeof(CertificateItem), Lazy = false)]
    public class CertificateItem : AbstractModel, IDataErrorInfo
    {
        /// <summary>
        /// Has no mapping attribute and is XML-ignored, so it is neither stored nor serialised.
        /// </summary>
        [XmlIgnore]
        public int rowNumber;

        /// <summary>Идентификатор</summary>
        private int id;

        /// <summary>
        /// NHibernate's increment generator assigns the next value after the highest existing ID.
        /// </summary>
        [Generator(1, Class = "increment")]
        [Id(0, Name = "Id", TypeType = typeof(int), Column = "ID")]
        [XmlIgnore]
        public virtual int Id
        {
            set { id = value; }
            get { return id; }
        }

        private int idx;

        [XmlIgnore]
        [Property(0, Column = "IDX")]
        public virtual int Idx
        {
            get { return idx; }
            set { idx = value; }
        }

        private String itemOrder;

        [XmlAttribute("itemOrder")]
        [Property(0, Column = "ITEMORDER", Length = 50)]
        public virtual String ItemOrder
        {
            get { return itemOrder; }
            set { itemOrder = value; }
        }

        private String packageCount;

        [XmlAttribute("packageCount")]
        [Property(0, Column = "PACKAGECOUNT", Length = 500)]
        public virtual String PackageCount
        {
            get { return packageCount; }
            set { packageCount = value; }
        }

        private String title;

        [XmlAttribute("title")]
        [Property(0, Column = "TITLE", Length = 20000)]
        [CriterionElement(value = Condition.NOT_NULL)]
        public virtual String Title
        {
            get { return title; }
            set { title = value; }
        }

        private String quantity;

        [XmlAttribute("quantity")]
        [Property(0, Column = "QUANTITY", Length = 500)]
        public virtual String Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        private String origin;

        [XmlAttribute("origin")]
        [Property(0, Column = "ORIGIN", Length = 500)]
        [CriterionElement(value = Condition.CONST)]
        public virtual String Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        private String documents;

        [XmlAttribute("documents")]
        [Property(0, Column = "DOCUMENTS", Length = 2000)]
        public virtual String Documents
        {
            get { return documents; }
            set { documents = value; }
        }

        private Certificate certificate;

        /// <summary>
        /// Loaded with a join alongside the item; kept out of XML so the item's XML does not
        /// include its parent.
        /// </summary>
        [XmlIgnore]
        [ManyToOne(0, ClassType = typeof(Certificate), Column = "Certificate", Fetch = FetchMode.Join)]
        public Certificate Certificate
        {
            get { return certificate; }
            set { certificate = value; }
        }

        public override String getDescription()
        {
            // With id 42 this returns "(42)".
            return "(" + id + ")";
        }

        public CertificateItem Clone()
        {
            // The copy has Id 0 and no Certificate, so it carries no identity of the source and
            // belongs to no certificate until the caller sets one.
            CertificateItem newCertItem = (CertificateItem)(base.Clone());
            newCertItem.Id = 0;
            newCertItem.Certificate = null;
            return newCertItem;
        }

        [XmlIgnore]
        public string this[string columnName]
        {
            get
            {
                // Reset on every lookup, so Error only reflects the last property checked: an
                // invalid Title followed by a valid Origin leaves Error empty.
                _lastError = "";
                switch (columnName)
                {
                    // Limits equal the mapped column lengths: 50 here, 500 for PackageCount,
                    // Quantity and Origin, 2000 for Documents and 20000 for Title; null or empty
                    // values pass.
                    case "ItemOrder":
                        if (!String.IsNullOrEmpty(ItemOrder) && (ItemOrder.Length > 50))
                        {
                            _lastError = "Item No. не должен привышать 50 знаков.";
                        }
                        break;
                    case "PackageCount":
                        if (!String.IsNullOrEmpty(PackageCount) && (PackageCount.Length > 500))
                        {
                            _lastError = "Number and kind of packages не должно привышать 500 знаков.";
                        }
                        break;
                    case "Title":
                        // Title is the only required field: null, empty or longer than 20000
                        // characters fails, e.g. 20001 characters; whitespace alone passes.
                        if (String.IsNullOrEmpty(Title) || (!String.IsNullOrEmpty(Title) && (Title.Length > 20000)))
                        {
                            _lastError = "Description of goods обязательное поле, не должно привышать 20000 знаков.";
                        }
                        break;
                    case "Quantity":
                        if (!String.IsNullOrEmpty(Quantity) && (Quantity.Length > 500))
                        {
                            _lastError = "Quantity of goods не должно привышать 500 знаков.";
                        }
                        break;
                    case "Documents":
                        if (!String.IsNullOrEmpty(Documents) && (Documents.Length > 2000))
                        {
                            _lastError = "Number and date of invoice не должно привышать 2000 знаков.";
                        }
                        break;
                    case "Origin":
                        if (!String.IsNullOrEmpty(Origin) && (Origin.Length > 500))
                        {
                            _lastError = "Origin criterion не должно привышать 500 знаков.";
                        }
                        break;
                    default:
                        // Names not listed here, such as Idx, are never reported as invalid.
                        _lastError = "";
                        break;
                }
                return _lastError;
            }
        }

        /// <summary>
        /// Holds the message from the latest indexer call; starts empty so Error is empty before
        /// any check.
        /// </summary>
        private string _lastError = "";

        [XmlIgnore]
        public string Error
        {
            get
            {
                return _lastError;
            }
        }

        public Boolean IsEmpty()
        {
            // Whitespace counts as content here, so a field holding only spaces makes the item
            // non-empty.
            return String.IsNullOrEmpty(ItemOrder)
                && String.IsNullOrEmpty(PackageCount)
                && String.IsNullOrEmpty(Title)
                && String.IsNullOrEmpty(Quantity)
                && String.IsNullOrEmpty(Documents)
                && String.IsNullOrEmpty(Origin);
        }

        public Boolean IsTitleString()
        {
            // True for a row carrying only a description: Title "Goods" with every other field
            // null or empty gives true, adding Quantity "5" gives false, and a Title of spaces
            // gives false.
            return !String.IsNullOrEmpty(Title) && !String.IsNullOrEmpty(Title.Trim())
                && String.IsNullOrEmpty(ItemOrder)
                && String.IsNullOrEmpty(PackageCount)
                && String.IsNullOrEmpty(Documents)
                && String.IsNullOrEmpty(Quantity)
                && String.IsNullOrEmpty(Origin);
        }
    }
}
