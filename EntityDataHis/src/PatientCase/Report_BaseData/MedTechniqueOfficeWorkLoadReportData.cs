/*
 * Builds a DataSet with one typed table of workload report rows, each holding an office, an item,
 * and a Decimal value stamped with a DateTime. The public constructor calls BuildDataTables to add
 * six columns, key the table on ITEMNO plus REGISTERDATETIME, and attach it. The serialization
 * constructor lets the base DataSet restore everything from the stream. OFFICEID and ITEMID are
 * not key columns, so they may repeat freely.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData {

            #region MedTechniqueOfficeWorkLoadReportData

            /// <summary>
            /// MedTechniqueOfficeWorkLoadReportData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class MedTechniqueOfficeWorkLoadReportData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// R_MEDTECHNIQUEOFFICEWORKLOADREPORT.OFFICEID
                /// </summary>
                public const string R_MEDTECHNIQUEOFFICEWORKLOADREPORT_OFFICEID = "OFFICEID";
                
                /// <summary>
                /// R_MEDTECHNIQUEOFFICEWORKLOADREPORT.ITEMNAME
                /// </summary>
                public const string R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMNAME = "ITEMNAME";
                
                /// <summary>
                /// R_MEDTECHNIQUEOFFICEWORKLOADREPORT.ITEMVALUE
                /// </summary>
                public const string R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMVALUE = "ITEMVALUE";
                
                /// <summary>
                /// R_MEDTECHNIQUEOFFICEWORKLOADREPORT_REGISTERDATETIME
                /// </summary>
                public const string R_MEDTECHNIQUEOFFICEWORKLOADREPORT_REGISTERDATETIME = "REGISTERDATETIME";
                
                /// <summary>
                /// R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMNO
                /// </summary>
                public const string R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMNO = "ITEMNO";
                
                /// <summary>
                /// R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMID
                /// </summary>
                public const string R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMID = "ITEMID";
		
		#endregion
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// There is no build step here: the base constructor already recreates the table,
                /// and adding it again would collide on its name.
                /// </summary>
                private MedTechniqueOfficeWorkLoadReportData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public MedTechniqueOfficeWorkLoadReportData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // R_MEDTECHNIQUEOFFICEWORKLOADREPORT
            //
            			table =	new System.Data.DataTable("R_MEDTECHNIQUEOFFICEWORKLOADREPORT");
			
                                table.Columns.Add(R_MEDTECHNIQUEOFFICEWORKLOADREPORT_OFFICEID, typeof(System.String));
                                table.Columns.Add(R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMNAME, typeof(System.String));
                                // ITEMVALUE is Decimal, so an Int32 such as 5 assigned here is
                                // stored as 5m.
                                table.Columns.Add(R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMVALUE, typeof(System.Decimal));
                                table.Columns.Add(R_MEDTECHNIQUEOFFICEWORKLOADREPORT_REGISTERDATETIME, typeof(System.DateTime));
                                table.Columns.Add(R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMNO, typeof(System.String));
                                table.Columns.Add(R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMID, typeof(System.String));


			list = new System.Collections.ArrayList();
			// The key lists ITEMNO before REGISTERDATETIME, the reverse of their column order
			// (indexes 4 and 3), so Rows.Find must be called as Find(new object[] { itemNo,
			// registerTime }).
			col = table.Columns[R_MEDTECHNIQUEOFFICEWORKLOADREPORT_ITEMNO];
			list.Add(col);
			col = table.Columns[R_MEDTECHNIQUEOFFICEWORKLOADREPORT_REGISTERDATETIME];
			list.Add(col);
			
			// Two rows for item "01" are accepted when their REGISTERDATETIME values differ by
			// even one tick, but identical timestamps throw ConstraintException.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// The finished table is reached as Tables["R_MEDTECHNIQUEOFFICEWORKLOADREPORT"].
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
