/*
 * Builds an in-memory schema for operation summary rows, so callers get a DataSet that already
 * holds one typed table with a two-column key. The public constructor calls BuildDataTables, which
 * creates the table, adds its columns, sets TYPE plus ITEMID as the primary key, and only then
 * attaches the table. The serialization constructor skips that build because the base DataSet
 * restores tables and rows from the stream, and building again would add a second table of the
 * same name, which the DataSet rejects.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Operation {

            #region OperSummaryData

            /// <summary>
           /// OperSummaryData
            /// </summary>
           [Serializable]
           [System.ComponentModel.DesignerCategory("Code")]
          public class OperSummaryData : DataSet {

		#region Constants

                
                /// <summary>
                /// O_OPER_SUMMARY.TYPE
                /// </summary>
                public const string O_OPER_SUMMARY_TYPE = "TYPE";
                
                /// <summary>
                /// O_OPER_SUMMARY.ITEMID
                /// </summary>
                public const string O_OPER_SUMMARY_ITEMID = "ITEMID";
                
                /// <summary>
                /// D_SUMMARY_INFO.CODENO
                /// </summary>
                public const string D_SUMMARY_INFO_CODENO = "CODENO";
                
                /// <summary>
                /// D_SUMMARY_INFO.SUMMARY
                /// </summary>
                public const string D_SUMMARY_INFO_SUMMARY = "SUMMARY";
                
                /// <summary>
                /// D_SUMMARY_INFO.CHARGEITEM
                /// </summary>
                public const string D_SUMMARY_INFO_CHARGEITEM = "CHARGEITEM";
                
                /// <summary>
                /// D_SUMMARY_INFO.UNIT
                /// </summary>
                public const string D_SUMMARY_INFO_UNIT = "UNIT";
                
                /// <summary>
                /// D_SUMMARY_INFO.UNITPRICE
                /// </summary>
                public const string D_SUMMARY_INFO_UNITPRICE = "UNITPRICE";
		
		#endregion
                /// <summary>
                /// These scratch fields are set only by BuildDataTables, so all three stay null on
                /// an instance created by deserialization.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                private OperSummaryData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public OperSummaryData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // O_OPER_SUMMARY
            //
            			table =	new System.Data.DataTable("O_OPER_SUMMARY");
			
                                // Column order sets row positions: ItemArray and
                                // Rows.Add(object[]) take TYPE at index 0 through UNITPRICE at
                                // index 6.
                                table.Columns.Add(O_OPER_SUMMARY_TYPE, typeof(System.String));
                                table.Columns.Add(O_OPER_SUMMARY_ITEMID, typeof(System.String));
                                table.Columns.Add(D_SUMMARY_INFO_CODENO, typeof(System.String));
                                table.Columns.Add(D_SUMMARY_INFO_SUMMARY, typeof(System.String));
                                table.Columns.Add(D_SUMMARY_INFO_CHARGEITEM, typeof(System.String));
                                table.Columns.Add(D_SUMMARY_INFO_UNIT, typeof(System.String));
                                table.Columns.Add(D_SUMMARY_INFO_UNITPRICE, typeof(System.Decimal));


			list = new System.Collections.ArrayList();
			col = table.Columns[O_OPER_SUMMARY_TYPE];
			list.Add(col);
			col = table.Columns[O_OPER_SUMMARY_ITEMID];
			list.Add(col);
			
			// The key forbids nulls in TYPE and ITEMID and makes the pair unique, so a second row
			// with TYPE "1" and ITEMID "A" throws ConstraintException while "1", "B" is accepted.
			// Rows.Find takes its values in this order.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// Callers reach the table as Tables["O_OPER_SUMMARY"], since the field that holds it
   			// is private.
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
