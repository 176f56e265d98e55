/*
 * Builds a DataSet with one table, H_HOSTRANSFERCHARGEUPVOUCHER, keyed on the int CHARGEUPID
 * column, which is the fifth column added, not the first. The public constructor runs
 * BuildDataTables. The serialization constructor lets the base DataSet restore the table. Callers
 * read cells by the constants below.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// HosTransferChargeUpVoucherData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class HosTransferChargeUpVoucherData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// Deserialization path: the base constructor restores the table, so BuildDataTables is not
		/// called here.
		/// </summary>
		private HosTransferChargeUpVoucherData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public HosTransferChargeUpVoucherData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("H_HOSTRANSFERCHARGEUPVOUCHER");
        
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_VOUCHERTYPE, typeof(string));
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_COLLECTDATE, typeof(DateTime));
			// MONEY and PRESENTPERIODBALANCE are decimal, so amounts are stored exactly.
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_MONEY, typeof(decimal));
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_PRESENTPERIODBALANCE, typeof(decimal));
			// CHARGEUPID and VOUCHERNO are int; only CHARGEUPID is part of the key, so VOUCHERNO
			// may repeat across rows.
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_CHARGEUPID, typeof(int));
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_VOUCHERNO, typeof(int));
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_HOSTRANSFERCHARGEUPVOUCHER_OPERATORID, typeof(string));
			
			list = new ArrayList();
			// The key is looked up by name, so the position of CHARGEUPID in the column list does
			// not matter.
			col = table.Columns[H_HOSTRANSFERCHARGEUPVOUCHER_CHARGEUPID];
			list.Add(col);			
			// CHARGEUPID becomes unique and non-null; Rows.Find takes an int.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);



		}
		#endregion

		/// <summary>
		/// These values are the column names used to build and index the table.
		/// </summary>
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_VOUCHERTYPE= "VOUCHERTYPE";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_COLLECTDATE= "COLLECTDATE";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_MONEY= "MONEY";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_PRESENTPERIODBALANCE= "PRESENTPERIODBALANCE";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_CHARGEUPID= "CHARGEUPID";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_VOUCHERNO= "VOUCHERNO";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_OPERATEDATE= "OPERATEDATE";
		public const string H_HOSTRANSFERCHARGEUPVOUCHER_OPERATORID= "OPERATORID";
		
	}
}
