/*
 * Builds a DataSet with one typed table of deliver-draw list lines, each identified by
 * DELIVERDRAWNO plus SMALLNO. The public constructor calls BuildDataTables, which adds fifteen
 * columns of mixed Int32, Decimal, String and Boolean types, sets the two-column key, and attaches
 * the table. The serialization constructor skips that build because the base DataSet restores the
 * table and its rows from the stream. Columns are positional in the order they are added, so
 * object arrays passed to Rows.Add must follow that order.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.ProvideService{

            #region DeliverDrawListData

            /// <summary>
            /// DeliverDrawListData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class DeliverDrawListData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.AMOUNT
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_AMOUNT = "AMOUNT";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.BATCHSERIAL
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_BATCHSERIAL = "BATCHSERIAL";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.DELIVERDRAWNO
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_DELIVERDRAWNO = "DELIVERDRAWNO";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.DESINFECTIONPRICE
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_DESINFECTIONPRICE = "DESINFECTIONPRICE";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.MONEY
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_MONEY = "MONEY";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.PACKAGEID
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_PACKAGEID = "PACKAGEID";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.PROVIDEPRICE
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_PROVIDEPRICE = "PROVIDEPRICE";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.SMALLNO
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_SMALLNO = "SMALLNO";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.DRAWAMOUNT
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_DRAWAMOUNT = "DRAWAMOUNT";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST_PACKAGENAME
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_PACKAGENAME = "PACKAGENAME";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST_SPECS
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_SPECS = "SPECS";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.STORAGEAMOUNT
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_STORAGEAMOUNT = "STORAGEAMOUNT";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.SELECTSTATE
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_SELECTSTATE = "SELECTSTATE";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST_UNIT
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_UNIT = "UNIT";
                
                /// <summary>
                /// PRS_DELIVERDRAW_LIST.STOPFLAG
                /// </summary>
                public const string PRS_DELIVERDRAW_LIST_STOPFLAG = "STOPFLAG";
		
		#endregion
                /// <summary>
                /// This scratch state is shared only inside BuildDataTables; list collects the key
                /// columns in key order.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// Not calling BuildDataTables here avoids a second PRS_DELIVERDRAW_LIST table,
                /// whose name would clash with the restored one.
                /// </summary>
                private DeliverDrawListData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public DeliverDrawListData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // PRS_DELIVERDRAW_LIST
            //
            			table =	new System.Data.DataTable("PRS_DELIVERDRAW_LIST");
			
                                // AMOUNT is index 0 and STOPFLAG is index 14. A Rows.Add(object[])
                                // with fewer than 15 values leaves the rest at their defaults,
                                // which is null for every column here since none sets
                                // DefaultValue.
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_AMOUNT, typeof(System.Int32));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_BATCHSERIAL, typeof(System.String));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_DELIVERDRAWNO, typeof(System.String));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_DESINFECTIONPRICE, typeof(System.Decimal));
                                // MONEY is stored as given; with no Expression set, nothing here
                                // derives it from the price or amount columns.
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_MONEY, typeof(System.Decimal));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_PACKAGEID, typeof(System.Int32));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_PROVIDEPRICE, typeof(System.Decimal));
                                // SMALLNO is Int32 and part of the key, so values 1 and 2 under
                                // the same DELIVERDRAWNO are distinct rows.
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_SMALLNO, typeof(System.Int32));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_DRAWAMOUNT, typeof(System.Int32));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_PACKAGENAME, typeof(System.String));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_SPECS, typeof(System.String));
                                // STORAGEAMOUNT is String here, so a number assigned to it is kept
                                // as text, with 12 becoming "12".
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_STORAGEAMOUNT, typeof(System.String));
                                // SELECTSTATE is Boolean; the string "true" converts, while the
                                // string "1" does not and is rejected.
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_SELECTSTATE, typeof(System.Boolean));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_UNIT, typeof(System.String));
                                table.Columns.Add(PRS_DELIVERDRAW_LIST_STOPFLAG, typeof(System.Int32));


			list = new System.Collections.ArrayList();
			// The key order is DELIVERDRAWNO then SMALLNO, index 2 then index 7, so Find(new
			// object[] { "D1", 1 }) locates a line.
			col = table.Columns[PRS_DELIVERDRAW_LIST_DELIVERDRAWNO];
			list.Add(col);
			col = table.Columns[PRS_DELIVERDRAW_LIST_SMALLNO];
			list.Add(col);
			
			// Adding a second row with DELIVERDRAWNO "D1" and SMALLNO 1 throws
			// ConstraintException, and a null in either column is refused.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// After this the table is reachable as Tables["PRS_DELIVERDRAW_LIST"].
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
