/*
 * Defines a DataSet with one table, T_DEPT_INVENTORY, holding a department's per-item stock count.
 * Each row carries prices, the system and counted stock, the difference, and descriptive item and
 * office fields. The public constructor adds 28 columns and a three-part key on ID, department and
 * date, then adds the table to Tables. The private serialization constructor leaves the schema and
 * rows to the DataSet base and builds nothing.
 */
namespace EntityData.His.Storeroom
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	

	///<summary>
	///DeptInventoryData 表示科室库存数据
	///</summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class DeptInventoryData : DataSet
	{
		//T_DEPT_INVENTORY表
		public const string T_DEPT_INVENTORY_ID = "ID";
		public const string T_DEPT_INVENTORY_INVENTORYDATE = "INVENTORYDATE";
		public const string T_DEPT_INVENTORY_INVENTORYDEPTID= "INVENTORYDEPTID";
		public const string T_DEPT_INVENTORY_LEECHDOMNO= "LEECHDOMNO";
		public const string T_DEPT_INVENTORY_BATCHSERIAL= "BATCHSERIAL";
		public const string T_DEPT_INVENTORY_BUYPRICE= "BUYPRICE";
		public const string T_DEPT_INVENTORY_WHOLESALEPRICE= "WHOLESALEPRICE";
		public const string T_DEPT_INVENTORY_RETAILPRICE= "RETAILPRICE";
		public const string T_DEPT_INVENTORY_EXISTINGSTORAGE= "EXISTINGSTORAGE";
		public const string T_DEPT_INVENTORY_FACTSTORAGE= "FACTSTORAGE";
		public const string T_DEPT_INVENTORY_PUTPLACE= "PUTPLACE";
		public const string T_DEPT_INVENTORY_OPERATORID= "OPERATORID";
		public const string T_DEPT_INVENTORY_AUDITINGPERSONID= "AUDITINGPERSONID";
		public const string T_DEPT_INVENTORY_MINUSVALUE= "MINUSVALUE";
		public const string T_DEPT_INVENTORY_ADJUSTMARK= "ADJUSTMARK";
		public const string T_DEPT_INVENTORY_LEECHDOMNAME = "LEECHDOMNAME";
		public const string T_DEPT_INVENTORY_SPECS = "SPECS";
		public const string T_DEPT_INVENTORY_PACK = "PACK";
		public const string T_DEPT_INVENTORY_UNIT = "UNIT";
		public const string T_DEPT_INVENTORY_PRODUCTAREA = "PRODUCTAREA";
		public const string T_DEPT_INVENTORY_CHANGERATIO = "CHANGERATIO";
		public const string T_DEPT_INVENTORY_OFFICE = "OFFICE";
		public const string T_DEPT_INVENTORY_OFFICETYPE = "OFFICETYPE";
		public const string T_DEPT_INVENTORY_DEPARTMENT = "DEPARTMENT";
		public const string T_DEPT_INVENTORY_PACKEXISTINGSTORAGE = "PACKEXISTINGSTORAGE";
		public const string T_DEPT_INVENTORY_PACKFACTSTORAGE = "PACKFACTSTORAGE";
		public const string T_DEPT_INVENTORY_OFFICEAMOUNT = "OFFICEAMOUNT";
		public const string T_DEPT_INVENTORY_MINUSVALUEPACK = "MINUSVALUEPACK";

		
		/// <summary>
		/// Build-time scratch state. After construction, table refers to the same object as
		/// Tables[0].
		/// </summary>
		private DataTable table = null;
		private DataColumn col = null;
		private System.Collections.ArrayList list;

		///<summary>
		///DeptInventoryData用到的runtime相关方法
		///</summary>
		private DeptInventoryData (SerializationInfo info, StreamingContext context) : 
			base(info,context)
		{
		}
		
		///<summary>
		///DeptInventoryData构造函数
		///</summary>
		public DeptInventoryData () 
		{
			BuildDataTables();
		}

		/// <summary>
		/// 初始化DataSet结构（根据DeptInventoryData的字段生成DataTable）
		/// </summary>
		private void BuildDataTables () 
		{			
			// 
			// T_DEPT_INVENTORY
			// 
			table = new DataTable("T_DEPT_INVENTORY");
			// The local alias refers to the same collection as table.Columns, so every Add below
			// changes the table directly.
			DataColumnCollection columns = table.Columns;
			DataColumn dtId = columns.Add(T_DEPT_INVENTORY_ID, typeof(System.String));
			//表头档要好区分 
			columns.Add(T_DEPT_INVENTORY_INVENTORYDATE, typeof(System.DateTime));
			columns.Add(T_DEPT_INVENTORY_INVENTORYDEPTID, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_LEECHDOMNO, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_BATCHSERIAL, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_BUYPRICE, typeof(System.Decimal));
			columns.Add(T_DEPT_INVENTORY_WHOLESALEPRICE, typeof(System.Decimal));
			columns.Add(T_DEPT_INVENTORY_RETAILPRICE, typeof(System.Decimal));
			// The system stock and the counted stock are both Decimal, which allows fractional
			// quantities.
			columns.Add(T_DEPT_INVENTORY_EXISTINGSTORAGE, typeof(System.Decimal));
			columns.Add(T_DEPT_INVENTORY_FACTSTORAGE, typeof(System.Decimal));
			columns.Add(T_DEPT_INVENTORY_PUTPLACE, typeof(System.String));
			//表尾档
			columns.Add(T_DEPT_INVENTORY_OPERATORID, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_AUDITINGPERSONID, typeof(System.String));
			// MINUSVALUE is Decimal, while its MINUSVALUEPACK counterpart below is String.
			columns.Add(T_DEPT_INVENTORY_MINUSVALUE, typeof(System.Decimal));
			// ADJUSTMARK holds an Int32 code.
			columns.Add(T_DEPT_INVENTORY_ADJUSTMARK, typeof(System.Int32));
			columns.Add(T_DEPT_INVENTORY_LEECHDOMNAME, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_SPECS, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_PACK, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_UNIT, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_PRODUCTAREA, typeof(System.String));
			// CHANGERATIO is Decimal, so non-integer ratios are kept exactly.
			columns.Add(T_DEPT_INVENTORY_CHANGERATIO, typeof(System.Decimal));
			columns.Add(T_DEPT_INVENTORY_OFFICE, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_OFFICETYPE, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_DEPARTMENT, typeof(System.String));
			// The PACK-prefixed storage values are String columns, so arithmetic on them needs a
			// parse first, and they sort as text.
			columns.Add(T_DEPT_INVENTORY_PACKEXISTINGSTORAGE, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_PACKFACTSTORAGE, typeof(System.String));
			columns.Add(T_DEPT_INVENTORY_MINUSVALUEPACK, typeof(System.String));
			// OFFICEAMOUNT is added last, giving it ordinal 27, even though its constant is
			// declared before MINUSVALUEPACK (ordinal 26).
			columns.Add(T_DEPT_INVENTORY_OFFICEAMOUNT, typeof(System.Decimal));

			// The key order is ID, INVENTORYDEPTID, INVENTORYDATE, which is not the column order.
			// Rows.Find must be given new object[] { id, deptId, date } in that sequence.
			list = new System.Collections.ArrayList();
			col = table.Columns[T_DEPT_INVENTORY_ID];
			list.Add(col);
			col = table.Columns[T_DEPT_INVENTORY_INVENTORYDEPTID];
			list.Add(col);
			col = table.Columns[T_DEPT_INVENTORY_INVENTORYDATE];
			list.Add(col);
			// The three key columns become non-null. LEECHDOMNO and BATCHSERIAL are not part of
			// the key, so two rows that share ID, department and date collide with
			// ConstraintException even when their items differ.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)); 

			Tables.Add(table);
		}
	}
}
