using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_OPERATOR and T_OPERATOR_PRIVILEGE tables, with the columns that OperatorDAO writes.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperatorData : DataSet
	{
		#region T_OPERATOR
		public const string T_OPERATOR_USERID = "USERID";
		public const string T_OPERATOR_OPERATORNAME = "OPERATORNAME";
		public const string T_OPERATOR_OPERATORID = "OPERATORID";
		public const string T_OPERATOR_CODENO = "CODENO";
		public const string T_OPERATOR_CANWESTMED = "CANWESTMED";
		public const string T_OPERATOR_WESTMEDSTORE = "WESTMEDSTORE";
		public const string T_OPERATOR_CHINESEMEDSTORE = "CHINESEMEDSTORE";
		public const string T_OPERATOR_PATENTMEDSTORE = "PATENTMEDSTORE";
		public const string T_OPERATOR_MATERIALSTORE = "MATERIALSTORE";
		public const string T_OPERATOR_PASSWORD = "PASSWORD";
		public const string T_OPERATOR_CANCHINESEMED = "CANCHINESEMED";
		public const string T_OPERATOR_CANPATENTMED = "CANPATENTMED";
		public const string T_OPERATOR_CANMATERIAL = "CANMATERIAL";
		public const string T_OPERATOR_ROLEID = "ROLEID";
		public const string T_OPERATOR_ACCEPTMSGTYPE = "ACCEPTMSGTYPE";
		#endregion

		#region T_OPERATOR_PRIVILEGE
		public const string T_OPERATOR_PRIVILEGE_OPERATORID = "OPERATORID";
		public const string T_OPERATOR_PRIVILEGE_NODEID = "NODEID";
		public const string T_OPERATOR_PRIVILEGE_PRIVID = "PRIVID";
		public const string T_OPERATOR_PRIVILEGE_PARENTNODE = "PARENTNODE";
		public const string T_OPERATOR_PRIVILEGE_ISENDNODE = "ISENDNODE";
		public const string T_OPERATOR_PRIVILEGE_ISTOOLBAR = "ISTOOLBAR";
		public const string T_OPERATOR_PRIVILEGE_BARCAPTION = "BARCAPTION";
		public const string T_OPERATOR_PRIVILEGE_BARORDER = "BARORDER";
		#endregion

		DataTable table = null;

		public OperatorData()
		{
			BuildDataTables();
		}

		protected OperatorData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_OPERATOR");
			table.Columns.Add(T_OPERATOR_USERID, typeof(string));
			table.Columns.Add(T_OPERATOR_OPERATORNAME, typeof(string));
			table.Columns.Add(T_OPERATOR_OPERATORID, typeof(string));
			table.Columns.Add(T_OPERATOR_CODENO, typeof(string));
			table.Columns.Add(T_OPERATOR_CANWESTMED, typeof(int));
			table.Columns.Add(T_OPERATOR_WESTMEDSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_CHINESEMEDSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_PATENTMEDSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_MATERIALSTORE, typeof(string));
			table.Columns.Add(T_OPERATOR_PASSWORD, typeof(string));
			table.Columns.Add(T_OPERATOR_CANCHINESEMED, typeof(int));
			table.Columns.Add(T_OPERATOR_CANPATENTMED, typeof(int));
			table.Columns.Add(T_OPERATOR_CANMATERIAL, typeof(int));
			table.Columns.Add(T_OPERATOR_ROLEID, typeof(string));
			table.Columns.Add(T_OPERATOR_ACCEPTMSGTYPE, typeof(string));
			Tables.Add(table);

			table = new DataTable("T_OPERATOR_PRIVILEGE");
			table.Columns.Add(T_OPERATOR_PRIVILEGE_OPERATORID, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_NODEID, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_PRIVID, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_PARENTNODE, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_ISENDNODE, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_ISTOOLBAR, typeof(int));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_BARCAPTION, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_BARORDER, typeof(int));
			Tables.Add(table);
		}
	}
}
