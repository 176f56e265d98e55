/*
 * Builds a DataSet with one typed table of package exchange list lines, each identified by
 * EXCHANGENO plus EXCHANGESMALLNO. The public constructor calls BuildDataTables, which adds
 * fifteen columns, sets the two-column key, and attaches the table. The serialization constructor
 * instead relies on the base DataSet to restore the table and its rows. Compared with the
 * deliver-draw list table, its line number column is Decimal rather than Int32, and STORAGEAMOUNT
 * is Int32 rather than String.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.ProvideService{

            #region PackExchangeListData

            /// <summary>
            /// PackExchangeListData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class PackExchangeListData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.AMOUNT
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_AMOUNT = "AMOUNT";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.BATCHSERIAL
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_BATCHSERIAL = "BATCHSERIAL";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.DESINFECTIONPRICE
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_DESINFECTIONPRICE = "DESINFECTIONPRICE";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.EXCHANGENO
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_EXCHANGENO = "EXCHANGENO";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.EXCHANGESMALLNO
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_EXCHANGESMALLNO = "EXCHANGESMALLNO";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.MONEY
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_MONEY = "MONEY";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.PACKAGEID
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_PACKAGEID = "PACKAGEID";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.PROVIDEPRICE
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_PROVIDEPRICE = "PROVIDEPRICE";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.STORAGEAMOUNT
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_STORAGEAMOUNT = "STORAGEAMOUNT";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST_PACKAGENAME
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_PACKAGENAME = "PACKAGENAME";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST_SPECS
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_SPECS = "SPECS";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST_BELONGOFFICE
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_BELONGOFFICE = "BELONGOFFICE";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST_UNIT
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_UNIT = "UNIT";
                
                /// <summary>
                /// PRS_PACKEXCHANGELIST.VALIDITYDATE
                /// </summary>
                public const string PRS_PACKEXCHANGELIST_VALIDITYDATE = "VALIDITYDATE";
                
                /// <summary>
                /// PRS_PACKEXCHANGE_STOPFLAG
                /// </summary>
                public const string PRS_PACKEXCHANGE_STOPFLAG = "STOPFLAG";
		
		#endregion
                /// <summary>
                /// These fields are set only by BuildDataTables, so a deserialized instance keeps
                /// all three null.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// The base constructor recreates the PRS_PACKEXCHANGELIST table from the stream,
                /// so building it again here would collide on the name.
                /// </summary>
                private PackExchangeListData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public PackExchangeListData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // PRS_PACKEXCHANGELIST
            //
            			table =	new System.Data.DataTable("PRS_PACKEXCHANGELIST");
			
                                // Positions follow this order, from AMOUNT at 0 up to STOPFLAG at
                                // 14, for ItemArray and Rows.Add(object[]).
                                table.Columns.Add(PRS_PACKEXCHANGELIST_AMOUNT, typeof(System.Int32));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_BATCHSERIAL, typeof(System.String));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_DESINFECTIONPRICE, typeof(System.Decimal));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_EXCHANGENO, typeof(System.String));
                                // EXCHANGESMALLNO is Decimal, so values compare by numeric value:
                                // 1 and 1.0 are the same key, and 1.5 is a valid distinct one.
                                table.Columns.Add(PRS_PACKEXCHANGELIST_EXCHANGESMALLNO, typeof(System.Decimal));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_MONEY, typeof(System.Decimal));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_PACKAGEID, typeof(System.Int32));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_PROVIDEPRICE, typeof(System.Decimal));
                                // STORAGEAMOUNT is Int32 here; text such as "12" converts, but
                                // "12.5" does not.
                                table.Columns.Add(PRS_PACKEXCHANGELIST_STORAGEAMOUNT, typeof(System.Int32));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_PACKAGENAME, typeof(System.String));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_SPECS, typeof(System.String));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_BELONGOFFICE, typeof(System.String));
                                table.Columns.Add(PRS_PACKEXCHANGELIST_UNIT, typeof(System.String));
                                // VALIDITYDATE is DateTime; it accepts DBNull because it is not a
                                // key column.
                                table.Columns.Add(PRS_PACKEXCHANGELIST_VALIDITYDATE, typeof(System.DateTime));
                                // The STOPFLAG constant has a shorter prefix than its siblings,
                                // but it names this same table's STOPFLAG column.
                                table.Columns.Add(PRS_PACKEXCHANGE_STOPFLAG, typeof(System.Int32));


			list = new System.Collections.ArrayList();
			// The key order is EXCHANGENO, at index 3, then EXCHANGESMALLNO, at index 4, so
			// Rows.Find(new object[] { "E1", 1m }) finds a line.
			col = table.Columns[PRS_PACKEXCHANGELIST_EXCHANGENO];
			list.Add(col);
			col = table.Columns[PRS_PACKEXCHANGELIST_EXCHANGESMALLNO];
			list.Add(col);
			
			// A second row with EXCHANGENO "E1" and EXCHANGESMALLNO 1 throws ConstraintException,
			// and a null in either key column is refused; other columns accept null.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// The table is attached last, fully keyed, and is reached afterwards as
   			// Tables["PRS_PACKEXCHANGELIST"].
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
