/*
 * Maps a counterparty row of the CONTRAGENT table through NHibernate mapping attributes, loaded
 * eagerly, with ContragentManager as the manager for this model. The numeric Type tells exporters
 * from importers.
 */
using System;
using JalvaTor.Framework.model;
using NHibernate.Mapping.Attributes;
using JalvaTor.Framework.util.enumeration;
using JalvaTor.Framework.util.attribute;

namespace JalvaTor.EAV.models
{
    /// <summary>
    /// An exporter (type 0) or an importer (type 1) of the reference.
    /// </summary>
    [Class(Table = "CONTRAGENT", NameType = typeof(Contragent), Lazy = false)]
    [ManagerClassAttribute(manager = typeof(JalvaTor.EAV.manager.ContragentManager))]
    public class Contragent : AbstractModel
    {
        /// <summary>
        /// New ids come from NHibernate's increment generator, which takes the highest existing id
        /// plus one.
        /// </summary>
        [Id(0, Name = "Id", TypeType = typeof(Int32), Column = "ID")]
        [Generator(1, Class = "increment")]
        public virtual int Id { get; set; }

        [Property(0, Column = "TITLE", Length = 1500)]
        [CriterionElement(value = Condition.LIKE)]
        public virtual string Title { get; set; }

        /// <summary>
        /// The criterion marks Type for an equality match, unlike Title's LIKE.
        /// </summary>
        [Property(0, Column = "TYPE")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual uint Type { get; set; }

        public override string getDescription()
        {
            // Gives the title with the id, e.g. "Acme(7)".
            return this.Title + "(" + this.Id + ")";
        }
    }
}
