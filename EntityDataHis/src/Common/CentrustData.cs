/*
 * Maps one C_ENTRUST record to an EntityBase subclass whose TableMap and ColumnMap attributes tie
 * each property to a column, with ENTRUSTID as the key. Every property setter follows the same
 * pattern: ignore an equal value, store a new one, and mark the entity Modified only if it was
 * UnChanged and not initializing. Validate and ToString override the base without adding rules.
 */
using System;
using System.CodeDom;
using System.Data;
using SystemFramework.NewCommon;
namespace EntityData.His.Common
{
		/// <summary>
		/// CentrustData 类描述。
		/// </summary>
		[Serializable,TableMap("C_ENTRUST",new string[]{"ENTRUSTID"})]
		public class CEntrustData:EntityBase
		{
			#region 构造函数

			public CEntrustData()
			{}
	
			#endregion

	    	#region 函数

			// Adds no checks of its own; the result is whatever base.Validate returns.
			public override bool Validate() {
				bool isOK = base.Validate();
                
				return isOK;
			}

       
			public override string ToString()
			{                
				// Returns the same table name that is passed to TableMap.
				return "C_ENTRUST";
			}

			#endregion

	    	#region 属性

			// Fields that start as null are mapped with true as ColumnMap's fourth argument;
			// fields that start non-null use false.
			protected  string customno=null;
			[ColumnMap("CUSTOMNO","C_ENTRUST",DbType.String,true,"自定义码",10)]
			public string Customno
			{
				get{return customno;}
				set
				{      
					// String == compares by value, so assigning "abc" over "abc" returns here and
					// leaves EditState untouched.
					if( customno == value )
						return;

					customno = value;
                
					// Only the UnChanged state moves to Modified. An entity in any other state
					// keeps that state, and no state changes while _isInitalize is set.
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}

			// Key field; a new entity starts with "000000" rather than an empty string.
			protected  string entrustid="000000";
			[ColumnMap("ENTRUSTID","C_ENTRUST",DbType.String,false,"嘱托ID",10)]
			public string Entrustid
			{
				get{return entrustid;}
				set
				{      
					if( entrustid == value )
						return;

					entrustid = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}

			protected  string entrustname=String.Empty;
			[ColumnMap("ENTRUSTNAME","C_ENTRUST",DbType.String,false,"嘱托名称",50)]
			public string Entrustname
			{
				get{return entrustname;}
				set
				{      
					if( entrustname == value )
						return;

					entrustname = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}

			protected  string entrusttype=String.Empty;
			[ColumnMap("ENTRUSTTYPE","C_ENTRUST",DbType.String,false,"嘱托类型",20)]
			public string EntrustType
			{
				get{return entrusttype;}
				set
				{      
					if( entrusttype == value )
						return;

					entrusttype = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}

			protected  string spellno=String.Empty;
			[ColumnMap("SPELLNO","C_ENTRUST",DbType.String,false,"拼音码",10)]
			public string Spellno
			{
				get{return spellno;}
				set
				{      
					if( spellno == value )
						return;

					spellno = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}

			protected  string strokeno=null;
			[ColumnMap("STROKENO","C_ENTRUST",DbType.String,true,"五笔码",10)]
			public string Strokeno
			{
				get{return strokeno;}
				set
				{      
					if( strokeno == value )
						return;

					strokeno = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			#endregion
		}
}
