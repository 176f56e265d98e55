/*
 * Builds a DataSet with one typed table of package storage rows, keyed on four columns: OFFICEID,
 * PACKAGEID, BATCHSERIAL and BELONGOFFICEID. The public constructor calls BuildDataTables to add
 * eight columns, set that key, and attach the table. The serialization constructor leaves
 * restoring schema and rows to the base DataSet. Only AMOUNT, DESINFECTIONPRICE, PROVIDEPRICE and
 * VALIDITYDATE fall outside the key, so only these may hold null.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.ProvideService {

            #region PackageListStorageData

            /// <summary>
            /// PackageListStorageData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class PackageListStorageData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.AMOUNT
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_AMOUNT = "AMOUNT";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.BATCHSERIAL
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_BATCHSERIAL = "BATCHSERIAL";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.DESINFECTIONPRICE
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_DESINFECTIONPRICE = "DESINFECTIONPRICE";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.OFFICEID
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_OFFICEID = "OFFICEID";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.PACKAGEID
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_PACKAGEID = "PACKAGEID";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.PROVIDEPRICE
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_PROVIDEPRICE = "PROVIDEPRICE";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.BELONGOFFICEID
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_BELONGOFFICEID = "BELONGOFFICEID";
                
                /// <summary>
                /// PRS_PACKAGELISTSTORAGE.VALIDITYDATE
                /// </summary>
                public const string PRS_PACKAGELISTSTORAGE_VALIDITYDATE = "VALIDITYDATE";
		
		#endregion
                /// <summary>
                /// These fields are set only by BuildDataTables; afterwards, list holds the four
                /// key columns and col holds the last one, BELONGOFFICEID.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// BuildDataTables stays uncalled here, because the base constructor has already
                /// rebuilt the table and another of the same name would be rejected.
                /// </summary>
                private PackageListStorageData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public PackageListStorageData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // PRS_PACKAGELISTSTORAGE
            //
            			table =	new System.Data.DataTable("PRS_PACKAGELISTSTORAGE");
			
                                // Column positions run AMOUNT 0, BATCHSERIAL 1, DESINFECTIONPRICE
                                // 2, OFFICEID 3, PACKAGEID 4, PROVIDEPRICE 5, BELONGOFFICEID 6,
                                // VALIDITYDATE 7.
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_AMOUNT, typeof(System.Int32));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_BATCHSERIAL, typeof(System.String));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_DESINFECTIONPRICE, typeof(System.Decimal));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_OFFICEID, typeof(System.String));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_PACKAGEID, typeof(System.Int32));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_PROVIDEPRICE, typeof(System.Decimal));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_BELONGOFFICEID, typeof(System.String));
                                table.Columns.Add(PRS_PACKAGELISTSTORAGE_VALIDITYDATE, typeof(System.DateTime));


			list = new System.Collections.ArrayList();
			// The key order differs from the column order: it is OFFICEID, PACKAGEID, BATCHSERIAL,
			// BELONGOFFICEID, at column indexes 3, 4, 1 and 6. Rows.Find needs its values in
			// exactly this order.
			col = table.Columns[PRS_PACKAGELISTSTORAGE_OFFICEID];
			list.Add(col);
			col = table.Columns[PRS_PACKAGELISTSTORAGE_PACKAGEID];
			list.Add(col);
			col = table.Columns[PRS_PACKAGELISTSTORAGE_BATCHSERIAL];
			list.Add(col);
			col = table.Columns[PRS_PACKAGELISTSTORAGE_BELONGOFFICEID];
			list.Add(col);
			
			// Rows ("O1", 7, "B1", "O2") and ("O1", 7, "B2", "O2") may coexist, but repeating the
			// first throws ConstraintException; a null in any of the four key columns is refused.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// Callers reach the table as Tables["PRS_PACKAGELISTSTORAGE"].
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
