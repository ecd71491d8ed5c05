/*
 * Maps a country row of COD_A_COUNTRY through NHibernate mapping attributes, loaded eagerly rather
 * than as a proxy, and names CodAManager as the manager for this model.
 */
using System;
using JalvaTor.Framework.model;
using NHibernate.Mapping.Attributes;
using JalvaTor.Framework.util.enumeration;
using JalvaTor.Framework.util.attribute;

namespace JalvaTor.EAV.models
{
    /// <summary>
    /// A country of the reference: its two-letter code and its title on the certificate.
    /// </summary>
    [Class(Table = "COD_A_COUNTRY", NameType = typeof(Acod), Lazy = false)]
    [ManagerClassAttribute(manager = typeof(JalvaTor.EAV.manager.CodAManager))]
    public class Acod : AbstractModel
    {
        /// <summary>
        /// The increment generator has NHibernate compute each new id as the highest existing id
        /// plus one.
        /// </summary>
        [Id(0, Name = "Id", TypeType = typeof(Int32), Column = "ID")]
        [Generator(1, Class = "increment")]
        public virtual int Id { get; set; }

        /// <summary>
        /// The column holds at most two characters, enough for the two-letter code.
        /// </summary>
        [Property(0, Column = "CODE", Length = 2)]
        public virtual string Code { get; set; }

        [Property(0, Column = "TITLE", Length = 100)]
        [CriterionElement(value = Condition.LIKE)]
        public virtual string Title { get; set; }

        public override string getDescription()
        {
            // Gives the code with the id, e.g. "BY(5)" for code BY and id 5.
            return this.Code + "(" + this.Id + ")";
        }
    }
}
