/*
 * Builds a DataSet with one table, H_CAUTIONER, keyed on an int ID column that is separate from
 * the string CAUTIONERID. The public constructor runs BuildDataTables to add eleven typed columns
 * and the key. The serialization constructor lets the base DataSet restore the table. Callers
 * index rows by the constants below.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// CautionerData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class CautionerData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// The base constructor restores tables from the serialized data, so the schema is not
		/// rebuilt here.
		/// </summary>
		private CautionerData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public CautionerData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("H_CAUTIONER");
        
			// The key column is int, so Rows.Find must be given an int such as 7, not the string
			// "7".
			table.Columns.Add(H_CAUTIONER_ID, typeof(int));
			table.Columns.Add(H_CAUTIONER_CAUTIONERID, typeof(string));
			table.Columns.Add(H_CAUTIONER_INHOSID, typeof(string));
			table.Columns.Add(H_CAUTIONER_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_CAUTIONER_INHOSSTATE, typeof(int));
			// ASSUREMONEY is decimal, so amounts are stored exactly.
			table.Columns.Add(H_CAUTIONER_ASSUREMONEY, typeof(decimal));
			table.Columns.Add(H_CAUTIONER_OPERATORID, typeof(string));
			table.Columns.Add(H_CAUTIONER_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_CAUTIONER_CAUTIONER, typeof(string));
			table.Columns.Add(H_CAUTIONER_REASON, typeof(string));
			table.Columns.Add(H_CAUTIONER_NOTES, typeof(string));
			
			list = new ArrayList();
			col = table.Columns[H_CAUTIONER_ID];
			list.Add(col);			
			// ID becomes unique and non-null, while CAUTIONERID and INHOSID may repeat across
			// rows.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);



		}
		#endregion

		/// <summary>
		/// These values are the column names themselves.
		/// </summary>
		public const string H_CAUTIONER_ID= "ID";
		public const string H_CAUTIONER_CAUTIONERID= "CAUTIONERID";
		public const string H_CAUTIONER_INHOSID= "INHOSID";
		public const string H_CAUTIONER_CURRENTINHOSMARK= "CURRENTINHOSMARK";
		public const string H_CAUTIONER_INHOSSTATE= "INHOSSTATE";
		public const string H_CAUTIONER_ASSUREMONEY= "ASSUREMONEY";
		public const string H_CAUTIONER_OPERATORID= "OPERATORID";
		public const string H_CAUTIONER_OPERATEDATE= "OPERATEDATE";
		public const string H_CAUTIONER_CAUTIONER= "CAUTIONER";
		public const string H_CAUTIONER_REASON= "REASON";
		public const string H_CAUTIONER_NOTES= "NOTES";
	}
}
