/*
 * Builds a DataSet holding one E_PADTYPE table, keyed by PADNAMEID. The parameterless constructor
 * adds nine columns and the key, then attaches the table. A deserialized instance gets its schema
 * from the serialized data instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Summary description for EPadTypeData.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class EPadTypeData : System.Data.DataSet 
	{
		#region Constructors

        /// <summary>
        /// Column name constants; their values are the names stored in the table and used to index
        /// rows.
        /// </summary>
        public const string E_PADTYPE_PADNAMEID = "PADNAMEID";
        public const string E_PADTYPE_PADTYPEID = "PADTYPEID";
        public const string E_PADTYPE_PADNAME = "PADNAME";
        public const string E_PADTYPE_TYPE = "TYPE";
        public const string E_PADTYPE_PADNAMEORDER = "PADNAMEORDER";

        public const string E_PADTYPE_REMARK = "REMARK";
        public const string E_PADTYPE_PADWRITER = "PADWRITER";
        public const string E_PADTYPE_ISFIXED = "ISFIXED";
        public const string E_PADTYPE_PADCONTROLTYPE = "PADCONTROLTYPE";

        DataTable  table = null; 
        DataColumn col = null; 

        System.Collections.ArrayList  list;


        /// <summary>
        /// Used by deserialization only. The base constructor restores the tables, and the private
        /// fields stay null.
        /// </summary>
        private EPadTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
        { 

        }
        
        public EPadTypeData()
        {
            BuildDataTables();
        }

        private void BuildDataTables() {
            table = new DataTable("E_PADTYPE");
            table.Columns.Add(E_PADTYPE_PADNAMEID, typeof(string));
            table.Columns.Add(E_PADTYPE_PADTYPEID, typeof(string));
            table.Columns.Add(E_PADTYPE_PADNAME, typeof(string));
            table.Columns.Add(E_PADTYPE_TYPE, typeof(string));
            // PADNAMEORDER and ISFIXED are int columns; the rest are strings. Sorting a DataView
            // on PADNAMEORDER therefore orders numerically, giving 2 before 10.
            table.Columns.Add(E_PADTYPE_PADNAMEORDER, typeof(int));
            table.Columns.Add(E_PADTYPE_REMARK, typeof(string));
            table.Columns.Add(E_PADTYPE_PADWRITER, typeof(string));
            table.Columns.Add(E_PADTYPE_ISFIXED, typeof(int));
            table.Columns.Add(E_PADTYPE_PADCONTROLTYPE, typeof(string));
        
            list = new System.Collections.ArrayList();
            col = table.Columns[E_PADTYPE_PADNAMEID];
            list.Add(col);
            // PADNAMEID is the sole key. Each id may appear once and cannot be null, so adding a
            // duplicate throws a ConstraintException, and Rows.Find(id) returns the row or null.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            Tables.Add(table);
        }
		#endregion

		#region Properties

		#endregion

		#region Fields
	
		#endregion

	}
}
