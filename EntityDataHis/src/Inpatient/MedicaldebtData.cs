/*
 * Builds a DataSet with one table, H_MEDICALDEBT, from seven columns named by the constants below,
 * and sets no primary key. The public constructor creates the schema; the private one lets the
 * base DataSet restore it on deserialization.
 */
using System;
using System.Data;
using System.Xml.Serialization; 

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// MedicaldebtData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class MedicaldebtData : DataSet
	{
		#region private variables


		private DataTable table;
		#endregion

		#region constructor
		/// <summary>
		/// The base constructor restores the table, so the schema is not rebuilt.
		/// </summary>
		private MedicaldebtData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public MedicaldebtData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("H_MEDICALDEBT");
        
			table.Columns.Add(H_MEDICALDEBT_INHOSID, typeof(string));
			table.Columns.Add(H_MEDICALDEBT_MEDICALDEBTPROJECT, typeof(string));
			// MEDICALDEBTMONEY is decimal, so amounts are stored exactly.
			table.Columns.Add(H_MEDICALDEBT_MEDICALDEBTMONEY, typeof(decimal));
			table.Columns.Add(H_MEDICALDEBT_OPERATOR, typeof(string));
			table.Columns.Add(H_MEDICALDEBT_OPERATETIME, typeof(DateTime));
			table.Columns.Add(H_MEDICALDEBT_MEMO, typeof(string));
			table.Columns.Add(H_MEDICALDEBT_INHOSTIMES, typeof(int));
			
			// With no primary key, several rows may share an INHOSID, and Rows.Find throws
			// MissingPrimaryKeyException, so lookups need Select or a scan.
			this.Tables.Add(table);
		}
		#endregion

		/// <summary>
		/// Each value is the name of the column it stands for.
		/// </summary>
		public const string H_MEDICALDEBT_INHOSID= "INHOSID";
		public const string H_MEDICALDEBT_MEDICALDEBTPROJECT= "MEDICALDEBTPROJECT";
		public const string H_MEDICALDEBT_MEDICALDEBTMONEY= "MEDICALDEBTMONEY";
		public const string H_MEDICALDEBT_OPERATOR= "OPERATOR";
		public const string H_MEDICALDEBT_OPERATETIME= "OPERATETIME";
		public const string H_MEDICALDEBT_MEMO= "MEMO";
		public const string H_MEDICALDEBT_INHOSTIMES= "INHOSTIMES";
		
	}
}
