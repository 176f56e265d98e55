/*
 * Builds a DataSet with one typed table of register blacklist rows, keyed by IDENTITYCARD plus
 * IDENTITYNAME. The public constructor calls BuildDataTables to add five columns, set the key and
 * attach the table. The serialization constructor relies on the base DataSet to restore schema and
 * rows.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Register{

            #region RegisterBlackListData

            /// <summary>
            /// RegisterBlackListData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class RegisterBlackListData : DataSet {
		
		#region Constants

	                
                /// <summary>
                /// T_REGISTER_BLACKLIST.IDENTITYCARD
                /// </summary>
                public const string T_REGISTER_BLACKLIST_IDENTITYCARD = "IDENTITYCARD";
                
                /// <summary>
                /// T_REGISTER_BLACKLIST.IDENTITYNAME
                /// </summary>
                public const string T_REGISTER_BLACKLIST_IDENTITYNAME = "IDENTITYNAME";
                
                /// <summary>
                /// T_REGISTER_BLACKLIST.LOCKSTATE
                /// </summary>
                public const string T_REGISTER_BLACKLIST_LOCKSTATE = "LOCKSTATE";
                
                /// <summary>
                /// T_REGISTER_BLACKLIST.PATIENTNAME
                /// </summary>
                public const string T_REGISTER_BLACKLIST_PATIENTNAME = "PATIENTNAME";
                
                /// <summary>
                /// T_REGISTER_BLACKLIST.TELEPHONE
                /// </summary>
                public const string T_REGISTER_BLACKLIST_TELEPHONE = "TELEPHONE";
		
		#endregion
                /// <summary>
                /// These scratch fields are filled only while BuildDataTables runs.
                /// </summary>
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// Calling BuildDataTables here would add a second T_REGISTER_BLACKLIST beside the
                /// restored one and fail on the duplicate name.
                /// </summary>
                private RegisterBlackListData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public RegisterBlackListData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // T_REGISTER_BLACKLIST
            //
            			table =	new System.Data.DataTable("T_REGISTER_BLACKLIST");
			
                                table.Columns.Add(T_REGISTER_BLACKLIST_IDENTITYCARD, typeof(System.String));
                                table.Columns.Add(T_REGISTER_BLACKLIST_IDENTITYNAME, typeof(System.String));
                                // LOCKSTATE is the only non-string column; it takes Int32 values,
                                // and a string such as "1" converts on assignment.
                                table.Columns.Add(T_REGISTER_BLACKLIST_LOCKSTATE, typeof(System.Int32));
                                table.Columns.Add(T_REGISTER_BLACKLIST_PATIENTNAME, typeof(System.String));
                                table.Columns.Add(T_REGISTER_BLACKLIST_TELEPHONE, typeof(System.String));


			list = new System.Collections.ArrayList();
			// The key order is IDENTITYCARD then IDENTITYNAME, matching column indexes 0 and 1, so
			// Find(new object[] { card, name }) looks up a row.
			col = table.Columns[T_REGISTER_BLACKLIST_IDENTITYCARD];
			list.Add(col);
			col = table.Columns[T_REGISTER_BLACKLIST_IDENTITYNAME];
			list.Add(col);
			
			// One IDENTITYCARD value may appear with several IDENTITYNAME values, but each pair
			// only once. With the default CaseSensitive false, "x1" and "X1" in IDENTITYCARD count
			// as equal, so such rows collide.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			// The table is reached afterwards as Tables["T_REGISTER_BLACKLIST"].
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
