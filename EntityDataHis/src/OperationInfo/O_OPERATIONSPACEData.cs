/*
 * Builds a DataSet that holds one typed table of operation space rows, keyed by OFFICEID plus
 * OPERATIONSPACE. The public constructor calls BuildDataTables to create the three columns, set
 * the key and attach the table. The serialization constructor leaves construction to the base
 * DataSet, which restores schema and rows from the stream.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.OperationInfo {

            #region O_OPERATIONSPACEData

            /// <summary>
            /// O_OPERATIONSPACEData
            /// </summary>
            [Serializable]
            [System.ComponentModel.DesignerCategory("Code")]
            public class O_OPERATIONSPACEData : DataSet {

		#region Constants

                
                /// <summary>
                /// O_OPERATIONSPACE.OFFICEID
                /// </summary>
                public const string O_OPERATIONSPACE_OFFICEID = "OFFICEID";
                
                /// <summary>
                /// O_OPERATIONSPACE.OPERATIONSPACE
                /// </summary>
                public const string O_OPERATIONSPACE_OPERATIONSPACE = "OPERATIONSPACE";
                
                /// <summary>
                /// O_OPERATIONSPACE.SPACESATE
                /// </summary>
                public const string O_OPERATIONSPACE_SPACESATE = "SPACESATE";
		
		#endregion
                private System.Data.DataTable	table;
                private System.Data.DataColumn	col;
                private System.Collections.ArrayList	list;
                #region Constructor
        	
                /// <summary>
                /// BuildDataTables is not called here, since the restored table already exists and
                /// a second Tables.Add of the same name would be rejected.
                /// </summary>
                private O_OPERATIONSPACEData(SerializationInfo info, StreamingContext context)
                    : base(info, context) {
                    //Required for serialization
                }

                public O_OPERATIONSPACEData() {
                    this.BuildDataTables();
                }
	
                #endregion
                
                private void BuildDataTables() {

            // 
            // O_OPERATIONSPACE
            //
            			table =	new System.Data.DataTable("O_OPERATIONSPACE");
			
                                table.Columns.Add(O_OPERATIONSPACE_OFFICEID, typeof(System.String));
                                table.Columns.Add(O_OPERATIONSPACE_OPERATIONSPACE, typeof(System.String));
                                // SPACESATE is Int32, so a string such as "1" is converted on
                                // assignment, while a non-numeric value is rejected.
                                table.Columns.Add(O_OPERATIONSPACE_SPACESATE, typeof(System.Int32));


			list = new System.Collections.ArrayList();
			col = table.Columns[O_OPERATIONSPACE_OFFICEID];
			list.Add(col);
			col = table.Columns[O_OPERATIONSPACE_OPERATIONSPACE];
			list.Add(col);
			
			// One OFFICEID value may appear on many rows, but each OFFICEID and OPERATIONSPACE
			// pair may appear only once. Find(new object[] { officeId, space }) must pass its
			// values in this order.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			
   			Tables.Add(table);
		}
		
	
            }

            #endregion
}
