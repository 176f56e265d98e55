/*
 * Defines five DataSet subclasses that each build one DataTable with fixed string column names in
 * their public constructor and add it to their own Tables collection. Column names are public
 * constants, so callers read and write rows through them rather than through literals. Four of the
 * sets give their table a primary key by collecting key columns in an ArrayList and converting it
 * to a DataColumn array; PrivilegeItemSetData sets no key. Each class also has a private
 * serialization constructor that passes SerializationInfo to the DataSet base, which restores
 * tables from the serialized data without calling BuildDataTables.
 */
using System.Collections;
using System.Data;
using System;

namespace EntityData.His.Medicare
{
    /// <summary>
    /// Serializable together with the private serialization constructor lets instances be
    /// serialized and rebuilt through the DataSet base.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class YBMedicineInfoKFData : DataSet
    {
        public YBMedicineInfoKFData()
        {
            // Because the table is built here, a new instance already holds the empty
            // YB_MEDICINE_INFO table as Tables[0], ready for filling or merging.
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new DataTable("YB_MEDICINE_INFO");
            table.Columns.Add(YB_MEDICINE_INFO_YPMC, typeof(string));
            table.Columns.Add(YB_MEDICINE_INFO_SFLB, typeof(string));
            table.Columns.Add(YB_MEDICINE_INFO_JX, typeof(string));
            table.Columns.Add(YB_MEDICINE_INFO_SPELLNO, typeof(string));
            table.Columns.Add(YB_MEDICINE_INFO_YPBM, typeof(string));

            list = new ArrayList();
            // YPBM is the only key column: setting PrimaryKey makes it unique and non-null, so a
            // second row with the same YPBM, or a row with no YPBM, throws on add, and Rows.Find
            // takes a single YPBM value.
            col = table.Columns[YB_MEDICINE_INFO_YPBM];
            list.Add(col);
            // ToArray(typeof(DataColumn)) returns an array whose runtime type is DataColumn[],
            // which is why this cast succeeds.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);

        }

        public const string YB_MEDICINE_INFO_YPMC = "YPMC";

        public const string YB_MEDICINE_INFO_SFLB = "SFLB";

        public const string YB_MEDICINE_INFO_JX = "JX";

        public const string YB_MEDICINE_INFO_SPELLNO = "SPELLNO";

        public const string YB_MEDICINE_INFO_YPBM = "YPBM";
        /// <summary>
        /// These fields hold references to objects used only while BuildDataTables runs; they keep
        /// pointing at the last table, column and list afterwards.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        // Methods
        private YBMedicineInfoKFData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class YBBZInfoData : DataSet
    {
        public YBBZInfoData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new DataTable("YB_BZ_INFO");
            table.Columns.Add(YB_BZ_INFO_JBBM, typeof(string));
            table.Columns.Add(YB_BZ_INFO_JBDJ, typeof(string));
            table.Columns.Add(YB_BZ_INFO_JBMC, typeof(string));
            table.Columns.Add(YB_BZ_INFO_JBZL, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE0, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE1, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE2, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE3, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE4, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE5, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE6, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE7, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE8, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PRE9, typeof(string));
            table.Columns.Add(YB_BZ_INFO_PYZJM, typeof(string));
            table.Columns.Add(YB_BZ_INFO_REMARK, typeof(string));
            table.Columns.Add(YB_BZ_INFO_WBZJM, typeof(string));
            table.Columns.Add(YB_BZ_INFO_MEDICARETYPE, typeof(Int32));
            list = new ArrayList();
            col = table.Columns[YB_BZ_INFO_JBBM];
            list.Add(col);
            // The key is composite, JBBM then MEDICARETYPE, so one JBBM may appear once per
            // MEDICARETYPE, and Rows.Find needs both values in that order, e.g. Find(new object[]
            // { "A01", 0 }).
            col = table.Columns[YB_BZ_INFO_MEDICARETYPE];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            // A row added without MEDICARETYPE gets 0 instead of DBNull, which the primary key
            // would reject; the same JBBM added twice that way still collides on the key (JBBM,
            // 0).
            table.Columns[YB_BZ_INFO_MEDICARETYPE].DefaultValue = 0;
            this.Tables.Add(table);

        }

        public const string YB_BZ_INFO_JBBM = "JBBM";

        public const string YB_BZ_INFO_JBDJ = "JBDJ";

        public const string YB_BZ_INFO_JBMC = "JBMC";

        public const string YB_BZ_INFO_JBZL = "JBZL";

        public const string YB_BZ_INFO_PRE0 = "PRE0";

        public const string YB_BZ_INFO_PRE1 = "PRE1";

        public const string YB_BZ_INFO_PRE2 = "PRE2";

        public const string YB_BZ_INFO_PRE3 = "PRE3";

        public const string YB_BZ_INFO_PRE4 = "PRE4";

        public const string YB_BZ_INFO_PRE5 = "PRE5";

        public const string YB_BZ_INFO_PRE6 = "PRE6";

        public const string YB_BZ_INFO_PRE7 = "PRE7";

        public const string YB_BZ_INFO_PRE8 = "PRE8";

        public const string YB_BZ_INFO_PRE9 = "PRE9";

        public const string YB_BZ_INFO_PYZJM = "PYZJM";

        public const string YB_BZ_INFO_REMARK = "REMARK";

        public const string YB_BZ_INFO_WBZJM = "WBZJM";

        public const string YB_BZ_INFO_MEDICARETYPE = "MEDICARETYPE";
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        // Methods
        private YBBZInfoData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class PrivilegeItemSetData : DataSet
    {
        public PrivilegeItemSetData()
        {
            this.BuildDataTables();

        }
        private void BuildDataTables()
        {
            // No primary key is set here, so duplicate PRIVILEGEITEMID rows are accepted and
            // Rows.Find on this table throws MissingPrimaryKeyException.
            table = new DataTable("T_PRIVILEGE_SET");
            table.Columns.Add(PRIVILEGEITEMID, typeof(string));
            table.Columns.Add(PRIVILEGEITEM, typeof(string));
            table.Columns.Add(PRIVILEGESCAL, typeof(Decimal));
            this.Tables.Add(table);
        }

        public const string PRIVILEGEITEM = "PRIVILEGEITEM";
        /// <summary>
        /// The constant's name differs from the column name it holds, so rows must be indexed
        /// through the constant, not by guessing the column name from it.
        /// </summary>
        public const string PRIVILEGESCAL = "PRIVILEGEITEMSCAL";
        public const string PRIVILEGEITEMID = "PRIVILEGEITEMID";
        private DataTable table;

        // Methods
        private PrivilegeItemSetData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// 医保关联表
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class IRalationInHosRegData : DataSet
    {
        public IRalationInHosRegData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new DataTable("I_RALATIONINHOSREG");
            table.Columns.Add(I_RALATIONINHOSREG_INHOSFLOWNO, typeof(string));
            table.Columns.Add(I_RALATIONINHOSREG_INHOSID, typeof(string));
            table.Columns.Add(I_RALATIONINHOSREG_REMARK, typeof(string));
            table.Columns.Add(I_RALATIONINHOSREG_MEDTYPE, typeof(string));
            list = new ArrayList();
            // INHOSFLOWNO alone is the key, so each value may appear in only one row and may not
            // be null.
            col = table.Columns[I_RALATIONINHOSREG_INHOSFLOWNO];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);
        }
        public const string I_RALATIONINHOSREG_INHOSFLOWNO = "INHOSFLOWNO";

        public const string I_RALATIONINHOSREG_INHOSID = "INHOSID";

        public const string I_RALATIONINHOSREG_REMARK = "REMARK";

        public const string I_RALATIONINHOSREG_MEDTYPE = "MEDTYPE";
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        // Methods
        private IRalationInHosRegData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// 病人入院出院方式
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class enterHosModeData : DataSet
    {
        public enterHosModeData()
        {

            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new DataTable("H_ENTHOS_MODE");
            table.Columns.Add(H_ENTHOS_MODE_ID, typeof(string));
            // INHOSTIMES is the only non-string column, so values assigned to it must convert to
            // Int32.
            table.Columns.Add(H_ENTHOS_MODE_INHOSTIMES, typeof(Int32));
            table.Columns.Add(H_ENTHOS_MODE_MEDICTYPE, typeof(string));
            table.Columns.Add(H_ENTHOS_MODE_PATIENTTYPE, typeof(string));
            table.Columns.Add(H_ENTHOS_MODE_STANDARD, typeof(string));
            list = new ArrayList();
            col = table.Columns[H_ENTHOS_MODE_ID];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            this.Tables.Add(table);
        }
        public const string H_ENTHOS_MODE_ID = "ID";

        public const string H_ENTHOS_MODE_INHOSTIMES = "INHOSTIMES";

        public const string H_ENTHOS_MODE_MEDICTYPE = "MEDICTYPE";

        public const string H_ENTHOS_MODE_PATIENTTYPE = "PATIENTTYPE";

        public const string H_ENTHOS_MODE_STANDARD = "STANDARD";

        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// Restores the set from serialized data; the table comes from the serialized schema, not
        /// from BuildDataTables.
        /// </summary>
        private enterHosModeData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
