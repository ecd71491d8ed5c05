using System;
using JalvaTor.Framework.model;
using NHibernate.Mapping.Attributes;

namespace JalvaTor.EAV.models
{
    /// <summary>
    /// The search row of a certificate, under the certificate's own Id: its numbers and the
    /// titles of its goods in one text.
    /// </summary>
    [Class(Table = "CERTIFICATE_SEARCH", NameType = typeof(CertificateSearch), Lazy = false)]
    public class CertificateSearch : AbstractModel
    {
        [Id(0, Name = "Id", TypeType = typeof(Int32), Column = "ID")]
        [Generator(1, Class = "assigned")]
        public virtual int Id { get; set; }

        [Property(0, Column = "REFERENCENO", Length = 14)]
        public virtual string ReferenceNo { get; set; }

        [Property(0, Column = "BLANKNO")]
        public virtual int BlankNo { get; set; }

        [Property(0, Column = "GOODS", Length = 100000)]
        public virtual string Goods { get; set; }

        public override string getDescription()
        {
            return this.ReferenceNo + "(" + this.Id + ")";
        }
    }
}
