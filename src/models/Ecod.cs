/*
 * Maps rows of table COD_E_PACKAGETYPE to a code and title through NHibernate attributes, with a
 * short text form built from code and id.
 */
using System;
using JalvaTor.Framework.model;
using NHibernate.Mapping.Attributes;
using JalvaTor.Framework.util.enumeration;
using JalvaTor.Framework.util.attribute;

namespace JalvaTor.EAV.models
{
	[Class(Table = "COD_E_PACKAGETYPE", NameType = typeof(Ecod), Lazy = false)] 	
    [ManagerClassAttribute(manager = typeof(JalvaTor.EAV.manager.CodEManager))] 
	
	public class Ecod : AbstractModel
	{ 
		private int id;
		private int code;
		private string title;
	
		public Ecod()
		{
		}

        public Ecod(string title) : this()
        {
            // A new entity starts with code 0, and Id stays unset until NHibernate assigns it on
            // save.
            this.code = 0;
            this.title = title;
        }

		/// <summary>
		/// The increment generator sets each new Id to the table's largest ID plus one.
		/// </summary>
		[Id(0, Name = "Id", TypeType = typeof(Int32), Column = "ID")]
		[Generator(1, Class="increment")]
		public virtual int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		
		[Property(0, Column = "CODE")]
		public virtual int Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		
		[Property(0, Column = "TITLE", Length = 500)]
        [CriterionElement(value = Condition.LIKE)]
		public virtual string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// The title is left out, so code 7 with id 3 gives "7(3)".
		/// </summary>
		public override string getDescription()
		{
			return this.code + "(" + this.id + ")";
		}
	} // end of Ecod
}
