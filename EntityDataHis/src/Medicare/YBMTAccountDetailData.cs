/*
 * Holds one row of the YBMTACCOUNTDETAIL table, keyed by MTACCOUNTDETAILNO, as a serializable
 * entity built on EntityBase. Each mapped column has a nullable backing field and a property whose
 * ColumnMap attribute names the column, table, DbType, a flag and a length. A setter writes its
 * field only when the new value differs, and only then may it move the inherited EditState from
 * UnChanged to Modified. Code that fills the object while _isInitalize is true therefore leaves it
 * UnChanged. PatientName is carried alongside the columns with no map and no state tracking.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
namespace EntityData.His.Medicare
{
	/// <summary>
	/// YBMTAccountDetailData:实体类(医保账户明细事实实体类)
	/// </summary>
	[Serializable]
	[TableMap("YBMTACCOUNTDETAIL", new string[] { "MTACCOUNTDETAILNO" })]	
	public class YBMTAccountDetailData:EntityBase
	{		
		#region Model
		// Every backing field except the key starts as null. An entity that has not been loaded
		// reads null, not zero or an empty string, for those columns.
		protected decimal? returnselfmoney=null;
		protected decimal? selfmoney=null;
		// Only the key starts as string.Empty rather than null. On a fresh object, assigning null
		// to Mtaccountdetailno counts as a change (null != "") and can mark it Modified, while
		// assigning "" does not.
		protected string mtaccountdetailno=string.Empty;
		protected string clinicrecipeid=null;
		protected int? recipelistnum=null;
		protected string itemid=null;
		protected decimal? totalamount=null;
		protected decimal? totalmoney=null;
		protected string diagnoseid=null;
		protected string registerid=null;
		protected string mtapplyno=null;
		protected int? recordmake=null;
		protected DateTime? operatrtime=null;
		protected DateTime? recipetime=null;
		protected decimal? returnyka056=null;
		protected decimal? returnyka096=null;
		protected decimal? returnyka057=null;
		protected decimal? returnyka299=null;
		protected decimal? returnyka111=null;
		protected string recipetype=null;
		protected int? cancelmake=null;
		protected int? diagnoseno=null;
		protected string lastoperator=null;
		protected string item1=null;
		protected string item2=null;
		protected string itemname=null;
		protected decimal? unitprice=null;
		protected string specs=null;
		protected string unit=null;
		protected string item3=null;
		protected string item4=null;
		protected string item5=null;
		protected string summary=null;
		// Sets no fields of its own, so every field keeps its initializer and EditState starts as
		// whatever EntityBase sets.
		public YBMTAccountDetailData()
		{}
		#region Model

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns>是否成功</returns>
        public override bool Validate()
        {
            // Adds no checks of its own and returns exactly what EntityBase.Validate returns.
            // Limits such as the ColumnMap lengths are not tested in this override.
            bool bol = base.Validate();

            return bol;
        }

		// Returns the mapped table name rather than any field values, so every instance prints the
		// same text.
		public override string ToString()
		{
			return "YBMTACCOUNTDETAIL";
		}

		// Has no ColumnMap attribute, and its setter never touches EditState, so editing it leaves
		// the entity in whatever state it had.
		string patientName;
		/// <summary>
		/// 患者姓名
		/// </summary>
        public string PatientName
        {
            get { return patientName; }
            set { patientName = value; }
        }

		// Attribute arguments in order are: column name, table name, DbType, a flag that is true
		// on every column except the key, an empty string, and a length. The length is 18 on every
		// decimal, 4 on every int and 10 on every date.
		[ColumnMap("RETURNSELFMONEY","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Returnselfmoney
		{
			set
			{
				// Lifted decimal? comparison: null against null is equal and skips the body, while
				// null against 0 differs. 2.5m and 2.50m compare equal, so setting 2.50m over 2.5m
				// keeps the old scale and leaves EditState untouched.
				if(returnselfmoney!=value)
				{
					this.returnselfmoney=value;
                    // Only the move from UnChanged to Modified happens here, and any other state
                    // is left as is. While _isInitalize is true, the value still changes but the
                    // state never does. Every setter below follows this same rule.
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			// Returns the field as stored, with no default, so callers must handle null.
			get{return returnselfmoney;}
		}
		
        // Stored apart from Returnselfmoney; setting either one never changes the other.
        [ColumnMap("SELFMONEY","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Selfmoney
		{
			set
			{
				if(selfmoney!=value)
				{
					this.selfmoney=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return selfmoney;}
		}
		
        // The table key. Its ColumnMap flag is false where every other column has true, and its
        // length of 36 matches Mtapplyno.
        [ColumnMap("MTACCOUNTDETAILNO","YBMTACCOUNTDETAIL", DbType.String, false, "", 36)]
		public string Mtaccountdetailno
		{
			set
			{
				// string != compares by content, so assigning an equal string held in a different
				// instance is not a change.
				if(mtaccountdetailno!=value)
				{
					this.mtaccountdetailno=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return mtaccountdetailno;}
		}
		
        [ColumnMap("CLINICRECIPEID","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Clinicrecipeid
		{
			set
			{
				if(clinicrecipeid!=value)
				{
					this.clinicrecipeid=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return clinicrecipeid;}
		}
		
        // int? comparison works like the decimal case: only a move to or from null, or to a
        // different number, enters the body.
        [ColumnMap("RECIPELISTNUM","YBMTACCOUNTDETAIL", DbType.Int32, true, "", 4)]
		public int? Recipelistnum
		{
			set
			{
				if(recipelistnum!=value)
				{
					this.recipelistnum=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return recipelistnum;}
		}
		
        [ColumnMap("ITEMID","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Itemid
		{
			set
			{
				if(itemid!=value)
				{
					this.itemid=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return itemid;}
		}
		
        [ColumnMap("TOTALAMOUNT","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Totalamount
		{
			set
			{
				if(totalamount!=value)
				{
					this.totalamount=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return totalamount;}
		}
		
        // Nothing in this class derives Totalmoney from Totalamount or Unitprice; each value is
        // stored only as it is set.
        [ColumnMap("TOTALMONEY","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Totalmoney
		{
			set
			{
				if(totalmoney!=value)
				{
					this.totalmoney=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return totalmoney;}
		}
		
        [ColumnMap("DIAGNOSEID","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Diagnoseid
		{
			set
			{
				if(diagnoseid!=value)
				{
					this.diagnoseid=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return diagnoseid;}
		}
		
        [ColumnMap("REGISTERID","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Registerid
		{
			set
			{
			    if(registerid!=value)
				{
					this.registerid=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return registerid;}
		}
		
        // Length 36, the same as the key column Mtaccountdetailno.
        [ColumnMap("MTAPPLYNO","YBMTACCOUNTDETAIL", DbType.String, true, "", 36)]
		public string Mtapplyno
		{
			set
			{
				if(mtapplyno!=value)
				{
					this.mtapplyno=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return mtapplyno;}
		}
		
        [ColumnMap("RECORDMAKE","YBMTACCOUNTDETAIL", DbType.Int32, true, "", 4)]
		public int? Recordmake
		{
			set
			{
				if(recordmake!=value)
				{
					this.recordmake=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return recordmake;}
		}
		
        // DateTime? equality compares the whole value including time of day. The same date with a
        // different time therefore marks the entity Modified.
        [ColumnMap("OPERATRTIME","YBMTACCOUNTDETAIL", DbType.DateTime, true, "", 10)]
		public DateTime? Operatrtime
		{
			set
			{
				if(operatrtime!=value)
				{
					this.operatrtime=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return operatrtime;}
		}
		
        [ColumnMap("RECIPETIME","YBMTACCOUNTDETAIL", DbType.DateTime, true, "", 10)]
		public DateTime? Recipetime
		{
			set
			{
				if(recipetime!=value)
				{
					this.recipetime=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return recipetime;}
		}
		
        [ColumnMap("RETURNYKA056","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Returnyka056
		{
			set
			{
				if(returnyka056!=value)
				{
					this.returnyka056=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return returnyka056;}
		}
		
        [ColumnMap("RETURNYKA096","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Returnyka096
		{
			set
			{
				if(returnyka096!=value)
				{
					this.returnyka096=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return returnyka096;}
		}
		
        [ColumnMap("RETURNYKA057","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Returnyka057
		{
			set
			{
				if(returnyka057!=value)
				{
					this.returnyka057=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return returnyka057;}
		}
		
        [ColumnMap("RETURNYKA299","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Returnyka299
		{
			set
			{
				if(returnyka299!=value)
				{
					this.returnyka299=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return returnyka299;}
		}
		
        [ColumnMap("RETURNYKA111","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Returnyka111
		{
			set
			{
				if(returnyka111!=value)
				{
					this.returnyka111=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return returnyka111;}
		}
		
        [ColumnMap("RECIPETYPE","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Recipetype
		{
			set
			{
				if(recipetype!=value)
				{
					this.recipetype=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return recipetype;}
		}
		
        // Accepts any int or null; no range of values is checked here.
        [ColumnMap("CANCELMAKE","YBMTACCOUNTDETAIL", DbType.Int32, true, "", 4)]
		public int? Cancelmake
		{
			set
			{
				if(cancelmake!=value)
				{
					this.cancelmake=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return cancelmake;}
		}
		
        [ColumnMap("DIAGNOSENO","YBMTACCOUNTDETAIL", DbType.Int32, true, "", 4)]
		public int? Diagnoseno
		{
			set
			{
				if(diagnoseno!=value)
				{
					this.diagnoseno=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return diagnoseno;}
		}
		
        // Length 12, shorter than the 20 used by most string columns in this class.
        [ColumnMap("LASTOPERATOR","YBMTACCOUNTDETAIL", DbType.String, true, "", 12)]
		public string Lastoperator
		{
			set
			{
				if(lastoperator!=value)
				{
					this.lastoperator=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return lastoperator;}
		}
		
        [ColumnMap("ITEM1","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Item1
		{
			set
			{
				if(item1!=value)
				{
					this.item1=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return item1;}
		}
		
        [ColumnMap("ITEM2","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Item2
		{
			set
			{
				if(item2!=value)
				{
					this.item2=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return item2;}
		}
		
        // Length 80 is the largest of any column in this class.
        [ColumnMap("ITEMNAME","YBMTACCOUNTDETAIL", DbType.String, true, "", 80)]
		public string Itemname
		{
			set
			{
				if(itemname!=value)
				{
					this.itemname=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return itemname;}
		}
		
        [ColumnMap("UNITPRICE","YBMTACCOUNTDETAIL", DbType.Decimal, true, "", 18)]
		public decimal? Unitprice
		{
			set
			{
				if(unitprice!=value)
				{
					this.unitprice=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return unitprice;}
		}
		
        [ColumnMap("SPECS","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Specs
		{
			set
			{
				if(specs!=value)
				{
					this.specs=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return specs;}
		}
		
        [ColumnMap("UNIT","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Unit
		{
			set
			{
				if(unit!=value)
				{
					this.unit=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return unit;}
		}
		
        [ColumnMap("ITEM3","YBMTACCOUNTDETAIL", DbType.String, true, "", 40)]
		public string Item3
		{
			set
			{
				if(item3!=value)
				{
					this.item3=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return item3;}
		}
		
        [ColumnMap("ITEM4","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Item4
		{
			set
			{
				if(item4!=value)
				{
					this.item4=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return item4;}
		}
		
        [ColumnMap("ITEM5","YBMTACCOUNTDETAIL", DbType.String, true, "", 40)]
		public string Item5
		{
			set
			{
				if(item5!=value)
				{
					this.item5=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			get{return item5;}
		}
		
        // The mapped column name is written "Summary" in mixed case, while every other property
        // here uses an upper-case name.
        [ColumnMap("Summary","YBMTACCOUNTDETAIL", DbType.String, true, "", 20)]
		public string Summary
		{
			set
			{
				if(summary!=value)
				{
					this.summary=value;
                    if (!_isInitalize && base.EditState == EntityState.UnChanged)
                    {
						base.EditState = EntityState.Modified;
					}
				}
			}
			// Getter returns the field as stored, with no default, like every other getter in this
			// class.
			get{return summary;}
		}
        #endregion

		#endregion
	}
}
