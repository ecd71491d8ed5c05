/*
 * Holds one certificate record with its ordered goods lines, mapped to the CERTIFICATE table
 * through NHibernate attributes and read from or written to XML as a "row" element. Most
 * properties pair a private field with a mapped column, and CriterionElement attributes mark which
 * ones search filters can match and how. The export region adds XML-only views: date strings, the
 * arm index, an array form of the goods list, and thirteen font sizes packed into the single
 * renderingSetup string. The Created and Modified setters both feed createdModified, and the
 * indexer validates one field at a time for data binding and leaves its message in Error. Clone
 * and the Add, Remove and Insert item methods keep each line's back reference and its Idx
 * numbering in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using NHibernate;
using NHibernate.Mapping.Attributes;
using NHibernate.Type;
using JalvaTor.EAV.util.npoi;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;
using JalvaTor.Framework.util.attribute;
using JalvaTor.Framework.util.enumeration;

namespace JalvaTor.EAV.models
{

    /// <summary>
    /// Written to XML as a "row" element with most scalar fields as attributes. The class is mapped
    /// with Lazy = false, so NHibernate loads real instances rather than proxies.
    /// </summary>
    [XmlRoot("row")]
    [Class(Table = "CERTIFICATE", NameType = typeof(Certificate), Lazy = false)]
    public class Certificate : AbstractModel, IDataErrorInfo
    {

        /// <summary>
        /// Has no column and no XML form, so it lives only on the in-memory object and starts as
        /// null.
        /// </summary>
        [XmlIgnore]
        public ExcelImportResult ExcelImportResult = null;

        /// <summary>
        /// Stored in column CERTIFICATETYPE as the enum member's name through CertificateTypeType
        /// below, not as a number. The parameterless constructor sets it to EAV.
        /// </summary>
        private CertificateType certificateType;

        /// <summary>
        /// Carries two search entries: one named CertificateTypeIgnore with no condition, and one
        /// plain equality filter on the value.
        /// </summary>
        [XmlAttribute("certificateType")]
        [CriterionElement(value = Condition.NONE, expressionName = "CertificateTypeIgnore")]
        [Property(0, Column = "CERTIFICATETYPE", TypeType = typeof(CertificateTypeType))]
        [CriterionElement(value = Condition.EQUAL)]
        public CertificateType CertificateType
        {
            get { return certificateType; }
            set { certificateType = value; }
        }

        /// <summary>
        /// An NHibernate EnumStringType that writes CertificateType by member name into a string
        /// column of length 100. Reordering the enum members leaves stored rows valid, but renaming
        /// a member does not.
        /// </summary>
        private class CertificateTypeType : EnumStringType
        {

            public CertificateTypeType() : base(typeof(CertificateType), 100)
            {
            }

        }

        /// <summary>
        /// A new draft starts as an EAV in status NotSigned, with an empty goods list and all
        /// thirteen print font sizes set to 10, so the FSize getters find every key from the start.
        /// </summary>
        public Certificate()
        {
            certificateType = CertificateType.EAV;
            this.status = (int) CertificateStatus.NotSigned;
            this.items = new List<CertificateItem>();
            // The key names must match the ones the FSize properties look up, because their
            // getters read these keys from this string.
            this.renderingSetup = "fSize1=10, fSize2=10, fSize3=10, fSize4=10, fSize5=10, fSize6=10, fSize7=10, fSize8=10, fSize9=10, fSize10=10, fSize11=10, fSize12=10, fSize13=10";
        }

        /// <summary>
        /// Runs the parameterless constructor first, so status, items and renderingSetup get the
        /// same defaults and only the type differs.
        /// </summary>
        public Certificate(CertificateType certificateType) : this()
        {
            this.certificateType = certificateType;
        }


        private int id;

        /// <summary>
        /// Uses the increment generator, so NHibernate assigns the next ID itself on save. Clone
        /// resets this to 0 so that the copy is saved as a new row.
        /// </summary>
        [XmlIgnore]
        [Id(0, TypeType = typeof(int), Column = "ID", Name = "Id")]
        [Generator(1, Class = "increment")]
        public virtual int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private Arm arm;

        /// <summary>
        /// A required many-to-one link held in column ARM. ArmNumber reads arm.Idx, so this must be
        /// set before the object is serialized to XML.
        /// </summary>
        [ManyToOne(0, ClassType = typeof(Arm), Column = "ARM", NotNull = true)]
        [XmlIgnore]
        public virtual Arm Arm
        {
            get { return this.arm; }
            set { this.arm = value; }
        }

        /// <summary>
        /// Kept as a raw integer column; CertificateStatus maps it to the enum and CertificateColor
        /// maps that to a display colour.
        /// </summary>
        private int status;

        [XmlAttribute("status")]
        [Property(0, Column = "STATUS")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        private DateTime created;

        /// <summary>
        /// Filters can bound this date from both sides through the CreatedFrom and CreatedTo
        /// criteria.
        /// </summary>
        [XmlIgnore]
        [Property(0, Column = "CREATED")]
        [CriterionElement(value = Condition.FROM, expressionName = "CreatedFrom")]
        [CriterionElement(value = Condition.TO, expressionName = "CreatedTo")]
        public virtual DateTime Created
        {
            get { return this.created; }
            // createdModified follows Created only while Modified has no real value, meaning null
            // or DateTime.MinValue. If Modified already holds a real date, setting Created
            // afterwards leaves createdModified on that modified date.
            set
            {
                this.created = value;
                if (!this.modified.HasValue || this.modified.Value == DateTime.MinValue)
                {
                    this.createdModified = this.created;
                }
            }
        }

        private int blankNo;

        [XmlAttribute("blankNo")]
        [Property(0, Column = "BLANKNO")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual int BlankNo
        {
            get { return this.blankNo; }
            set { this.blankNo = value; }
        }

        /// <summary>
        /// Pads with zeros to seven digits for display, so 42 becomes "0000042". A number with more
        /// than seven digits is printed in full.
        /// </summary>
        public string GetBlankNo()
        {
            return this.blankNo.ToString("0000000");
        }

        /// <summary>
        /// Holds up to 14 characters, read by position: two characters at 0–1, one at index 2,
        /// three at 3–5, and the rest from index 6, which the validator checks. The search entries
        /// with no condition expose these parts to filters by name.
        /// </summary>
        private string referenceNo;

        [XmlAttribute("referenceNo")]
        [Property(0, Column = "REFERENCENO", Length = 14)]
        [CriterionElement(value = Condition.LIKE_PATTERN, expressionName = "ReferenceNo")]
        [CriterionElement(value = Condition.NONE, expressionName = "RefRR")]
        [CriterionElement(value = Condition.NONE, expressionName = "RefCC")]
        [CriterionElement(value = Condition.NONE, expressionName = "RefYear")]
        [CriterionElement(value = Condition.NONE, expressionName = "RefNoBelmevelNr")]
        [CriterionElement(value = Condition.NONE, expressionName = "RefNoNr")]
        public virtual string ReferenceNo
        {
            get { return this.referenceNo; }
            set { this.referenceNo = value; }
        }

        /// <summary>
        /// For "AB1234000567" the four getters return "AB", "1", "234" and "000567". A null or
        /// empty reference gives "". A non-empty reference must have at least two characters here.
        /// </summary>
        public string GetRefNoCountryFor()
        {
            return ((string.IsNullOrEmpty(referenceNo))) ? ("") : (referenceNo.Substring(0, 2));
        }

        /// <summary>
        /// A non-empty reference needs at least three characters. SetRefNoYNr writes to this same
        /// position.
        /// </summary>
        public string GetRefNoYNr()
        {
            return ((string.IsNullOrEmpty(referenceNo))) ? ("") : (referenceNo.Substring(2, 1));
        }

        public string GetRefNoBelmevelNr()
        {
            // A non-empty reference needs at least six characters for this three-character slice.
            return ((string.IsNullOrEmpty(referenceNo))) ? ("") : (referenceNo.Substring(3, 3));
        }

        /// <summary>
        /// Unlike the other parts, short references are guarded here. Under six characters gives
        /// "", and exactly six also gives "" because Substring(6) is then empty.
        /// </summary>
        public string GetRefNoNr()
        {
            return ((string.IsNullOrEmpty(referenceNo)) || referenceNo.Length < 6) ? ("") : (referenceNo.Substring(6));
        }

        /// <summary>
        /// Matched by substring search. The validator limits it to 100 characters, the same as the
        /// column length.
        /// </summary>
        private string expert;

        [XmlAttribute("expert")]
        [Property(0, Column = "EXPERT", Length = 100)]
        [CriterionElement(value = Condition.SUBSTRING)]
        public virtual string Expert
        {
            get { return this.expert; }
            set { this.expert = value; }
        }

        private DateTime? modified;

        [XmlIgnore]
        [Property(0, Column = "MODIFIED")]
        public virtual DateTime? Modified
        {
            get { return modified; }
            // Only a real date, not null and not DateTime.MinValue, moves createdModified.
            // Clearing Modified to null, as Clone does, keeps whatever createdModified held
            // before.
            set
            {
                modified = value;
                if (modified.HasValue && modified.Value != DateTime.MinValue)
                {
                    this.createdModified = modified.Value;
                }
            }
        }

        private string modifierExpert;

        [XmlAttribute("modifierExpert")]
        [Property(0, Column = "MODIFIEREXPERT", Length = 100)]
        [CriterionElement(value = Condition.SUBSTRING)]
        public virtual string ModifierExpert
        {
            get { return this.modifierExpert; }
            set { this.modifierExpert = value; }
        }

        private String modificationComment;

        [XmlAttribute("modificationComment")]
        [Property(0, Column = "MODIFICATIONCOMMENT", Length = 1000)]
        public virtual string ModificationComment
        {
            get { return this.modificationComment; }
            set { this.modificationComment = value; }
        }

        /// <summary>
        /// The four link fields that follow share ReferenceNo's column length of 14, and Clone
        /// clears all of them.
        /// </summary>
        private String hasDuplicate;

        [XmlAttribute("hasDuplicate")]
        [Property(0, Column = "HASDUPLICATE", Length = 14)]
        public virtual string HasDuplicate
        {
            get { return this.hasDuplicate; }
            set { this.hasDuplicate = value; }
        }

        private String duplicateFor;

        [XmlAttribute("duplicateFor")]
        [Property(0, Column = "DUPLICATEFOR", Length = 14)]
        public virtual string DuplicateFor
        {
            get { return this.duplicateFor; }
            set { this.duplicateFor = value; }
        }

        private String replacedBy;

        [XmlAttribute("replacedBy")]
        [Property(0, Column = "REPLACEDBY", Length = 14)]
        public virtual string ReplacedBy
        {
            get { return this.replacedBy; }
            set { this.replacedBy = value; }
        }

        private String replacementFor;

        [XmlAttribute("replacementFor")]
        [Property(0, Column = "REPLACEMENTFOR", Length = 14)]
        public virtual string ReplacementFor
        {
            get { return this.replacementFor; }
            set { this.replacementFor = value; }
        }

        /// <summary>
        /// Not written to XML directly; IssuedCert carries it as text.
        /// </summary>
        private DateTime issued;

        [XmlIgnore]
        [Property(0, Column = "ISSUED")]
        public virtual DateTime Issued
        {
            get { return this.issued; }
            set { this.issued = value; }
        }

        private DateTime declaration;

        [XmlIgnore]
        [Property(0, Column = "DECLARATION")]
        public virtual DateTime Declaration
        {
            get { return this.declaration; }
            set { this.declaration = value; }
        }

        private String issueExpert;

        [XmlAttribute("issueExpert")]
        [Property(0, Column = "ISSUEEXPERT", Length = 100)]
        public virtual string IssueExpert
        {
            get { return this.issueExpert; }
            set { this.issueExpert = value; }
        }

        private String comment;

        [XmlAttribute("comment")]
        [Property(0, Column = "COMMENT", Length = 1000)]
        public virtual string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        /// <summary>
        /// Matched by substring search. The validator requires it to be non-blank and at most 1500
        /// characters, which equals the column length.
        /// </summary>
        private string sender;

        [XmlAttribute("sender")]
        [Property(0, Column = "SENDER", Length = 1500)]
        [CriterionElement(value = Condition.SUBSTRING)]
        public virtual string Sender
        {
            get { return this.sender; }
            set { this.sender = value; }
        }

        private string recipient;

        [XmlAttribute("recipient")]
        [Property(0, Column = "RECIPIENT", Length = 1500)]
        [CriterionElement(value = Condition.SUBSTRING)]
        public virtual string Recipient
        {
            get { return this.recipient; }
            set { this.recipient = value; }
        }

        private String transport;

        [XmlAttribute("transport")]
        [Property(0, Column = "TRANSPORT", Length = 1000)]
        public virtual string Transport
        {
            get { return this.transport; }
            set { this.transport = value; }
        }

        private string supportInfo;

        [XmlAttribute("supportInfo")]
        [Property(0, Column = "SUPPORTINFO", Length = 1200)]
        [CriterionElement(value = Condition.SUBSTRING)]
        public virtual string SupportInfo
        {
            get { return this.supportInfo; }
            set { this.supportInfo = value; }
        }

        private string madeIn;

        [XmlAttribute("madeIn")]
        [Property(0, Column = "MADEIN", Length = 100)]
        public virtual string MadeIn
        {
            get { return this.madeIn; }
            set { this.madeIn = value; }
        }

        /// <summary>
        /// Maps to column TPPINFO rather than a column named after the property; BelmevelCity
        /// likewise maps to TPPCITY.
        /// </summary>
        private string belmevelInfo;

        [XmlAttribute("belmevelInfo")]
        [Property(0, Column = "TPPINFO", Length = 500)]
        public virtual string BelmevelInfo
        {
            get { return this.belmevelInfo; }
            set { this.belmevelInfo = value; }
        }

        private string forCountry;

        /// <summary>
        /// Search compares this field for equality while ignoring case.
        /// </summary>
        [XmlAttribute("forCountry")]
        [Property(0, Column = "FORCOUNTRY", Length = 100)]
        [CriterionElement(value = Condition.EQUAL_IGNORE_CASE)]
        public virtual string ForCountry
        {
            get { return this.forCountry; }
            set { this.forCountry = value; }
        }

        private string declaratorFio;

        [XmlAttribute("declaratorFio")]
        [Property(0, Column = "DECLARATORFIO", Length = 100)]
        public virtual string DeclaratorFio
        {
            get { return this.declaratorFio; }
            set { this.declaratorFio = value; }
        }

        /// <summary>
        /// Holds comma-separated key=value pairs for the print font sizes and is persisted whole in
        /// one column. It is kept out of XML, which carries the same sizes as the fSize1 to fSize13
        /// attributes instead.
        /// </summary>
        private string renderingSetup;

        [XmlIgnore]
        [Property(0, Column = "RENDERINGSETUP")]
        public virtual string RenderingSetup
        {
            get { return this.renderingSetup; }
            set { this.renderingSetup = value; }
        }


        private IList<CertificateItem> items;

        /// <summary>
        /// An inverse bag ordered by IDX, so the CERTIFICATE foreign key comes from each line's
        /// Certificate reference rather than from this list. all-delete-orphan cascades saves and
        /// deletes, and deletes lines that have been removed from the list. The lines load eagerly,
        /// and the no-condition entries expose item fields to search.
        /// </summary>
        [Key(1, Column = "CERTIFICATE")]
        [XmlIgnore]
        [Bag(0, Inverse = true, Lazy = CollectionLazy.False, OrderBy = "IDX", Generic = true, Cascade = "all-delete-orphan")]
        [OneToMany(2, ClassType = typeof(CertificateItem))]
        [CriterionElement(value = Condition.NONE, expressionName = "CertificateItem.Criteria", fieldName = "Origin")]
        [CriterionElement(value = Condition.NONE, expressionName = "CertificateItem.Title")]
        [CriterionElement(value = Condition.NONE, expressionName = "CertificateItem.Title.Or")]
        public IList<CertificateItem> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }

        /// <summary>
        /// Gives the reference number followed by the id in brackets, e.g. "AB1234000567(15)". A
        /// null reference gives just "(15)".
        /// </summary>
        public override String getDescription()
        {
            return this.referenceNo + "(" + this.id + ")";
        }

        #region ExportForm

        private int armNumber;

        /// <summary>
        /// The getter returns the Idx of the linked Arm and fails if Arm is null. A value read from
        /// XML goes only into armNumber.
        /// </summary>
        [XmlAttribute("armNumber")]
        public int ArmNumber
        {
            get { return arm.Idx; }
            set { armNumber = value; }
        }

        /// <summary>
        /// The XML view of Items: a uGoodsList element holding one commodity element per line. The
        /// getter returns a new array, so changing it leaves Items alone. The setter builds a new
        /// list from the array and ignores null, which keeps the current list.
        /// </summary>
        [XmlArrayItem("commodity")]
        [XmlArray("uGoodsList")]
        public CertificateItem[] CertItems
        {
            get { return items.ToArray(); }
            set
            {
                if (value != null)
                {
                    items = new List<CertificateItem>(value);
                }
            }
        }

        private MultiString mlRenderingSetup;

        [XmlIgnore]
        public MultiString MlRenderingSetup
        {
            // Rebuilds the MultiString from renderingSetup on every read, splitting on commas, so
            // it always reflects the current string. Any value assigned through the setter is
            // replaced at the next read.
            get
            {
                mlRenderingSetup = new MultiString(renderingSetup, ",");
                return mlRenderingSetup;
            }
            set { mlRenderingSetup = value; }
        }

        private string fSize1;

        /// <summary>
        /// All thirteen FSize properties work the same way, each with its own key. The getters read
        /// from renderingSetup, not from the fSizeN fields.
        /// </summary>
        [XmlAttribute("fSize1")]
        public string FSize1
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize1"); }
            // Parses a fresh MultiString, sets this key, and stores the returned string back into
            // renderingSetup, the value that gets persisted.
            set
            {
                fSize1 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize1", value);
            }
        }

        private string fSize2;

        [XmlAttribute("fSize2")]
        public string FSize2
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize2"); }
            set
            {
                fSize2 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize2", value);
            }
        }

        private string fSize3;

        [XmlAttribute("fSize3")]
        public string FSize3
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize3"); }
            set
            {
                fSize3 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize3", value);
            }
        }

        private string fSize4;

        [XmlAttribute("fSize4")]
        public string FSize4
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize4"); }
            set
            {
                fSize4 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize4", value);
            }
        }

        private string fSize5;

        [XmlAttribute("fSize5")]
        public string FSize5
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize5"); }
            set
            {
                fSize5 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize5", value);
            }
        }

        private string fSize6;

        [XmlAttribute("fSize6")]
        public string FSize6
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize6"); }
            set
            {
                fSize6 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize6", value);
            }
        }

        private string fSize7;

        [XmlAttribute("fSize7")]
        public string FSize7
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize7"); }
            set
            {
                fSize7 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize7", value);
            }
        }

        private string fSize8;

        [XmlAttribute("fSize8")]
        public string FSize8
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize8"); }
            set
            {
                fSize8 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize8", value);
            }
        }

        private string fSize9;

        [XmlAttribute("fSize9")]
        public string FSize9
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize9"); }
            set
            {
                fSize9 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize9", value);
            }
        }

        private string fSize10;

        [XmlAttribute("fSize10")]
        public string FSize10
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize10"); }
            set
            {
                fSize10 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize10", value);
            }
        }

        private string fSize11;

        [XmlAttribute("fSize11")]
        public string FSize11
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize11"); }
            set
            {
                fSize11 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize11", value);
            }
        }

        private string fSize12;

        [XmlAttribute("fSize12")]
        public string FSize12
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize12"); }
            set
            {
                fSize12 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize12", value);
            }
        }

        private string fSize13;

        /// <summary>
        /// This is the last of the thirteen keys that the constructor seeds with 10.
        /// </summary>
        [XmlAttribute("fSize13")]
        public string FSize13
        {
            get { return MlRenderingSetup.GetStringValueByKey("fSize13"); }
            set
            {
                fSize13 = value;
                renderingSetup = MlRenderingSetup.SetStringValueByKey("fSize13", value);
            }
        }

        private string createdCert;

        [XmlAttribute("created")]
        public string CreatedCert
        {
            // Returns "" for an unset Created (DateTime.MinValue), otherwise the date as
            // dd.MM.yyyy. A value set from XML goes only into createdCert and does not change
            // Created.
            get
            {
                return created.Equals(DateTime.MinValue)
                           ? ""
                           : created.ToString("dd.MM.yyyy");
            }
            set { createdCert = value; }
        }

        private string modifiedCert;

        [XmlAttribute("modified")]
        public string ModifiedCert
        {
            // Returns "" for null or DateTime.MinValue, the same rule that decides whether
            // Modified drives createdModified.
            get
            {
                return (modified.HasValue && modified.Value != DateTime.MinValue)
                             ? modified.Value.ToString("dd.MM.yyyy")
                             : "";
            }
            set { modifiedCert = value; }
        }

        private string issuedCert;

        [XmlAttribute("issued")]
        public string IssuedCert
        {
            // Unlike CreatedCert, this has no blank case, so an unset Issued is still formatted
            // from DateTime.MinValue.
            get { return issued.ToString("dd.MM.yyyy"); }
            set { issuedCert = value; }
        }

        private string declarationCert;

        [XmlAttribute("declaration")]
        public string DeclarationCert
        {
            get { return declaration.ToString("dd.MM.yyyy"); }
            set { declarationCert = value; }
        }


        [XmlIgnore]
        public CertificateStatus CertificateStatus
        {
            // Maps the raw integer status onto the CertificateStatus enum; the default status of
            // NotSigned set in the constructor goes through this mapping too.
            get { return ExtentionCertificateStatus.GetStatusByValue(status); }
        }

        /// <summary>
        /// Worked out from the status on every read, so it changes as soon as Status does.
        /// </summary>
        [XmlIgnore]
        public Color CertificateColor
        {
            get { return ExtentionCertificateStatus.GetColor(CertificateStatus); }
        }

        private DateTime createdModified;

        /// <summary>
        /// The Created and Modified setters keep this in step. It holds the last real Modified
        /// date, or Created while Modified is unset, and it has FROM and TO search bounds. The
        /// public setter writes the value directly and bypasses that rule.
        /// </summary>
        [XmlIgnore]
        [Property(0, Column = "CREATEDMODIFIED")]
        [CriterionElement(value = Condition.FROM, expressionName = "CreatedModifiedFrom")]
        [CriterionElement(value = Condition.TO, expressionName = "CreatedModifiedTo")]
        public virtual DateTime CreatedModified
        {
            get { return this.createdModified; }
            set { this.createdModified = value; }
        }

        /// <summary>
        /// An unsigned column with an equality filter, which Clone resets to 0.
        /// </summary>
        private uint sync;

        [XmlIgnore]
        [Property(0, Column = "SYNC")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual uint Sync
        {
            get { return this.sync; }
            set { this.sync = value; }
        }

        private String declaratorCity;

        [XmlAttribute("declaratorCity")]
        [Property(0, Column = "DECLARATORCITY", Length = 100)]
        public virtual string DeclaratorCity
        {
            get { return this.declaratorCity; }
            set { this.declaratorCity = value; }
        }

        private String belmevelCity;

        [XmlAttribute("belmevelCity")]
        [Property(0, Column = "TPPCITY", Length = 100)]
        public virtual string BelmevelCity
        {
            get { return this.belmevelCity; }
            set { this.belmevelCity = value; }
        }

        private String issuedIn;

        [XmlAttribute("issuedIn")]
        [Property(0, Column = "ISSUEDIN", Length = 128)]
        public virtual string IssuedIn
        {
            get { return this.issuedIn; }
            set { this.issuedIn = value; }
        }

        private String fileComment;

        [XmlAttribute("fileComment")]
        [Property(0, Column = "FILECOMMENT", Length = 1000)]
        public virtual string FileComment
        {
            get { return this.fileComment; }
            set { this.fileComment = value; }
        }

        private String fileName;

        [XmlAttribute("fileName")]
        [Property(0, Column = "FILENAME", Length = 300)]
        public virtual string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Backed by a not-null column with database default 0, and Clone resets it to 0.
        /// </summary>
        [XmlAttribute("actPresent")]
        [Property(0, Column = "ACTPRESENT")]
        [Column(1, Name = "ACTPRESENT", NotNull = true, Default = "0")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual uint ActPresent { get; set; }

        [XmlAttribute("actNumber")]
        [Property(0, Column = "ACTNUMBER", Length = 50)]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual string ActNumber { get; set; }

        /// <summary>
        /// The validator checks this only for null. XML carries it as text through ActDateCert.
        /// </summary>
        [XmlIgnore]
        [Property(0, Column = "ACTDATE")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual DateTime? ActDate { get; set; }

        private string actDateCert;

        [XmlAttribute("actDate")]
        public string ActDateCert
        {
            // Returns "" for null or DateTime.MinValue, otherwise the date as dd.MM.yyyy.
            get
            {
                return ((ActDate.HasValue && ActDate != DateTime.MinValue))
                                     ? ActDate.Value.ToString("dd.MM.yyyy")
                                     : "";
            }
            set { actDateCert = value; }
        }

        /// <summary>
        /// The IDataErrorInfo indexer, which binding calls with one property name at a time. It
        /// returns that field's message, or "" when the field passes, and also stores the result in
        /// _lastError. Names without a case, including every FSize field and every date except
        /// ActDate, always pass.
        /// </summary>
        [XmlIgnore]
        public string this[string columnName]
        {
            get
            {
                _lastError = "";
                switch (columnName)
                {
                    case ("ReferenceNo"):

                        // Only the sequence part after position 6 is checked. It must be exactly
                        // six digits after trimming, so "12345" or "12a456" fail. GetRefNoNr
                        // returns "" for an empty reference or one shorter than six characters,
                        // so such a reference also fails here.
                        if ((string.IsNullOrEmpty(GetRefNoNr().Trim()) || GetRefNoNr().Trim().Length != 6 || System.Text.RegularExpressions.Regex.Matches(GetRefNoNr().Trim(), @"^\d{6}$", System.Text.RegularExpressions.RegexOptions.Singleline).Count != 1))
                        {
                            _lastError = @"Поле номер сертификата должно содержать 6 знаков.";
                        }
                        break;
                    case ("Sender"):
                        // Fails if the value is null or whitespace only. The length limit counts
                        // untrimmed characters, so 1501 characters fail even when some are spaces.
                        // Recipient below follows the same rule.
                        if ((Sender == null || string.IsNullOrEmpty(Sender.Trim()) || Sender.Length > 1500))
                        {
                            _lastError = @"Exporter обязательное поле, не должно превышать 1500 знаков.";
                        }
                        break;
                    case ("Recipient"):
                        if ((Recipient == null || string.IsNullOrEmpty(Recipient.Trim()) || Recipient.Length > 1500))
                        {
                            _lastError = @"Importer обязательное поле, не должно превышать 1500 знаков.";
                        }
                        break;
                    case ("DeclaratorFio"):
                        if ((!string.IsNullOrEmpty(DeclaratorFio) && (DeclaratorFio.Length > 100)))
                        {
                            _lastError = @"Ф.И.О. заявителя не должно превышать 100 знаков.";
                        }
                        break;
                    case ("Expert"):
                        if ((!string.IsNullOrEmpty(Expert) && (Expert.Length > 100)))
                        {
                            _lastError = @"Ф.И.О. эксперта не должно превышать 100 знаков.";
                        }
                        break;
                    case ("MadeIn"):
                        // Required, but only null or "" fail. There is no Trim here, unlike
                        // Sender, so a value of only spaces passes.
                        if ((string.IsNullOrEmpty(MadeIn) || (MadeIn.Length > 100)))
                        {
                            _lastError = @"Страна происхождения товара обязательное поле, не должно превышать 100 знаков.";
                        }
                        break;
                    case ("SupportInfo"):
                        if ((!string.IsNullOrEmpty(SupportInfo) && (SupportInfo.Length > 1200)))
                        {
                            _lastError = @"Поле for official use, не должно превышать 1200 знаков.";
                        }
                        break;
                    case ("DeclaratorCity"):
                        // Both city fields must be non-blank and at most 100 characters. They
                        // share the same message text, so the message alone does not say which of
                        // the two failed.
                        if ((string.IsNullOrEmpty(DeclaratorCity) || string.IsNullOrEmpty(DeclaratorCity.Trim()) || (DeclaratorCity.Length > 100)))
                        {
                            _lastError = @"Place обязательное поле, не должно превышать 100 знаков.";
                        }
                        break;
                    case ("BelmevelCity"):
                        if ((string.IsNullOrEmpty(BelmevelCity) || string.IsNullOrEmpty(BelmevelCity.Trim()) || (BelmevelCity.Length > 100)))
                        {
                            _lastError = @"Place обязательное поле, не должно превышать 100 знаков.";
                        }
                        break;
                    case ("ActNumber"):
                        // The 50-character limit matches the ACTNUMBER column length.
                        if ((string.IsNullOrEmpty(ActNumber) || string.IsNullOrEmpty(ActNumber.Trim()) || (ActNumber.Length > 50)))
                        {
                            _lastError = @"Номер акта экспертизы обязательное поле, не должно превышать 50 знаков.";
                        }
                        break;
                    case ("ActDate"):
                        
                        // Only a missing date fails here. DateTime.MinValue passes, although
                        // ActDateCert shows it as blank.
                        if ((ActDate == null))
                        {
                            _lastError = @"Дата акта экспертизы обязательное поле.";
                        }
                        break;
                    default:
                        _lastError = "";
                        break;
                }

                return _lastError;
            }
        }

        private string _lastError = "";

        /// <summary>
        /// Returns the message from the most recent indexer call, not a summary of the whole
        /// object. It is "" before any check and after a check that passes.
        /// </summary>
        [XmlIgnore]
        public string Error
        {
            get { return _lastError; }
        }



        /// <summary>
        /// Returns the enum member's name, the same text CertificateTypeType stores. The property
        /// is read-only, so XmlSerializer leaves it out.
        /// </summary>
        public string CertificateTypeStr
        {
            get { return CertificateType.ToString(); }
        }

        #endregion 

        /// <summary>
        /// Makes a new, unsaved certificate from this one. The copy comes from base.Clone, and then
        /// the identity, audit, file, act, link and sync fields are cleared. Every goods line is
        /// cloned and pointed at the copy.
        /// </summary>
        public Certificate Clone()
        {
            Certificate result = (Certificate)base.Clone();
            // An ID of 0 marks the copy as not yet saved, so the increment generator gives it a
            // new ID on save.
            result.Id = 0;
            // Setting Modified to null through the property leaves createdModified alone, because
            // the setter only acts on a real date.
            result.Modified = null;
            result.ModificationComment = null;
            result.modifierExpert = null;
            result.FileComment = string.Empty;
            result.FileName = string.Empty;
            result.ActDate = null;
            result.ActNumber = null;
            result.ActPresent = 0;
            // A fresh list replaces Items before the loop. The copies go into the clone's own list
            // while the loop below still reads this certificate's lines.
            result.Items = new List<CertificateItem>();
            result.DuplicateFor = null;
            result.HasDuplicate = null;
            result.ReplacedBy = null;
            result.ReplacementFor = null;
            result.Sync = 0;
            foreach (var item in Items)
            {
                var newItem = item.Clone();
                // Pointing the back reference at the copy makes the inverse mapping save the line
                // under the new certificate and not under the source.
                newItem.Certificate = result;
                result.Items.Add(newItem);
            }
            return result;
        }

        /// <summary>
        /// The new line goes last with Idx after every other line's, as Insert numbers them, and
        /// the back reference is set so the inverse mapping saves the foreign key.
        /// </summary>
        public CertificateItem AddCertificateItem()
        {
            CertificateItem item = new CertificateItem { 
                Certificate = this,
                Idx = this.Items.Count + 1
            };
            this.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Removes the line at a zero-based index and renumbers every remaining line from 1. For
        /// example, removing index 1 from lines with Idx 1, 2, 3 leaves Idx 1, 2. An index outside
        /// the list makes RemoveAt throw, and all-delete-orphan deletes the removed line.
        /// </summary>
        public void RemoveCertificateItem(int index)
        {
            Items.RemoveAt(index);
            for(int i=0;i<Items.Count;i++)
            {
                Items[i].Idx = i + 1;
            }
        }

        public CertificateItem InsertCertificateItem(int index)
        {
            CertificateItem item = new CertificateItem { Certificate = this };
            this.Items.Insert(index, item);
            for (int i = index; i < Items.Count; i++)
            {
                Items[i].Idx = i + 1;
            }
            return item;
        }

        /// <summary>
        /// Overwrites only the character at index 2, the part GetRefNoYNr reads, with the first
        /// character of value. For example, "AB1234000567" with "9" becomes "AB9234000567".
        /// ReferenceNo needs at least three characters and value at least one, or the indexing
        /// throws.
        /// </summary>
        public void SetRefNoYNr(string value)
        {
            StringBuilder temp = new StringBuilder(this.ReferenceNo);
            temp[2] = value.ToCharArray()[0];
            this.ReferenceNo = temp.ToString();
        }
    }
}
