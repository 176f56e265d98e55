/*
 * Builds a DataSet with one typed table, T_LEECHDOM_COPE, whose rows are identified by the Int32
 * COPEID alone, with String, DateTime and Decimal columns for unit, bank, invoice and money
 * fields. The public constructor calls BuildDataTables to add ten columns, set the key and attach
 * the table. The serialization constructor lets the base DataSet restore schema and rows. Several
 * constants have mixed-case names such as T_LEECHDOM_COPE_StockUnitID, but their values are the
 * upper-case column names.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom {

            #region LeechdomCopeData

            /// <summary>
            /// LeechdomCopeData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class LeechdomCopeData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// T_LEECHDOM_COPE.COPEID
                /// </summary>
                public const string T_LEECHDOM_COPE_COPEID = "COPEID";
                
                /// <summary>
                /// T_LEECHDOM_COPE.STOCKUNITID
                /// </summary>
                public const string T_LEECHDOM_COPE_StockUnitID = "STOCKUNITID";
                
                /// <summary>
                /// T_LEECHDOM_COPE.UNITNAME
                /// </summary>
                public const string T_LEECHDOM_COPE_UnitName = "UNITNAME";
                
                /// <summary>
                /// T_LEECHDOM_COPE.BANK
                /// </summary>
                public const string T_LEECHDOM_COPE_Bank = "BANK";
                
                /// <summary>
                /// T_LEECHDOM_COPE.ACCOUNTS
                /// </summary>
                public const string T_LEECHDOM_COPE_Accounts = "ACCOUNTS";
                
                /// <summary>
                /// T_LEECHDOM_COPE.INVOICENO
                /// </summary>
                public const string T_LEECHDOM_COPE_InvoiceNo = "INVOICENO";
                
                /// <summary>
                /// T_LEECHDOM_COPE.INVOICEDATE
                /// </summary>
                public const string T_LEECHDOM_COPE_InvoiceDate = "INVOICEDATE";
                
                /// <summary>
                /// T_LEECHDOM_COPE.INVOICEMONEY
                /// </summary>
                public const string T_LEECHDOM_COPE_InvoiceMoney = "INVOICEMONEY";
                
                /// <summary>
                /// T_LEECHDOM_COPE.PAYMONEY
                /// </summary>
                public const string T_LEECHDOM_COPE_PayMoney = "PAYMONEY";
                
                /// <summary>
                /// T_LEECHDOM_COPE.MONEY
                /// </summary>
                public const string T_LEECHDOM_COPE_Money = "MONEY";
		
		#endregion
                /// <summary>
                /// These fields are filled only by BuildDataTables, and none of the three is read
                /// after it returns.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// The base constructor restores the table, so BuildDataTables is left out to avoid
                /// a second table of the same name.
                /// </summary>
                private LeechdomCopeData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public LeechdomCopeData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // T_LEECHDOM_COPE
            //
            			table =	new System.Data.DataTable("T_LEECHDOM_COPE");
			
                                // COPEID has no AutoIncrement, so the caller must give each new
                                // row its value; the key refuses a null.
                                table.Columns.Add(T_LEECHDOM_COPE_COPEID, typeof(System.Int32));
                                table.Columns.Add(T_LEECHDOM_COPE_StockUnitID, typeof(System.String));
                                table.Columns.Add(T_LEECHDOM_COPE_UnitName, typeof(System.String));
                                table.Columns.Add(T_LEECHDOM_COPE_Bank, typeof(System.String));
                                table.Columns.Add(T_LEECHDOM_COPE_Accounts, typeof(System.String));
                                table.Columns.Add(T_LEECHDOM_COPE_InvoiceNo, typeof(System.String));
                                // INVOICEDATE is DateTime; a string assigned here converts only if
                                // it parses as a date.
                                table.Columns.Add(T_LEECHDOM_COPE_InvoiceDate, typeof(System.DateTime));
                                // INVOICEMONEY, PAYMONEY and MONEY are independent Decimal
                                // columns; no expression links them, so MONEY holds whatever the
                                // caller stores.
                                table.Columns.Add(T_LEECHDOM_COPE_InvoiceMoney, typeof(System.Decimal));
                                table.Columns.Add(T_LEECHDOM_COPE_PayMoney, typeof(System.Decimal));
                                table.Columns.Add(T_LEECHDOM_COPE_Money, typeof(System.Decimal));


			list = new System.Collections.ArrayList();
			// The single-column key lets Rows.Find(5) look up the row whose COPEID is 5 without an
			// object array.
			col = table.Columns[T_LEECHDOM_COPE_COPEID];
			list.Add(col);
			
			// Adding a second row with COPEID 5 throws ConstraintException, while rows with 5 and
			// 6 coexist.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// The table is attached last and is reached as Tables["T_LEECHDOM_COPE"].
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
