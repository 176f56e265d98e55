/*
 * Builds a DataSet with one table, H_CONTRACTOR_BED, keyed on the string CID column, with eight
 * typed columns named by the constants below. The public constructor creates the schema. The
 * private one lets the base DataSet restore it during deserialization.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// ContractorBedData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ContractorBedData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// The base constructor restores the table, so BuildDataTables is skipped and the private
		/// fields stay null.
		/// </summary>
		private ContractorBedData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public ContractorBedData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("H_CONTRACTOR_BED");
        
			table.Columns.Add(H_CONTRACTOR_BED_CID, typeof(string));
			table.Columns.Add(H_CONTRACTOR_BED_INHOSID, typeof(string));
			table.Columns.Add(H_CONTRACTOR_BED_BEDID, typeof(string));
			table.Columns.Add(H_CONTRACTOR_BED_OFFICEID, typeof(string));
			// OPERATORDATE and CONTRACTORTIME are DateTime columns; unset cells hold DBNull.Value.
			table.Columns.Add(H_CONTRACTOR_BED_OPERATORDATE, typeof(DateTime));
			table.Columns.Add(H_CONTRACTOR_BED_MARK, typeof(int));
			table.Columns.Add(H_CONTRACTOR_BED_OPERATORID, typeof(string));
			table.Columns.Add(H_CONTRACTOR_BED_CONTRACTORTIME, typeof(DateTime));
			
			list = new ArrayList();
			col = table.Columns[H_CONTRACTOR_BED_CID];
			list.Add(col);			
			// CID becomes unique and non-null, so only CID, not INHOSID or BEDID, is checked for
			// duplicates.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);



		}
		#endregion

		/// <summary>
		/// Each value here is the name of the column it stands for.
		/// </summary>
		public const string H_CONTRACTOR_BED_CID= "CID";
		public const string H_CONTRACTOR_BED_INHOSID= "INHOSID";
		public const string H_CONTRACTOR_BED_BEDID= "BEDID";
		public const string H_CONTRACTOR_BED_OFFICEID= "OFFICEID";
		public const string H_CONTRACTOR_BED_OPERATORDATE= "OPERATORDATE";
		public const string H_CONTRACTOR_BED_MARK= "MARK";
		public const string H_CONTRACTOR_BED_OPERATORID= "OPERATORID";
		public const string H_CONTRACTOR_BED_CONTRACTORTIME= "CONTRACTORTIME";
	}
}
