/*
 * Defines a DataSet that carries one card freeze/unfreeze table, with the public string constants
 * serving as its column names. Each public constructor builds the table, gives it a primary key
 * and adds it to Tables. The parameterless constructor builds T_CARD_FREEZE_THAW keyed on
 * TRANSACTION_ID. The string constructor builds T_CARD_FREEZE_THAW_ATHU, with the same columns in
 * the same order, keyed on ACCOUNT_ID. The private serialization constructor runs no build step
 * and leaves the schema and rows to the DataSet base, so the two build methods run only on fresh
 * construction.
 */
namespace EntityData.His.CardClubManager
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	

	///<summary>
	///CardFreezeThawData 表示CardFreezeThawData数据类
	///</summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class CardFreezeThawData : DataSet
	{
		//T_CARD_FREEZE_THAW表
		public const string T_CARD_FREEZE_THAW_TRANSACTION_ID = "TRANSACTION_ID";
		/// <summary>
		/// Every constant is the exact column name passed to Columns.Add and used for cell access
		/// such as row[CardFreezeThawData.T_CARD_FREEZE_THAW_CARDID], so changing a value renames
		/// the column for every caller.
		/// </summary>
		public const string T_CARD_FREEZE_THAW_DIAGNOSEID = "DIAGNOSEID";
		public const string T_CARD_FREEZE_THAW_CARDID = "CARDID";
		public const string T_CARD_FREEZE_THAW_LOCKCAUSE = "LOCKCAUSE";
		public const string T_CARD_FREEZE_THAW_LOCKDATE = "LOCKDATE";
		public const string T_CARD_FREEZE_THAW_LOCKOPERATOR = "LOCKOPERATOR";
		public const string T_CARD_FREEZE_THAW_UNLOCKCAUSE = "UNLOCKCAUSE";
		public const string T_CARD_FREEZE_THAW_UNLOCKDATE = "UNLOCKDATE";
		public const string T_CARD_FREEZE_THAW_UNLOCKOPERATOR = "UNLOCKOPERATOR";
		public const string T_CARD_FREEZE_THAW_BALANCE = "BALANCE";
		public const string T_CARD_FREEZE_THAW_PROVIDECARDDATE = "PROVIDECARDDATE";
		public const string T_CARD_FREEZE_THAW_CARDVALIDDATE = "CARDVALIDDATE";
		public const string T_CARD_FREEZE_THAW_OPERATOR = "OPERATOR";
		public const string T_CARD_FREEZE_THAW_TYPEID = "TYPEID";
		public const string T_CARD_FREEZE_THAW_CIRCUIT_STATE = "CIRCUIT_STATE";
		public const string T_CARD_FREEZE_THAW_MODEID = "MODEID";
		public const string T_CARD_FREEZE_THAW_MODENAME = "MODE_NAME";
		public const string T_CARD_FREEZE_THAW_AUDITING_STATE = "AUDITING_STATE";
		//security
		public const string T_CARD_FREEZE_THAW_ACCOUNT_ID = "ACCOUNT_ID";
		/// <summary>
		/// These names are declared in a different order from the one the builders add them in.
		/// Ordinals follow the Add calls, not this list.
		/// </summary>
		public const string T_CARD_FREEZE_THAW_PASSWORD = "PASSWORD";
		public const string T_CARD_FREEZE_THAW_LASTPASSWORDCHANGEDDATE = "LASTPASSWORDCHANGEDDATE";	
		public const string T_CARD_FREEZE_THAW_LASTLOGINDATE = "LASTLOGINDATE";	
		//flow
		public const string T_CARD_FREEZE_THAW_INITMONEY = "INITMONEY";
		public const string T_CARD_FREEZE_THAW_ADDMONEY = "ADDMONEY";
		public const string T_CARD_FREEZE_THAW_SAVINGMODE = "SAVINGMODE";
		//type
		public const string T_CARD_FREEZE_THAW_TYPE_NO = "TYPE_NO";
		public const string T_CARD_FREEZE_THAW_TYPE_NAME = "TYPE_NAME";
		public const string T_CARD_FREEZE_THAW_INTERNAL_AUDITING = "INTERNAL_AUDITING";
		public const string T_CARD_FREEZE_THAW_INTERNAL_AUDITING_NAME = "INTERNAL_AUDITING_NAME";
		public const string T_CARD_FREEZE_THAW_USEFUL_LIFE = "USEFUL_LIFE";
		public const string T_CARD_FREEZE_THAW_USEFUL_LIFE_UNIT = "USEFUL_LIFE_UNIT";
		public const string T_CARD_FREEZE_THAW_INITIAL_COST = "INITIAL_COST";
		public const string T_CARD_FREEZE_THAW_IS_SET_PWD = "IS_SET_PWD";
		public const string T_CARD_FREEZE_THAW_OPERATETIME = "OPERATETIME";
		public const string T_CARD_FREEZE_THAW_PATIENTNAME = "PATIENTNAME";
		public const string T_CARD_FREEZE_THAW_SEX = "SEX";
		public const string T_CARD_FREEZE_THAW_AGE = "AGE";
		public const string T_CARD_FREEZE_THAW_EMPLOYMENT = "EMPLOYMENT";
		public const string T_CARD_FREEZE_THAW_NATION = "NATION";		
		public const string T_CARD_FREEZE_THAW_MARRIAGESTATUS = "MARRIAGESTATUS";
		public const string T_CARD_FREEZE_THAW_BIRTHDAY = "BIRTHDAY";		
		public const string T_CARD_FREEZE_THAW_IDENTITYCARD = "IDENTITYCARD";	
		public const string T_CARD_FREEZE_THAW_IDENTITYNAME = "IDENTITYNAME";	
		public const string T_CARD_FREEZE_THAW_TELEPHONE = "TELEPHONE";	
		public const string T_CARD_FREEZE_THAW_UNITTELEPHONE = "UNITTELEPHONE";	
		public const string T_CARD_FREEZE_THAW_WORKUNIT = "WORKUNIT";	
		public const string T_CARD_FREEZE_THAW_HOMEPLACE = "HOMEPLACE";
		public const string T_CARD_FREEZE_THAW_ADDRESS = "ADDRESS";	
		public const string T_CARD_FREEZE_THAW_POSTALCODE = "POSTALCODE";	
		public const string T_CARD_FREEZE_THAW_REGISTEREDADDRESS = "REGISTEREDADDRESS";	

		/// <summary>
		/// Holds the DataTable the last build call created. After construction it refers to the
		/// same object as Tables[0].
		/// </summary>
		private DataTable table = null;
		/// <summary>
		/// Scratch reference used only while the primary-key column list is assembled.
		/// </summary>
		private DataColumn col = null;
		/// <summary>
		/// Collects the key columns before they are turned into the DataColumn[] that PrimaryKey
		/// requires.
		/// </summary>
		private System.Collections.ArrayList list;

		///<summary>
		///CardFreezeThawData用到的runtime相关方法
		///</summary>
		private CardFreezeThawData (SerializationInfo info, StreamingContext context) : 
			base(info,context)
		{
		}
		
		///<summary>
		///CardFreezeThawData构造函数
		///</summary>
		public CardFreezeThawData () 
		{
			// After this call Tables.Count is 1 and Tables[0].TableName is "T_CARD_FREEZE_THAW".
			BuildDataTables();
		}
		///<summary>
		///CardFreezeThawData构造函数
		///</summary>
		public CardFreezeThawData (string usemode) 
		{
			// Only the presence of the argument selects this build. Its value, null included, is
			// never read.
			BuildDataTables(usemode);
		}



		/// <summary>
		/// 初始化DataSet结构（根据CardFreezeThawData的字段生成DataTable）
		/// </summary>
		private void BuildDataTables () 
		{			
			// 
			// T_CARD_FREEZE_THAW
			// 
			table = new DataTable("T_CARD_FREEZE_THAW");
			// The order of the Add calls fixes the column ordinals that ItemArray and row[int]
			// use. For example, TRANSACTION_ID is 0, LASTPASSWORDCHANGEDDATE is 9, LASTLOGINDATE
			// is 10, PASSWORD is 11 and BALANCE is 12.
			table.Columns.Add(T_CARD_FREEZE_THAW_TRANSACTION_ID, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_DIAGNOSEID, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_CARDID, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_LOCKCAUSE, typeof(System.String));
			// In DateTime columns an assigned value must convert to DateTime or be DBNull.Value,
			// and a value that cannot convert throws when it is set.
			table.Columns.Add(T_CARD_FREEZE_THAW_LOCKDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_LOCKOPERATOR, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNLOCKCAUSE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNLOCKDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNLOCKOPERATOR, typeof(System.String));
			//security
			table.Columns.Add(T_CARD_FREEZE_THAW_LASTPASSWORDCHANGEDDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_LASTLOGINDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_PASSWORD, typeof(System.String));
			// Decimal keeps amounts such as balances exact. For example, 0.1 plus 0.2 is stored as
			// 0.3, with no binary rounding.
			table.Columns.Add(T_CARD_FREEZE_THAW_BALANCE, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_PROVIDECARDDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_CARDVALIDDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_OPERATOR, typeof(System.String));
			// TYPEID, CIRCUIT_STATE, MODEID and AUDITING_STATE hold integer codes. Putting text
			// that does not parse as Int32 into them throws.
			table.Columns.Add(T_CARD_FREEZE_THAW_TYPEID, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_CIRCUIT_STATE, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_MODEID, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_AUDITING_STATE, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_ACCOUNT_ID, typeof(System.String));
			//type
			table.Columns.Add(T_CARD_FREEZE_THAW_TYPE_NO, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_TYPE_NAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_INTERNAL_AUDITING, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_INTERNAL_AUDITING_NAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_USEFUL_LIFE, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_USEFUL_LIFE_UNIT, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_INITIAL_COST, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_IS_SET_PWD, typeof(System.Int32));
			//flow
			table.Columns.Add(T_CARD_FREEZE_THAW_INITMONEY, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_ADDMONEY, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_SAVINGMODE, typeof(System.Decimal));	
			table.Columns.Add(T_CARD_FREEZE_THAW_OPERATETIME, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_PATIENTNAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_SEX, typeof(System.String));
			// AGE is Decimal, not Int32, so fractional values are accepted as they are.
			table.Columns.Add(T_CARD_FREEZE_THAW_AGE, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_EMPLOYMENT, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_NATION, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_MARRIAGESTATUS, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_TELEPHONE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNITTELEPHONE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_BIRTHDAY, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_IDENTITYCARD, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_IDENTITYNAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_WORKUNIT, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_HOMEPLACE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_ADDRESS, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_POSTALCODE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_REGISTEREDADDRESS, typeof(System.String));
			
			list = new System.Collections.ArrayList();
			// Looks the key column up by its name constant, which matches the column added first
			// in this method.
			col = table.Columns[T_CARD_FREEZE_THAW_TRANSACTION_ID];
			list.Add(col);
			// Setting the key makes TRANSACTION_ID unique and non-null. Adding a second row with
			// an existing id throws ConstraintException, and Rows.Find(id) locates a row by it.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)); 

			// The table belongs to the DataSet only from this point, so Tables is empty while the
			// columns are being added.
			Tables.Add(table);
		}

		/// <summary>
		/// 初始化DataSet结构（根据CardFreezeThawData的字段生成DataTable）
		/// </summary>
		private void BuildDataTables (string usemode) 
		{			
			// 
			// T_CARD_FREEZE_THAW_ATHU
			// 
			table = new DataTable("T_CARD_FREEZE_THAW_ATHU");
			// The columns, their types and their order repeat BuildDataTables() exactly, and only
			// the table name and the key differ. The two lists have to be edited together to keep
			// rows from either table aligned by ordinal.
			table.Columns.Add(T_CARD_FREEZE_THAW_TRANSACTION_ID, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_DIAGNOSEID, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_CARDID, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_LOCKCAUSE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_LOCKDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_LOCKOPERATOR, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNLOCKCAUSE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNLOCKDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNLOCKOPERATOR, typeof(System.String));
			//security
			table.Columns.Add(T_CARD_FREEZE_THAW_LASTPASSWORDCHANGEDDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_LASTLOGINDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_PASSWORD, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_BALANCE, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_PROVIDECARDDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_CARDVALIDDATE, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_OPERATOR, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_TYPEID, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_CIRCUIT_STATE, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_MODEID, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_AUDITING_STATE, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_ACCOUNT_ID, typeof(System.String));
			//type
			table.Columns.Add(T_CARD_FREEZE_THAW_TYPE_NO, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_TYPE_NAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_INTERNAL_AUDITING, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_INTERNAL_AUDITING_NAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_USEFUL_LIFE, typeof(System.Int32));
			table.Columns.Add(T_CARD_FREEZE_THAW_USEFUL_LIFE_UNIT, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_INITIAL_COST, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_IS_SET_PWD, typeof(System.Int32));
			//flow
			table.Columns.Add(T_CARD_FREEZE_THAW_INITMONEY, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_ADDMONEY, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_SAVINGMODE, typeof(System.Decimal));	
			table.Columns.Add(T_CARD_FREEZE_THAW_OPERATETIME, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_PATIENTNAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_SEX, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_AGE, typeof(System.Decimal));
			table.Columns.Add(T_CARD_FREEZE_THAW_EMPLOYMENT, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_NATION, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_MARRIAGESTATUS, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_TELEPHONE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_UNITTELEPHONE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_BIRTHDAY, typeof(System.DateTime));
			table.Columns.Add(T_CARD_FREEZE_THAW_IDENTITYCARD, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_IDENTITYNAME, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_WORKUNIT, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_HOMEPLACE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_ADDRESS, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_POSTALCODE, typeof(System.String));
			table.Columns.Add(T_CARD_FREEZE_THAW_REGISTEREDADDRESS, typeof(System.String));
			
			list = new System.Collections.ArrayList();
			// No column is named exactly "Account_ID". The DataColumnCollection name indexer falls
			// back to a case-insensitive match when only one column fits, so this returns the
			// ACCOUNT_ID column.
			col = table.Columns["Account_ID"];
			list.Add(col);
			// Here ACCOUNT_ID is the unique, non-null key, so each account can appear in only one
			// row. TRANSACTION_ID values may repeat in this table, and a duplicate ACCOUNT_ID
			// throws ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)); 

			// Once this table is added, the DataSet holds only T_CARD_FREEZE_THAW_ATHU and no
			// T_CARD_FREEZE_THAW table.
			Tables.Add(table);
		}
	}
}
