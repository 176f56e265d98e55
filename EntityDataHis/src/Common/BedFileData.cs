/*
 * Describes the shape of a bed record set as a DataSet. The public constructor gives it one table,
 * H_BED_FILE, with ten typed columns and a primary key made of OFFICEID and then BEDID. The string
 * constants are the column names callers index rows with. The serialization constructor restores
 * the tables from the serialized data instead, so it never runs BuildDataTables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace EntityData.His.Common {
	/// <summary>
	/// Note:病区床位信息
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
    public class BedFileData : System.Data.DataSet 
	{
		#region 表字段属性

        public const string H_BED_FILE_OFFICEID = "OFFICEID";

        public const string H_BED_FILE_BEDID = "BEDID";

        public const string H_BED_FILE_BEDSTATE = "BEDSTATE";

        public const string H_BED_FILE_ADDBED = "ADDBED";

        public const string H_BED_FILE_ROLLITEM = "ROLLITEM";

        public const string H_BED_FILE_BEDISUSE = "BEDISUSE";

        public const string H_BED_FILE_OFFICE = "OFFICE";

        public const string H_BED_FILE_ITEMID = "ITEMID";

        public const string H_BED_FILE_CHARGEITEM = "CHARGEITEM";

        public const string H_BED_FILE_FIXEDCHARGE = "FIXEDCHARGE";

        public const string H_BED_FILE_ROLLITEMID = "ROLLITEMID";

        public const string H_BED_FILE_BEDTYPE = "BEDTYPE";

		#endregion 

        /// <summary>
        /// These scratch fields are filled only by BuildDataTables and stay null in an instance
        /// made through the serialization constructor.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
		
		#region 构造和重构方法
        private BedFileData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
		{
		}
        public BedFileData()
        {
            this.BuildDataTables();
            // This runs after the table is added, so the setting reaches H_BED_FILE, and key
            // lookups and uniqueness checks treat BEDID "A1" and "a1" as different beds.
            this.CaseSensitive = true;
        }
		
		/// <summary>
		/// 构建表
		/// </summary>
		private void BuildDataTables()
		{
            table = new DataTable("H_BED_FILE");
			table.Columns.Add(H_BED_FILE_OFFICEID, typeof(string));
			table.Columns.Add(H_BED_FILE_BEDID, typeof(string));
			// BEDSTATE, ADDBED, BEDISUSE and FIXEDCHARGE are Decimal, so any value assigned to
			// them must convert to a number.
			table.Columns.Add(H_BED_FILE_BEDSTATE, typeof(Decimal));
			table.Columns.Add(H_BED_FILE_ADDBED, typeof(Decimal));
			table.Columns.Add(H_BED_FILE_ROLLITEM, typeof(string));
			table.Columns.Add(H_BED_FILE_BEDISUSE, typeof(Decimal));
			table.Columns.Add(H_BED_FILE_FIXEDCHARGE, typeof(Decimal));
			table.Columns.Add(H_BED_FILE_OFFICE, typeof(string));
			table.Columns.Add(H_BED_FILE_ROLLITEMID, typeof(string));
			table.Columns.Add(H_BED_FILE_BEDTYPE, typeof(string));



            list = new ArrayList();
            col = table.Columns[H_BED_FILE_OFFICEID];
            list.Add(col);
            col = table.Columns[H_BED_FILE_BEDID];
            list.Add(col);

			// The key order is OFFICEID then BEDID, so Rows.Find takes new object[] { officeId,
			// bedId }. Both columns reject null, and a second row with the same pair is refused.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            Tables.Add(table);
		}
		
		#endregion

	}
}
