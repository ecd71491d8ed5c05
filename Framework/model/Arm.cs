/*
 * Maps a workstation to the ARM table and to an arm XML element used for seed data. Settings is
 * the text that NHibernate and XML read and write, and ArmSettings is the parsed form the program
 * edits; both are backed by one field.
 */
using System;
using System.Xml.Serialization;
using NHibernate.Mapping.Attributes;

namespace JalvaTor.Framework.model {

    /// <summary>
    /// A workstation of a chamber; its settings are kept in one column as a MultiString.
    /// </summary>
    [XmlType("arm")]
    [Class(Table = "ARM", NameType = typeof(Arm), Lazy = false)]
    public class Arm : AbstractModel {

        private ArmSettings armSettings;

        [XmlAttribute("id")]
        [Id(0, Name = "Id", TypeType = typeof(int), Column = "ID")]
        [Generator(1, Class = "increment")]
        public virtual int Id { get; set; }

        [XmlAttribute("idx")]
        [Property(0, Column = "IDX")]
        public virtual int Idx { get; set; }

        /// <summary>
        /// The workstation's display name.
        /// </summary>
        [XmlAttribute("message")]
        [Property(0, Column = "MESSAGE", Length = 500)]
        public virtual string Message { get; set; }

        [XmlElement("belmevel")]
        [ManyToOne(0, ClassType = typeof(Belmevel), Column = "BELMEVEL", NotNull = true)]
        public virtual Belmevel Belmevel { get; set; }

        [XmlElement("settings")]
        [Property(0, Column = "SETTINGS", Length = 20000)]
        public virtual string Settings {
            // An Arm whose settings were never set or read stores null in SETTINGS rather than an
            // empty string.
            get { return armSettings == null ? null : armSettings.ToString(); }
            // Each set reparses the text into a fresh ArmSettings, so a reference taken earlier
            // from ArmSettings no longer reflects this model.
            set { armSettings = new ArmSettings(value); }
        }

        [XmlIgnore]
        public virtual ArmSettings ArmSettings {
            // The object is created on first read, so callers can set values without a null check,
            // and from then on Settings writes that text rather than null.
            get { return armSettings ?? (armSettings = new ArmSettings(null)); }
            set { armSettings = value; }
        }

        public override string getDescription() {
            return Message + "(" + Id + ")";
        }
    }
}
