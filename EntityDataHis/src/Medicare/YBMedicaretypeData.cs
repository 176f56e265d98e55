/*
 * Entity for the YB_MEDICARETYPE table, keyed on LID and mapped through TableMap and ColumnMap
 * attributes. Its setters follow the same change-tracking rule as the other EntityBase types: a
 * value that differs is stored and flips an UnChanged entity to Modified, unless the entity is
 * still initializing.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.Medicare{
	/// <summary>
	/// YBMedicaretypeData 实体类。
	/// </summary>
	[Serializable]
	[TableMap("YB_MEDICARETYPE",new String[]{"LID"})]
	public class YBMedicaretypeData:EntityBase
	{
		// Text fields start as empty strings except memo, which starts null.
		protected string codeno = String.Empty;
		protected string lid = String.Empty;
		protected string memo = null;
		protected string speelno = String.Empty;
		protected string typename = String.Empty;
		public YBMedicaretypeData():base(){}

		public override bool Validate()
		{
			// Validation is left entirely to the base class.
			bool isValidate=base.Validate();
		
			return isValidate;
		}
		// Displays the entity by Typename, which is an empty string, not null, on a freshly
		// constructed instance.
		public override string ToString()
		{
			return this.Typename;
		}
		/// <summary>
		/// codeno
		/// </summary>
		[ColumnMap("CODENO","YB_MEDICARETYPE",DbType.String,false,"",10)]
		public string Codeno
		{
			get{ return codeno;}
			set{
				if(codeno!=value){
					codeno = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		/// <summary>
		/// lid
		/// </summary>
		[ColumnMap("LID","YB_MEDICARETYPE",DbType.String,false,"",10)]
		public string Lid
		{
			get{ return lid;}
			set{
				// Assigning the value already held leaves EditState untouched.
				if(lid!=value){
					lid = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		/// <summary>
		/// memo
		/// </summary>
		[ColumnMap("MEMO","YB_MEDICARETYPE",DbType.String,true,"",50)]
		public string Memo
		{
			get{ return memo;}
			set{
				if(memo!=value){
					memo = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		/// <summary>
		/// speelno
		/// </summary>
		[ColumnMap("SPEELNO","YB_MEDICARETYPE",DbType.String,false,"",20)]
		public string Speelno
		{
			get{ return speelno;}
			set{
				if(speelno!=value){
					speelno = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		/// <summary>
		/// typename
		/// </summary>
		[ColumnMap("TYPENAME","YB_MEDICARETYPE",DbType.String,false,"",20)]
		public string Typename
		{
			get{ return typename;}
			set{
				if(typename!=value){
					typename = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
	}
}
