/*
 * Defines a typed DataSet that holds one table, T_CARD_REISSUE, describing a card reissue together
 * with card settings, money amounts and the holder's personal details. The public constructor
 * builds the schema by adding a column for every name constant and making TRANSACTION_ID the
 * primary key. Callers read and write rows through the constants rather than raw strings. The
 * serialization constructor hands everything to the DataSet base and does not call
 * BuildDataTables, so the schema then comes from the serialized data.
 */
using System;
using System.Data;

namespace EntityData.His.CardClubManager
{
    /// <summary>
    /// DesignerCategory("Code") makes Visual Studio open this DataSet-derived class in code view
    /// instead of the component designer.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class CardReissueData : DataSet
    {
        /// <summary>
        /// Each constant is used as a column name in BuildDataTables, so renaming a value here also
        /// renames the column that callers index rows by.
        /// </summary>
        public const string T_CARD_REISSUE_TRANSACTION_ID = "TRANSACTION_ID";
        public const string T_CARD_REISSUE_DIAGNOSEID = "DIAGNOSEID";
        public const string T_CARD_REISSUE_NEWCARDID = "NEWCARDID";
        public const string T_CARD_REISSUE_OLDCARDID = "OLDCARDID";
        public const string T_CARD_REISSUE_OPERATIONDATE = "OPERATIONDATE";
        public const string T_CARD_REISSUE_CAUSE = "CAUSE";
        public const string T_CARD_REISSUE_OPERATOR = "OPERATOR";
        public const string T_CARD_REISSUE_BALANCE = "BALANCE";
        public const string T_CARD_REISSUE_CARDVALIDDATE = "CARDVALIDDATE";
        public const string T_CARD_REISSUE_TYPEID = "TYPEID";
        public const string T_CARD_REISSUE_CIRCUIT_STATE = "CIRCUIT_STATE";
        public const string T_CARD_REISSUE_MODEID = "MODEID";
        public const string T_CARD_REISSUE_MODE_NAME = "MODE_NAME";
        public const string T_CARD_REISSUE_AUDITING_STATE = "AUDITING_STATE";
        public const string T_CARD_REISSUE_ACCOUNT_ID = "ACCOUNT_ID";
        /// <summary>
        /// Declaration order here differs from the order columns are added below, so ordinal access
        /// such as row[5] follows BuildDataTables, not this list.
        /// </summary>
        public const string T_CARD_REISSUE_PROVIDECARDDATE  = "PROVIDECARDDATE";
        public const string T_CARD_REISSUE_PASSWORD   = "PASSWORD";
        public const string T_CARD_REISSUE_LASTPASSWORDCHANGEDDATE = "LASTPASSWORDCHANGEDDATE";
        public const string T_CARD_REISSUE_LASTLOGINDATE  = "LASTLOGINDATE";
		public const string T_CARD_REISSUE_INITMONEY  = "INITMONEY";
		public const string T_CARD_REISSUE_ADDMONEY  = "ADDMONEY";
		public const string T_CARD_REISSUE_SAVINGMODE  = "SAVINGMODE";
		public const string T_CARD_REISSUE_TYPE_NO = "TYPE_NO";
		public const string T_CARD_REISSUE_TYPE_NAME = "TYPE_NAME";
		public const string T_CARD_REISSUE_INTERNAL_AUDITING = "INTERNAL_AUDITING";
		public const string T_CARD_REISSUE_INTERNAL_AUDITING_NAME = "INTERNAL_AUDITING_NAME";
		public const string T_CARD_REISSUE_USEFUL_LIFE = "USEFUL_LIFE";
		public const string T_CARD_REISSUE_USEFUL_LIFE_UNIT = "USEFUL_LIFE_UNIT";
		public const string T_CARD_REISSUE_INITIAL_COST = "INITIAL_COST";
		public const string T_CARD_REISSUE_IS_SET_PWD = "IS_SET_PWD";
		public const string T_CARD_REISSUE_OPERATETIME = "OPERATETIME";
        public const string T_CARD_REISSUE_PATIENTNAME = "PATIENTNAME";
        public const string T_CARD_REISSUE_SEX = "SEX";
        public const string T_CARD_REISSUE_AGE = "AGE";
        public const string T_CARD_REISSUE_EMPLOYMENT = "EMPLOYMENT";
        public const string T_CARD_REISSUE_NATION = "NATION";
        public const string T_CARD_REISSUE_MARRIAGESTATUS = "MARRIAGESTATUS";
        public const string T_CARD_REISSUE_BIRTHDAY = "BIRTHDAY";
		public const string T_CARD_REISSUE_IDENTITYCARD = "IDENTITYCARD";
        public const string T_CARD_REISSUE_IDENTITYNAME = "IDENTITYNAME";
        public const string T_CARD_REISSUE_TELEPHONE = "TELEPHONE";
        public const string T_CARD_REISSUE_UNITTELEPHONE = "UNITTELEPHONE";
        public const string T_CARD_REISSUE_WORKUNIT = "WORKUNIT";
        public const string T_CARD_REISSUE_HOMEPLACE = "HOMEPLACE";
        public const string T_CARD_REISSUE_ADDRESS = "ADDRESS";
        public const string T_CARD_REISSUE_POSTALCODE = "POSTALCODE";
        public const string T_CARD_REISSUE_REGISTEREDADDRESS = "REGISTEREDADDRESS";
        /// <summary>
        /// These three fields are assigned only inside BuildDataTables and serve as scratch space
        /// while the schema is built; after deserialization they remain null.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private System.Collections.ArrayList list;
        #region CardReissueData()
        /// <summary>
        /// CardReissueData()
        /// </summary>
        private CardReissueData(
            System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context) : base(info, context){}

        /// <summary>
        /// CardReissueData()
        /// </summary>
        public CardReissueData()
        {
            // The table must exist before an adapter fills this DataSet, because Fill maps result
            // columns onto it by name.
            BuildDataTables();
        }
        #endregion
        #region void BuildDataTables()
        /// <summary>
		/// BuildDataTables
		/// </summary>
        private void BuildDataTables ()
        {
            // Callers reach this table by Tables["T_CARD_REISSUE"] or Tables[0], since it is the
            // only table added.
            table = new DataTable ("T_CARD_REISSUE");
            table.Columns.Add (T_CARD_REISSUE_TRANSACTION_ID  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_DIAGNOSEID  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_NEWCARDID  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_OLDCARDID  , typeof (System.String));
            // DateTime columns accept DBNull, so missing dates stay null rather than defaulting to
            // DateTime.MinValue.
            table.Columns.Add (T_CARD_REISSUE_OPERATIONDATE  , typeof (System.DateTime));
            table.Columns.Add (T_CARD_REISSUE_CAUSE  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_OPERATOR  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_LASTPASSWORDCHANGEDDATE  , typeof (System.DateTime));
            table.Columns.Add (T_CARD_REISSUE_LASTLOGINDATE  , typeof (System.DateTime));
            table.Columns.Add (T_CARD_REISSUE_PASSWORD  , typeof (System.String));
            // Monetary amounts such as BALANCE, INITIAL_COST, INITMONEY and ADDMONEY use Decimal
            // to avoid binary floating-point rounding.
            table.Columns.Add (T_CARD_REISSUE_BALANCE  , typeof (System.Decimal));
            table.Columns.Add (T_CARD_REISSUE_PROVIDECARDDATE , typeof (System.DateTime));
            table.Columns.Add (T_CARD_REISSUE_CARDVALIDDATE  , typeof (System.DateTime));
            // Integer columns such as TYPEID and the auditing states hold codes, and several have
            // a companion name column like MODE_NAME or TYPE_NAME for display.
            table.Columns.Add (T_CARD_REISSUE_TYPEID , typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_CIRCUIT_STATE, typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_MODEID , typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_MODE_NAME , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_AUDITING_STATE , typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_ACCOUNT_ID , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_TYPE_NO , typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_TYPE_NAME , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_INTERNAL_AUDITING  , typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_INTERNAL_AUDITING_NAME  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_USEFUL_LIFE  , typeof (System.Int32));
            table.Columns.Add (T_CARD_REISSUE_USEFUL_LIFE_UNIT  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_INITIAL_COST  , typeof (System.Decimal));
            // IS_SET_PWD is stored as Int32 rather than Boolean, so callers compare it against
            // numbers.
            table.Columns.Add (T_CARD_REISSUE_IS_SET_PWD  , typeof (System.Int32));	
            table.Columns.Add (T_CARD_REISSUE_INITMONEY  , typeof (System.Decimal));
            table.Columns.Add (T_CARD_REISSUE_ADDMONEY  , typeof (System.Decimal));
            table.Columns.Add (T_CARD_REISSUE_SAVINGMODE , typeof (System.Decimal));
            table.Columns.Add (T_CARD_REISSUE_OPERATETIME  , typeof (System.DateTime));
            table.Columns.Add (T_CARD_REISSUE_PATIENTNAME  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_SEX  , typeof (System.String));
            // AGE is typed Decimal, unlike the other integer-like fields, so assigned values are
            // converted to Decimal on the way in.
            table.Columns.Add (T_CARD_REISSUE_AGE  , typeof (System.Decimal));
            table.Columns.Add (T_CARD_REISSUE_EMPLOYMENT  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_NATION  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_MARRIAGESTATUS  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_TELEPHONE  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_UNITTELEPHONE  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_BIRTHDAY  , typeof (System.DateTime));
            table.Columns.Add (T_CARD_REISSUE_IDENTITYCARD  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_IDENTITYNAME  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_WORKUNIT  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_HOMEPLACE  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_ADDRESS  , typeof (System.String));
            table.Columns.Add (T_CARD_REISSUE_POSTALCODE  , typeof (System.String));
            // This is the last column added, so it gets the highest ordinal in the table.
            table.Columns.Add (T_CARD_REISSUE_REGISTEREDADDRESS  , typeof (System.String));


			// An ArrayList collects the key columns so that ToArray(typeof(DataColumn)) can return
			// a typed array that casts to DataColumn[]; here it ends up with one element.
			list = new System.Collections.ArrayList();
			col = table.Columns [T_CARD_REISSUE_TRANSACTION_ID];
			list.Add(col);
			// Setting the primary key makes TRANSACTION_ID unique and non-null, so adding two rows
			// with the same id throws ConstraintException, a null id is rejected, and
			// Rows.Find(id) can look up a single reissue.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			// The table joins the DataSet only after its columns and key are complete, so anyone
			// reading Tables sees the finished schema.
			Tables.Add (table);
        }
        #endregion
    }
}
