/*
 * Builds a DataSet with one table of charge kind rows, with all seven columns typed String and
 * keyed by CHARGEKINDID alone. The public constructor calls BuildDataTables to add the columns,
 * set the single-column key and attach the table. The serialization constructor leaves restoring
 * schema and rows to the base DataSet. Because every column is String, values of other types are
 * stored through conversion, so 3 becomes "3".
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData {

            #region N04chargekindData

            /// <summary>
            /// N04chargekindData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class N04chargekindData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// N04_CHARGE_KIND.CHARGEKINDID
                /// </summary>
                public const string N04_CHARGE_KIND_CHARGEKINDID = "CHARGEKINDID";
                
                /// <summary>
                /// N04_CHARGE_KIND.CODENO
                /// </summary>
                public const string N04_CHARGE_KIND_CODENO = "CODENO";
                
                /// <summary>
                /// N04_CHARGE_KIND.SPELLNO
                /// </summary>
                public const string N04_CHARGE_KIND_SPELLNO = "SPELLNO";
                
                /// <summary>
                /// N04_CHARGE_KIND.CHARGEKIND
                /// </summary>
                public const string N04_CHARGE_KIND_CHARGEKIND = "CHARGEKIND";
                
                /// <summary>
                /// N04_CHARGE_KIND.USECONFINE
                /// </summary>
                public const string N04_CHARGE_KIND_USECONFINE = "USECONFINE";
                
                /// <summary>
                /// N04_CHARGE_KIND.N04CHARGEKINDID
                /// </summary>
                public const string N04_CHARGE_KIND_N04CHARGEKINDID = "N04CHARGEKINDID";
                
                /// <summary>
                /// N04_CHARGE_KIND.N04CHARGEKIND
                /// </summary>
                public const string N04_CHARGE_KIND_N04CHARGEKIND = "N04CHARGEKIND";
		
		#endregion
                /// <summary>
                /// These fields are set only during BuildDataTables; a deserialized instance leaves
                /// them null because that method never runs on it.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                private N04chargekindData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public N04chargekindData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // N04_CHARGE_KIND
            //
            			table =	new System.Data.DataTable("N04_CHARGE_KIND");
			
                                table.Columns.Add(N04_CHARGE_KIND_CHARGEKINDID, typeof(System.String));
                                table.Columns.Add(N04_CHARGE_KIND_CODENO, typeof(System.String));
                                table.Columns.Add(N04_CHARGE_KIND_SPELLNO, typeof(System.String));
                                table.Columns.Add(N04_CHARGE_KIND_CHARGEKIND, typeof(System.String));
                                table.Columns.Add(N04_CHARGE_KIND_USECONFINE, typeof(System.String));
                                // N04CHARGEKINDID is outside the key, so many rows may share one
                                // value there.
                                table.Columns.Add(N04_CHARGE_KIND_N04CHARGEKINDID, typeof(System.String));
                                table.Columns.Add(N04_CHARGE_KIND_N04CHARGEKIND, typeof(System.String));


			list = new System.Collections.ArrayList();
			// CHARGEKINDID is the only key column, so Rows.Find("K1") takes a single value rather
			// than an array, and a null in this column is refused.
			col = table.Columns[N04_CHARGE_KIND_CHARGEKINDID];
			list.Add(col);
			
			// String key comparisons follow the table's CaseSensitive setting, which is false by
			// default, so "k1" and "K1" count as the same key and the second Add throws
			// ConstraintException.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// Attaching the table after the key is set means the DataSet sees it in its final
   			// shape; callers find it by the name N04_CHARGE_KIND.
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
