/*
 * Maps a T_OPERLEVEANDAUTIMICROBIAL record to an EntityBase subclass keyed on LEECHDOMDETAILNO,
 * with ColumnMap tying one property to each column. All eleven properties share one setter
 * pattern: an equal value returns at once, a new value is stored, and EditState moves from
 * UnChanged to Modified unless _isInitalize is set. The backing fields are declared together at
 * the top, and four of them carry upper-case names equal to their column names. Validate and
 * ToString override the base without adding rules.
 */
using System;
using System.CodeDom;
using System.Data;
using SystemFramework.NewCommon;
namespace EntityData.His.Common
{
		/// <summary>
		/// OperleveandautimicrobialData 类描述。
		/// </summary>
		[Serializable,TableMap("T_OPERLEVEANDAUTIMICROBIAL",new string[]{"LEECHDOMDETAILNO"})]
		public class OperleveandautimicrobialData:EntityBase
		{
			
			// Only leechdomdetailno starts non-null (String.Empty); its ColumnMap passes false as
			// the fourth argument, while every other property passes true.
			protected  string editpeople=null;
			// Nullable, so an empty EDITTIME is held as null.
			protected  DateTime? edittime= null;
			protected  string firstclass=null;
			protected  string fourclass=null;
			protected  string leechdomdetailno=String.Empty;
			protected  string secodeclass=null;
			protected  string threeclass=null;
			// These four fields are read and written only by the Tradname, Specs, DosageType and
			// Spellno properties below.
			protected  string TRADENAME = null;
			protected  string SPECS = null;
			protected  string DOSAGETYPE = null;
			protected  string SPELLNO = null;
			#region 构造函数

			public OperleveandautimicrobialData()
			{}
	
			#endregion

	    	#region 函数

			// Returns base.Validate unchanged; no column here gets an extra check.
			public override bool Validate() {
				bool isOK = base.Validate();
                
				return isOK;
			}

       
			public override string ToString()
			{                
				// Returns the same table name as TableMap.
				return "T_OPERLEVEANDAUTIMICROBIAL";
			}

			#endregion

	    	#region 属性

			[ColumnMap("EDITPEOPLE","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",20)]
			public string Editpeople
			{
				get{return editpeople;}
				set
				{      
					if( editpeople == value )
						return;

					editpeople = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("EDITTIME","T_OPERLEVEANDAUTIMICROBIAL",DbType.DateTime,true,"",10)]
			public DateTime? Edittime
			{
				get{return edittime;}
				set
				{      
					// Lifted == on DateTime? treats null against null as equal, so the setter
					// returns. Null against a value is unequal, so clearing a set time marks the
					// entity Modified.
					if( edittime == value )
						return;

					edittime = value;
                
					// For example, an UnChanged entity with _isInitalize false becomes Modified,
					// while one already Modified or in another state keeps that state.
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("FIRSTCLASS","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",10)]
			public string Firstclass
			{
				get{return firstclass;}
				set
				{      
					if( firstclass == value )
						return;

					firstclass = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("FOURCLASS","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",10)]
			public string Fourclass
			{
				get{return fourclass;}
				set
				{      
					if( fourclass == value )
						return;

					fourclass = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			// Key column named in TableMap; changing it follows the same Modified rule as every
			// other property.
			[ColumnMap("LEECHDOMDETAILNO","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,false,"",20)]
			public string Leechdomdetailno
			{
				get{return leechdomdetailno;}
				set
				{      
					if( leechdomdetailno == value )
						return;

					leechdomdetailno = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("SECODECLASS","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",10)]
			public string Secodeclass
			{
				get{return secodeclass;}
				set
				{      
					if( secodeclass == value )
						return;

					secodeclass = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("THREECLASS","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",10)]
			public string Threeclass
			{
				get{return threeclass;}
				set
				{      
					if( threeclass == value )
						return;

					threeclass = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("SPECS","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",20)]
			public string Specs
			{
				get{return SPECS;}
				set
				{      
					if( SPECS == value )
						return;

					SPECS = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("DOSAGETYPE","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",20)]
			public string DosageType
			{
				get{return DOSAGETYPE;}
				set
				{      
					if( DOSAGETYPE == value )
						return;

					DOSAGETYPE = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			// The Tradname property reads and writes the TRADENAME field, which maps to the
			// TRADENAME column.
			[ColumnMap("TRADENAME","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",20)]
			public string Tradname
			{
				get{return TRADENAME;}
				set
				{
					// String == compares by value, so assigning an equal string held in a separate
					// instance returns here without touching EditState.
					if( TRADENAME == value )
						return;

					TRADENAME = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			[ColumnMap("SPELLNO","T_OPERLEVEANDAUTIMICROBIAL",DbType.String,true,"",20)]
			public string Spellno
			{
				get{return SPELLNO;}
				set
				{
					if( SPELLNO == value )
						return;

					SPELLNO = value;
                
					if( !_isInitalize && EditState == EntityState.UnChanged )
						EditState = EntityState.Modified;
				}
			}
			#endregion
		}
}
