/*
 * Builds a DataSet with one typed table of fixed report values, where REPORTID, FIELDID and
 * FIXEDVALUEINDEX together identify each row. The public constructor calls BuildDataTables, which
 * adds seven columns, sets the three-column key and attaches the table. The serialization
 * constructor relies on the base DataSet to restore schema and rows instead. The key skips the
 * column added third, so key positions and column positions differ.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.ReportCommon{

            #region FixedDataTableData

            /// <summary>
            /// FixedDataTableData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class FixedDataTableData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// R_FIXEDDATATABLE.REPORTID
                /// </summary>
                public const string R_FIXEDDATATABLE_REPORTID = "REPORTID";
                
                /// <summary>
                /// R_FIXEDDATATABLE.FIELDID
                /// </summary>
                public const string R_FIXEDDATATABLE_FIELDID = "FIELDID";
                
                /// <summary>
                /// R_FIXEDDATATABLE.FIELDIDFIXEDVALUE
                /// </summary>
                public const string R_FIXEDDATATABLE_FIELDIDFIXEDVALUE = "FIELDIDFIXEDVALUE";
                
                /// <summary>
                /// R_FIXEDDATATABLE.FIXEDVALUEINDEX
                /// </summary>
                public const string R_FIXEDDATATABLE_FIXEDVALUEINDEX = "FIXEDVALUEINDEX";
                
                /// <summary>
                /// R_FIXEDDATATABLE.REMARK
                /// </summary>
                public const string R_FIXEDDATATABLE_REMARK = "REMARK";
                
                /// <summary>
                /// R_FIXEDDATATABLE.ISAGGREGATE
                /// </summary>
                public const string R_FIXEDDATATABLE_ISAGGREGATE = "ISAGGREGATE";
                
                /// <summary>
                /// R_FIXEDDATATABLE.FORMULA
                /// </summary>
                public const string R_FIXEDDATATABLE_FORMULA = "FORMULA";
		
		#endregion
                /// <summary>
                /// These fields are reused during the build; col ends up pointing at
                /// FIXEDVALUEINDEX, the last key column looked up.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                private FixedDataTableData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public FixedDataTableData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // R_FIXEDDATATABLE
            //
            			table =	new System.Data.DataTable("R_FIXEDDATATABLE");
			
                                table.Columns.Add(R_FIXEDDATATABLE_REPORTID, typeof(System.String));
                                table.Columns.Add(R_FIXEDDATATABLE_FIELDID, typeof(System.String));
                                table.Columns.Add(R_FIXEDDATATABLE_FIELDIDFIXEDVALUE, typeof(System.String));
                                // FIXEDVALUEINDEX is Int32 and part of the key, so every row needs
                                // a numeric value here; null is refused once the key is set.
                                table.Columns.Add(R_FIXEDDATATABLE_FIXEDVALUEINDEX, typeof(System.Int32));
                                table.Columns.Add(R_FIXEDDATATABLE_REMARK, typeof(System.String));
                                // ISAGGREGATE holds a single Char; a string assigned to it must be
                                // exactly one character long to convert.
                                table.Columns.Add(R_FIXEDDATATABLE_ISAGGREGATE, typeof(System.Char));
                                table.Columns.Add(R_FIXEDDATATABLE_FORMULA, typeof(System.String));


			list = new System.Collections.ArrayList();
			col = table.Columns[R_FIXEDDATATABLE_REPORTID];
			list.Add(col);
			col = table.Columns[R_FIXEDDATATABLE_FIELDID];
			list.Add(col);
			// The key order is REPORTID, FIELDID, FIXEDVALUEINDEX, at column indexes 0, 1 and 3,
			// which is the order Rows.Find expects.
			col = table.Columns[R_FIXEDDATATABLE_FIXEDVALUEINDEX];
			list.Add(col);
			
			// Rows ("R1", "F1", 0) and ("R1", "F1", 1) can coexist, but adding ("R1", "F1", 0)
			// twice throws ConstraintException.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
