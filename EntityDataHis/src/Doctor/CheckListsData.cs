/*
 * Defines a DataSet holding a single table, H_CHECKLISTS, whose 22 columns are named by the public
 * constants and typed in BuildDataTables. The default constructor builds that schema. The
 * serialization constructor instead lets the DataSet base restore the tables from the serialized
 * state. Callers read and write row values through the same constants, so each column name is
 * spelled in one place.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// 住院检查申请: the H_CHECKLISTS table, with the columns that CheckListsDAO reads and writes.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class CheckListsData : System.Data.DataSet
	{
		/// <summary>
		/// Each constant is used both to create its column below and to index row values. Being
		/// const, the value is copied into calling assemblies at compile time, so renaming one
		/// means rebuilding those callers.
		/// </summary>
		public const string H_CHECKLISTS_CHECKLISTNO = "CHECKLISTNO";
		public const string H_CHECKLISTS_CHECKSERIALNUM = "CHECKSERIALNUM";
		public const string H_CHECKLISTS_CHECKOFFICEID = "CHECKOFFICEID";
		public const string H_CHECKLISTS_CHECKITEMID = "CHECKITEMID";
		public const string H_CHECKLISTS_CHECKPURPOSE = "CHECKPURPOSE";
		public const string H_CHECKLISTS_APPLYDOCTORID = "APPLYDOCTORID";
		public const string H_CHECKLISTS_APPLYTIME = "APPLYTIME";
		public const string H_CHECKLISTS_APPLYOFFICEID = "APPLYOFFICEID";
		public const string H_CHECKLISTS_DIAGNOSEID = "DIAGNOSEID";
		public const string H_CHECKLISTS_INHOSID = "INHOSID";
		public const string H_CHECKLISTS_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_CHECKLISTS_AMMOUNT = "AMMOUNT";
		public const string H_CHECKLISTS_UNITPRICE = "UNITPRICE";
		public const string H_CHECKLISTS_TOTALMONEY = "TOTALMONEY";
		public const string H_CHECKLISTS_ISCHARGESTATE = "ISCHARGESTATE";
		public const string H_CHECKLISTS_ISPRECEDENCE = "ISPRECEDENCE";
		public const string H_CHECKLISTS_MEDORDPARENTNO = "MEDORDPARENTNO";
		public const string H_CHECKLISTS_MEDORDCHILDNO = "MEDORDCHILDNO";
		public const string H_CHECKLISTS_EXEMPLAR = "EXEMPLAR";
		public const string H_CHECKLISTS_APPLYSTATE = "APPLYSTATE";
		public const string H_CHECKLISTS_CHECKTYPE = "CHECKTYPE";
		public const string H_CHECKLISTS_REMARK = "REMARK";

		/// <summary>
		/// Used by serialization: the base constructor restores the tables from info.
		/// BuildDataTables is therefore not called here, since it would try to add a second table
		/// named H_CHECKLISTS.
		/// </summary>
		private CheckListsData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		public CheckListsData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		/// No column gets AllowDBNull, a key or a unique constraint, so the table accepts DBNull in
		/// any column and duplicate CHECKLISTNO values. A value stored in a typed column must
		/// convert to that type, or the DataColumn throws.
		/// </summary>
		private void BuildDataTables()
		{
			System.Data.DataTable table;
			table = new System.Data.DataTable("H_CHECKLISTS");
			table.Columns.Add(H_CHECKLISTS_CHECKLISTNO, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_CHECKSERIALNUM, typeof(System.Int32));
			table.Columns.Add(H_CHECKLISTS_CHECKOFFICEID, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_CHECKITEMID, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_CHECKPURPOSE, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_APPLYDOCTORID, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_APPLYTIME, typeof(System.DateTime));
			table.Columns.Add(H_CHECKLISTS_APPLYOFFICEID, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_DIAGNOSEID, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_INHOSID, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_CURRENTINHOSMARK, typeof(System.Int32));
			// AMMOUNT, UNITPRICE and TOTALMONEY are independent Decimal columns; nothing here
			// computes TOTALMONEY from the other two or checks it against them.
			table.Columns.Add(H_CHECKLISTS_AMMOUNT, typeof(System.Decimal));
			table.Columns.Add(H_CHECKLISTS_UNITPRICE, typeof(System.Decimal));
			table.Columns.Add(H_CHECKLISTS_TOTALMONEY, typeof(System.Decimal));
			table.Columns.Add(H_CHECKLISTS_ISCHARGESTATE, typeof(System.Int32));
			table.Columns.Add(H_CHECKLISTS_ISPRECEDENCE, typeof(System.Int32));
			table.Columns.Add(H_CHECKLISTS_MEDORDPARENTNO, typeof(System.Int32));
			table.Columns.Add(H_CHECKLISTS_MEDORDCHILDNO, typeof(System.Int32));
			table.Columns.Add(H_CHECKLISTS_EXEMPLAR, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_APPLYSTATE, typeof(System.Int32));
			table.Columns.Add(H_CHECKLISTS_CHECKTYPE, typeof(System.String));
			table.Columns.Add(H_CHECKLISTS_REMARK, typeof(System.String));
			// The table becomes reachable as Tables["H_CHECKLISTS"] or Tables[0], since it is the
			// only table added.
			this.Tables.Add(table);
		}
	}
}
