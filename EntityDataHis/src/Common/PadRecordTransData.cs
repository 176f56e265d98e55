/*
 * Builds a DataSet that holds one table, E_PADRECORD_TRANS, whose columns are named by the public
 * string constants at the end of the class. The public constructor creates the schema through
 * BuildDataTables. The serialization constructor lets the base DataSet restore the tables instead.
 * Callers index rows with the same constants, so each constant's value is the actual column name.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Common
{
	/// <summary>
	/// PadRecordTransData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class PadRecordTransData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// On this deserialization path the base constructor restores the table from the serialized
		/// data, so BuildDataTables is not run and the private fields stay null.
		/// </summary>
		private PadRecordTransData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public PadRecordTransData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("E_PADRECORD_TRANS");
        
			// The order of these calls fixes the column ordinals. Values assigned to a row are
			// converted to each column's type, and cells left unset hold DBNull.Value.
			table.Columns.Add(E_PADRECORD_TRANS_PADRECORDTRANSID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_INHOSID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_INHOSTIMES, typeof(int));
			table.Columns.Add(E_PADRECORD_TRANS_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(E_PADRECORD_TRANS_OUTOFFICEID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_OUTDOCTORID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_INOFFICEID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_INDOCTORID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_OPERATORID, typeof(string));
			table.Columns.Add(E_PADRECORD_TRANS_DEALTIME, typeof(DateTime));
			
			list = new ArrayList();
			col = table.Columns[E_PADRECORD_TRANS_PADRECORDTRANSID];
			list.Add(col);			
			// With PADRECORDTRANSID as the sole key column it becomes unique and non-null, so
			// adding a row with a repeated or missing id throws, and Rows.Find takes one string.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
		#endregion

		public const string E_PADRECORD_TRANS_PADRECORDTRANSID= "PADRECORDTRANSID";
		public const string E_PADRECORD_TRANS_INHOSID= "INHOSID";
		public const string E_PADRECORD_TRANS_INHOSTIMES= "INHOSTIMES";
		public const string E_PADRECORD_TRANS_CURRENTINHOSMARK= "CURRENTINHOSMARK";
		public const string E_PADRECORD_TRANS_OUTOFFICEID= "OUTOFFICEID";
		public const string E_PADRECORD_TRANS_OUTDOCTORID= "OUTDOCTORID";
		public const string E_PADRECORD_TRANS_INOFFICEID= "INOFFICEID";
		public const string E_PADRECORD_TRANS_INDOCTORID= "INDOCTORID";
		public const string E_PADRECORD_TRANS_OPERATORID= "OPERATORID";
		public const string E_PADRECORD_TRANS_DEALTIME= "DEALTIME";
	}
}
