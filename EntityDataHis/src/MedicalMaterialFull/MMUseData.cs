/*
 * Entity for the MM_USE table, mapped through TableMap and ColumnMap attributes with USEID as the
 * key column. Each property setter stores a new value only when it differs from the current one.
 * It then marks the entity Modified, but only outside initialization and only if the entity was
 * UnChanged, so an entity in any other edit state keeps that state.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull{
	/// <summary>
	/// MMUseData 实体类。
	/// </summary>
	[Serializable]
	[TableMap("MM_USE",new String[]{"USEID"})]
	public class MMUseData:EntityBase
	{
		// Starts as an empty string rather than null; the other text fields start null.
		protected string useid = String.Empty;		//用途(自定义,唯一)
		protected string usename;				//用途名称
		protected string speelno;				//拼音码
		protected string strokeno;				//五笔码
		protected string customno;				//自定义码
		// ISDISABLE defaults to 0, so a new entity counts as not disabled until it is set to 1.
		protected int isdisable = 0;				//停用标志(1:已停用,0:未停用)
		protected DateTime? disabletime = null;		//停用时间


		public MMUseData():base()
		{
		}

		// Adds no checks of its own and returns whatever the base validation decides.
		public override bool Validate()
		{
			bool isValidate=base.Validate();

			return isValidate;
		}
		// Returns the fixed table name, not any field value.
		public override string ToString()
		{
			return "MM_USE";
		}


		[ColumnMap("USEID","MM_USE",DbType.String,false,"",40)]
		public string Useid
		{
			get{ return useid;}
			set{
				if(useid!=value){
					useid = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		[ColumnMap("USENAME","MM_USE",DbType.String,true,"",100)]
		public string Usename
		{
			get{ return usename;}
			set{
				if(usename!=value){
					usename = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		[ColumnMap("SPEELNO","MM_USE",DbType.String,true,"",20)]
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

		[ColumnMap("STROKENO","MM_USE",DbType.String,true,"",20)]
		public string Strokeno
		{
			get{ return strokeno;}
			set{
				if(strokeno!=value){
					strokeno = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}

		[ColumnMap("CUSTOMNO","MM_USE",DbType.String,true,"",20)]
		public string Customno
		{
			get{ return customno;}
			set{
				if(customno!=value){
					customno = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}

        /// <summary>
		/// 停用标志
		/// </summary>
		[ColumnMap("ISDISABLE","MM_USE",DbType.Int32,false,"",4)]
		public int Isdisable
		{
			get{ return isdisable;}
			set{
				if(isdisable!=value){
					isdisable = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}

		/// <summary>
		/// 停用时间
		/// </summary>
		[ColumnMap("DISABLETIME","MM_USE",DbType.DateTime,true,"",10)]
		public DateTime? Disabletime
		{
			get{ return disabletime;}
			set{
				// Lifted nullable comparison: null against a date counts as a change, and null
				// against null does not.
				if(disabletime!=value){
					disabletime = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
	}
}
