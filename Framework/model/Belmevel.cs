/*
 * Maps a chamber of commerce to the BELMEVEL table through NHibernate attributes, and to a
 * "belmevel" element with id, idx and title attributes. SessionManager reads rows of this kind
 * from an XML data file when the table is empty.
 */
using System;
using System.Xml.Serialization;
using NHibernate.Mapping.Attributes;

namespace JalvaTor.Framework.model {

    /// <summary>
    /// A chamber of commerce; its Idx is the three-digit chamber part of a reference number.
    /// </summary>
    [XmlType("belmevel")]
    [Class(Table = "BELMEVEL", NameType = typeof(Belmevel), Lazy = false)]
    public class Belmevel : AbstractModel {

        [XmlAttribute("id")]
        [Id(0, Name = "Id", TypeType = typeof(int), Column = "ID")]
        [Generator(1, Class = "increment")]
        public virtual int Id { get; set; }

        [XmlAttribute("idx")]
        [Property(0, Column = "IDX")]
        public virtual int Idx { get; set; }

        [XmlAttribute("title")]
        [Property(0, Column = "TITLE", Length = 500)]
        public virtual string Title { get; set; }

        public override string getDescription() {
            // Pads Idx to three digits: Idx 7 with Id 12 gives "007(12)".
            return Idx.ToString("000") + "(" + Id + ")";
        }
    }
}
