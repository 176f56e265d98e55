/*
 * Builds a DataSet with one table, P_PHARMACYACCOUNTDETAILS, which has 21 columns named by the
 * public constants and is keyed on DETAILID alone. The public constructor creates the schema once,
 * so rows can be added as soon as the object exists. The serialization constructor restores tables
 * from the serialized data through the DataSet base constructor and does not rebuild the schema.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// 药房现金帐详细数据集
	/// </summary>
	[Serializable][DesignerCategory("Code")]
	public class PharmacyAccountDetailsData : DataSet
		{ 
				public const string P_PHARMACYACCOUNTDETAILS_DETAILID = "DETAILID";
				public const string P_PHARMACYACCOUNTDETAILS_STARTTIME = "STARTTIME";
			    public const string P_PHARMACYACCOUNTDETAILS_ENDTIME = "ENDTIME";
			    public const string P_PHARMACYACCOUNTDETAILS_VOUCHERNO = "VOUCHERNO";
			    public const string P_PHARMACYACCOUNTDETAILS_SUMMARY = "SUMMARY";
		        public const string P_PHARMACYACCOUNTDETAILS_BORROWMONEY = "BORROWMONEY";
                public const string P_PHARMACYACCOUNTDETAILS_LEADMONEY = "LEADMONEY";
                public const string P_PHARMACYACCOUNTDETAILS_BORROWING = "BORROWING";
                public const string P_PHARMACYACCOUNTDETAILS_BALANCEMONEY = "BALANCEMONEY";
                public const string P_PHARMACYACCOUNTDETAILS_OPERATEDYEAR = "OPERATEDYEAR";
                public const string P_PHARMACYACCOUNTDETAILS_PHARMACYID = "PHARMACYID";
                public const string P_PHARMACYACCOUNTDETAILS_PAYMENTDATE = "PAYMENTDATE";
                public const string P_PHARMACYACCOUNTDETAILS_OPERATORID = "OPERATORID";
                public const string P_PHARMACYACCOUNTDETAILS_SUBSYSTEM = "SUBSYSTEM";
                public const string P_PHARMACYACCOUNTDETAILS_VOUCHERTYPE = "VOUCHERTYPE";
                public const string P_PHARMACYACCOUNTDETAILS_PHARMACY = "PHARMACY";
                public const string P_PHARMACYACCOUNTDETAILS_INVENTORYSTATE = "INVENTORYSTATE";
                public const string P_PHARMACYACCOUNTDETAILS_SHOWBORROW = "SHOWBORROW";
                public const string P_PHARMACYACCOUNTDETAILS_SHOWLEAD = "SHOWLEAD";
                public const string P_PHARMACYACCOUNTDETAILS_OFFICEID = "OFFICEID";
                public const string P_PHARMACYACCOUNTDETAILS_OFFICENAME = "OFFICENAME";

				/// <summary>
				/// The table, col and list fields are scratch references that BuildDataTables fills
				/// while it defines the table and its key.
				/// </summary>
				private DataTable table;
				private DataColumn col;
				private ArrayList list;
            
                public PharmacyAccountDetailsData()
              {
                  BuildDataTables();
              }
		/// <summary>
		/// Initializes a new instance of the PharmacyAccountDetailsData class with the specified SerializationInfo and StreamingContext.
		/// </summary>
		PharmacyAccountDetailsData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{}
        private void BuildDataTables()
        {
            table = new DataTable("P_PHARMACYACCOUNTDETAILS");
            // DETAILID is the only key column, so each row needs a distinct, non-null integer
            // there. For example, adding a second row with DETAILID 5 throws ConstraintException.
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_DETAILID, typeof(int));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_STARTTIME, typeof(DateTime));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_ENDTIME, typeof(DateTime));
            // VOUCHERNO is typed int, while PHARMACYID and OPERATORID are strings. A value that
            // cannot be converted to the column type makes the DataRow setter throw
            // ArgumentException.
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_VOUCHERNO, typeof(int));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_SUMMARY, typeof(string));
            // The money columns BORROWMONEY, LEADMONEY and BALANCEMONEY use decimal, so amounts
            // stay exact: three rows of 0.10 sum to exactly 0.30.
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_BORROWMONEY, typeof(decimal));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_LEADMONEY, typeof(decimal));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_BORROWING, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_BALANCEMONEY, typeof(decimal));
            // OPERATEDYEAR is a string column, so sorting or filtering compares text, not numbers.
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_OPERATEDYEAR, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_PHARMACYID, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_PAYMENTDATE, typeof(DateTime));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_OPERATORID, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_SUBSYSTEM, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_VOUCHERTYPE, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_PHARMACY, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_INVENTORYSTATE, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_SHOWBORROW, typeof(string));            
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_SHOWLEAD, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_OFFICEID, typeof(string));
            table.Columns.Add(P_PHARMACYACCOUNTDETAILS_OFFICENAME, typeof(string));
            
          
            // PrimaryKey takes a DataColumn array, so the single key column is gathered in a list
            // and converted with ToArray(typeof(DataColumn)).
            list = new ArrayList();
            col = table.Columns[P_PHARMACYACCOUNTDETAILS_DETAILID];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            // Adding the table last means it reaches the DataSet with its key already in force, as
            // Tables[0].
            Tables.Add(table);
        }
    }


}
