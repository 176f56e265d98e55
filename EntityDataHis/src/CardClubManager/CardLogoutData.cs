/*
 * Builds a DataSet that holds one table, T_CARD_LOGOUT, with one row shape per card logout that
 * carries card, account, money, membership-type and holder details. The public constants are the
 * column names that callers and both build methods share. The parameterless constructor builds 45
 * columns with ACCOUNT_ID as primary key. The string constructor builds 47 columns, adding
 * MODE_NAME and POSTALCODE, and sets no key. The deserialization constructor lets the DataSet base
 * restore the tables and does not run either build method.
 */
namespace EntityData.His.CardClubManager
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	using System.Collections;
	using System.ComponentModel;
	
    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [global::System.Serializable()]
    [DesignerCategory("Code")]
    public class CardLogoutData : DataSet
    {
        #region MetaData

        /// <summary>
        /// Represents the name of DataTable and DataTable's columns.
        /// </summary>
        public const string T_CARD_LOGOUT_ACCOUNT_ID = "ACCOUNT_ID";
        /// <summary>
        /// Each constant does two jobs: it names the column that BuildDataTables adds, and it is
        /// the key callers use to read a value, for example
        /// row[CardLogoutData.T_CARD_LOGOUT_CARDID]. Changing a value renames the column for every
        /// caller.
        /// </summary>
        public const string T_CARD_LOGOUT_DIAGNOSEID = "DIAGNOSEID";
        public const string T_CARD_LOGOUT_CARDID = "CARDID";
        public const string T_CARD_LOGOUT_PROVIDECARDDATE = "PROVIDECARDDATE";
        public const string T_CARD_LOGOUT_PROVIDECARDOPERATOR = "PROVIDECARDOPERATOR";
        public const string T_CARD_LOGOUT_LOGOUTCAUSE = "LOGOUTCAUSE";
        public const string T_CARD_LOGOUT_LOGOUTDATE = "LOGOUTDATE";
        public const string T_CARD_LOGOUT_OPERATOR = "OPERATOR";
        public const string T_CARD_LOGOUT_DEPOSIT = "DEPOSIT";
        public const string T_CARD_LOGOUT_BALANCE = "BALANCE";
        public const string T_CARD_LOGOUT_CARDVALIDDATE = "CARDVALIDDATE";
        public const string T_CARD_LOGOUT_TYPEID = "TYPEID";
        public const string T_CARD_LOGOUT_CIRCUIT_STATE = "CIRCUIT_STATE";
        public const string T_CARD_LOGOUT_MODEID = "MODEID";
        public const string T_CARD_LOGOUT_MODE_NAME = "MODE_NAME";
        public const string T_CARD_LOGOUT_AUDITING_STATE = "AUDITING_STATE";
        public const string T_CARD_LOGOUT_PASSWORD = "PASSWORD";
        public const string T_CARD_LOGOUT_LASTPASSWORDCHANGEDDATE = "LASTPASSWORDCHANGEDDATE";
        public const string T_CARD_LOGOUT_LASTLOGINDATE = "LASTLOGINDATE";
		public const string T_CARD_LOGOUT_INITMONEY = "INITMONEY";
        public const string T_CARD_LOGOUT_ADDMONEY = "ADDMONEY";
        public const string T_CARD_LOGOUT_SAVINGMODE = "SAVINGMODE";
		
		//会员类型
        public const string T_CARD_LOGOUT_TYPE_NO = "TYPE_NO";
        public const string T_CARD_LOGOUT_TYPE_NAME = "TYPE_NAME";
        
        //内审方式
        public const string T_CARD_LOGOUT_INTERNAL_AUDITING = "INTERNAL_AUDITING";
        public const string T_CARD_LOGOUT_INTERNAL_AUDITING_NAME = "INTERNAL_AUDITING_NAME";
        
        //有效期
        public const string T_CARD_LOGOUT_USEFUL_LIFE = "USEFUL_LIFE";
        public const string T_CARD_LOGOUT_USEFUL_LIFE_UNIT = "USEFUL_LIFE_UNIT";
        
        //初始费用
        public const string T_CARD_LOGOUT_INITIAL_COST = "INITIAL_COST";
        /// <summary>
        /// IS_SET_PWD is added as an int column, so it is stored and compared as an integer and not
        /// as a bool.
        /// </summary>
        public const string T_CARD_LOGOUT_IS_SET_PWD = "IS_SET_PWD";
		
		// 操作时间
        public const string T_CARD_LOGOUT_OPERATETIME = "OPERATETIME";
		
		//会员信息
        public const string T_CARD_LOGOUT_PATIENTNAME = "PATIENTNAME";
        public const string T_CARD_LOGOUT_SEX = "SEX";
        public const string T_CARD_LOGOUT_AGE = "AGE";
        public const string T_CARD_LOGOUT_EMPLOYMENT = "EMPLOYMENT";
        public const string T_CARD_LOGOUT_NATION = "NATION";
        public const string T_CARD_LOGOUT_MARRIAGESTATUS = "MARRIAGESTATUS";
        public const string T_CARD_LOGOUT_TELEPHONE = "TELEPHONE";
        public const string T_CARD_LOGOUT_UNITTELEPHONE = "UNITTELEPHONE";
        public const string T_CARD_LOGOUT_BIRTHDAY = "BIRTHDAY";
        public const string T_CARD_LOGOUT_IDENTITYNAME = "IDENTITYNAME";
        public const string T_CARD_LOGOUT_IDENTITYCARD = "IDENTITYCARD";
        public const string T_CARD_LOGOUT_WORKUNIT = "WORKUNIT";
        public const string T_CARD_LOGOUT_HOMEPLACE = "HOMEPLACE";
        public const string T_CARD_LOGOUT_ADDRESS = "ADDRESS";
        public const string T_CARD_LOGOUT_POSTALCODE = "POSTALCODE";
        public const string T_CARD_LOGOUT_REGISTEREDADDRESS = "REGISTEREDADDRESS";
        #endregion

        /// <summary>
        /// For deserialization.
        /// </summary>
        private CardLogoutData(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
        
        #region Constructor
        
        /// <summary>
        /// The result has ACCOUNT_ID as primary key. Adding a row with an ACCOUNT_ID already in the
        /// table, or with a null one, throws, and Rows.Find can look rows up by that id.
        /// </summary>
        public CardLogoutData()
        {
            BuildDataTables();
        }

        /// <summary>
        /// Builds the 47-column layout with no primary key. Rows may repeat ACCOUNT_ID, and
        /// Rows.Find throws MissingPrimaryKeyException on this table.
        /// </summary>
        public CardLogoutData(string tblname)
        {
            BuildDataTables(tblname);
        }
        #endregion
        

        #region BuildDataTable

        private void BuildDataTables(string tblname)
        {
            // The same table name is used in both build methods, so callers can reach the table
            // through Tables["T_CARD_LOGOUT"] whichever constructor ran.
            this.table = new DataTable("T_CARD_LOGOUT");

            this.table.Columns.Add(T_CARD_LOGOUT_ACCOUNT_ID, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_CARDID, typeof(string));
            // Column ordinals follow the order of Columns.Add, not the order the constants are
            // declared in. Here PROVIDECARDOPERATOR is ordinal 3 and PROVIDECARDDATE is ordinal 4,
            // the reverse of their declaration order.
            this.table.Columns.Add(T_CARD_LOGOUT_PROVIDECARDOPERATOR, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_PROVIDECARDDATE, typeof(System.DateTime));
            this.table.Columns.Add(T_CARD_LOGOUT_LOGOUTCAUSE, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_LOGOUTDATE, typeof(System.DateTime));
            this.table.Columns.Add(T_CARD_LOGOUT_OPERATOR, typeof(string));
            
            this.table.Columns.Add(T_CARD_LOGOUT_DEPOSIT, typeof(decimal));
            this.table.Columns.Add(T_CARD_LOGOUT_BALANCE, typeof(decimal));
            this.table.Columns.Add(T_CARD_LOGOUT_CARDVALIDDATE, typeof(System.DateTime));
            this.table.Columns.Add(T_CARD_LOGOUT_TYPEID, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_CIRCUIT_STATE, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_MODEID, typeof(int));
            // MODE_NAME is added only in this overload, at ordinal 14. Every later column
            // therefore sits one ordinal higher than in the parameterless layout: AUDITING_STATE
            // is 15 here and 14 there.
            this.table.Columns.Add(T_CARD_LOGOUT_MODE_NAME, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_AUDITING_STATE, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_PASSWORD, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_LASTPASSWORDCHANGEDDATE, typeof(System.DateTime));
            this.table.Columns.Add(T_CARD_LOGOUT_LASTLOGINDATE, typeof(System.DateTime));
           
            this.table.Columns.Add(T_CARD_LOGOUT_TYPE_NO, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_TYPE_NAME, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_INTERNAL_AUDITING, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_INTERNAL_AUDITING_NAME, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_USEFUL_LIFE, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_USEFUL_LIFE_UNIT, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_INITIAL_COST, typeof(decimal));
            this.table.Columns.Add(T_CARD_LOGOUT_IS_SET_PWD, typeof(int));
            this.table.Columns.Add(T_CARD_LOGOUT_INITMONEY, typeof(decimal));
			this.table.Columns.Add(T_CARD_LOGOUT_ADDMONEY, typeof(decimal));
			this.table.Columns.Add(T_CARD_LOGOUT_SAVINGMODE, typeof(decimal));
            this.table.Columns.Add(T_CARD_LOGOUT_OPERATETIME, typeof(System.DateTime));
			this.table.Columns.Add(T_CARD_LOGOUT_PATIENTNAME, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_SEX, typeof(string));
            // AGE is typed decimal, so an assigned value must convert to decimal when it is set on
            // the row.
            this.table.Columns.Add(T_CARD_LOGOUT_AGE, typeof(decimal));
            this.table.Columns.Add(T_CARD_LOGOUT_EMPLOYMENT, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_NATION, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_MARRIAGESTATUS, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_TELEPHONE, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_UNITTELEPHONE, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_BIRTHDAY, typeof(System.DateTime));
            this.table.Columns.Add(T_CARD_LOGOUT_IDENTITYNAME, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_IDENTITYCARD, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_WORKUNIT, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_HOMEPLACE, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_ADDRESS, typeof(string));
            // POSTALCODE is also added only in this overload, between ADDRESS and
            // REGISTEREDADDRESS. That gives 47 columns here against 45 in the other layout.
            this.table.Columns.Add(T_CARD_LOGOUT_POSTALCODE, typeof(string));
            this.table.Columns.Add(T_CARD_LOGOUT_REGISTEREDADDRESS, typeof(string));
            
            // The table is attached only after all of its columns exist. A DataTable can belong to
            // only one DataSet, so adding this same instance to another DataSet throws.
            this.Tables.Add(this.table);
        }

		


		/// <summary>
		/// Builds the keyed 45-column layout. It leaves out MODE_NAME and POSTALCODE, and it ends
		/// by making ACCOUNT_ID the single-column primary key.
		/// </summary>
		private void BuildDataTables()
		{
		    this.table = new DataTable("T_CARD_LOGOUT");
		
		    this.table.Columns.Add(T_CARD_LOGOUT_ACCOUNT_ID, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_DIAGNOSEID, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_CARDID, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_PROVIDECARDOPERATOR, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_PROVIDECARDDATE, typeof(System.DateTime));
		    this.table.Columns.Add(T_CARD_LOGOUT_LOGOUTCAUSE, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_LOGOUTDATE, typeof(System.DateTime));
		    this.table.Columns.Add(T_CARD_LOGOUT_OPERATOR, typeof(string));
		    
		    this.table.Columns.Add(T_CARD_LOGOUT_DEPOSIT, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_BALANCE, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_CARDVALIDDATE, typeof(System.DateTime));
		    this.table.Columns.Add(T_CARD_LOGOUT_TYPEID, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_CIRCUIT_STATE, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_MODEID, typeof(int));
		    // AUDITING_STATE follows MODEID directly, with no MODE_NAME in between. Code that
		    // reads this table by ordinal must use the ordinals of this layout, not the other one.
		    this.table.Columns.Add(T_CARD_LOGOUT_AUDITING_STATE, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_PASSWORD, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_LASTPASSWORDCHANGEDDATE, typeof(System.DateTime));
		    this.table.Columns.Add(T_CARD_LOGOUT_LASTLOGINDATE, typeof(System.DateTime));
		   
		    this.table.Columns.Add(T_CARD_LOGOUT_TYPE_NO, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_TYPE_NAME, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_INTERNAL_AUDITING, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_INTERNAL_AUDITING_NAME, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_USEFUL_LIFE, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_USEFUL_LIFE_UNIT, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_INITIAL_COST, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_IS_SET_PWD, typeof(int));
		    this.table.Columns.Add(T_CARD_LOGOUT_INITMONEY, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_ADDMONEY, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_SAVINGMODE, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_OPERATETIME, typeof(System.DateTime));
		    this.table.Columns.Add(T_CARD_LOGOUT_PATIENTNAME, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_SEX, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_AGE, typeof(decimal));
		    this.table.Columns.Add(T_CARD_LOGOUT_EMPLOYMENT, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_NATION, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_MARRIAGESTATUS, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_TELEPHONE, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_UNITTELEPHONE, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_BIRTHDAY, typeof(System.DateTime));
		    this.table.Columns.Add(T_CARD_LOGOUT_IDENTITYNAME, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_IDENTITYCARD, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_WORKUNIT, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_HOMEPLACE, typeof(string));
		    this.table.Columns.Add(T_CARD_LOGOUT_ADDRESS, typeof(string));
		    // REGISTEREDADDRESS comes straight after ADDRESS, because this layout has no
		    // POSTALCODE column.
		    this.table.Columns.Add(T_CARD_LOGOUT_REGISTEREDADDRESS, typeof(string));
		  
		
		    // list and col are only scratch space for assembling the key.
		    // ArrayList.ToArray(typeof(DataColumn)) returns the typed DataColumn[] that PrimaryKey
		    // takes.
		    list = new ArrayList();
		    col = this.table.Columns[T_CARD_LOGOUT_ACCOUNT_ID];
		    list.Add(col);
		    // Setting PrimaryKey adds a unique constraint on ACCOUNT_ID and makes the column
		    // non-nullable. Both rules apply from this point to every row added or merged into the
		    // table.
		    this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		    
		    this.Tables.Add(this.table);
		}
        #endregion
        
        
        #region 列变量
        
        /// <summary>
        /// Set only by the build methods, which the public constructors call. The deserialization
        /// constructor leaves it unset, so a restored instance has its table only in Tables.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// col and list hold nothing once the parameterless build finishes, and the string overload
        /// never touches them.
        /// </summary>
        private DataColumn col;
        private ArrayList list;

        #endregion
        
    }
}
