/*
 * Defines an untyped DataSet with one table, YBJK_CORRESPONDINGITEM, whose sixteen columns include
 * paired HIS and YB item columns. The public constructor builds the columns and a three-column
 * primary key before adding the table, and the serialization constructor leaves table creation to
 * the DataSet base. Callers address columns through the string constants, which are declared in a
 * different order from the columns but name the same sixteen.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class YbjkCorrespondingItemData : DataSet
    {
        // Fields
        public const string YBJK_CORRESPONDINGITEM_FLAG = "FLAG";
        public const string YBJK_CORRESPONDINGITEM_ITEMDATAHIS = "ITEMDATAHIS";
        public const string YBJK_CORRESPONDINGITEM_ITEMDATAYB = "ITEMDATAYB";
        public const string YBJK_CORRESPONDINGITEM_ITEMMEMO = "ITEMMEMO";
        public const string YBJK_CORRESPONDINGITEM_ITEMNAMEHIS = "ITEMNAMEHIS";
        public const string YBJK_CORRESPONDINGITEM_ITEMNAMEYB = "ITEMNAMEYB";
        public const string YBJK_CORRESPONDINGITEM_ITEMNOHIS = "ITEMNOHIS";
        public const string YBJK_CORRESPONDINGITEM_ITEMNOYB = "ITEMNOYB";
        public const string YBJK_CORRESPONDINGITEM_ITEMTYPE = "ITEMTYPE";
        public const string YBJK_CORRESPONDINGITEM_REIMBURSEID = "REIMBURSEID";
        public const string YBJK_CORRESPONDINGITEM_SCALESELF = "SCALESELF";
        public const string YBJK_CORRESPONDINGITEM_RETAILPRICE = "RETAILPRICE";
        public const string YBJK_CORRESPONDINGITEM_SPECS = "SPECS";
        public const string YBJK_CORRESPONDINGITEM_FPXMMCYB = "FPXMMCYB";
        public const string YBJK_CORRESPONDINGITEM_FPXMBH = "FPXMBH";
        public const string YBJK_CORRESPONDINGITEM_YBXMYB = "YBXMYB";
        private DataColumn col;
        private ArrayList list;
        private DataTable table;

        // Methods
        public YbjkCorrespondingItemData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// Deserialization path. BuildDataTables is skipped, and the private fields stay null.
        /// </summary>
        private YbjkCorrespondingItemData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("YBJK_CORRESPONDINGITEM");
            this.table.Columns.Add("FLAG", typeof(string));
            // Numeric types vary by column: decimal for the two ITEMDATA columns, short for
            // REIMBURSEID and FPXMBH, and double for SCALESELF and RETAILPRICE. A value outside
            // the short range, such as 40000, is rejected when stored in a short column.
            this.table.Columns.Add("ITEMDATAHIS", typeof(decimal));
            this.table.Columns.Add("ITEMDATAYB", typeof(decimal));
            this.table.Columns.Add("ITEMMEMO", typeof(string));
            this.table.Columns.Add("ITEMNAMEHIS", typeof(string));
            this.table.Columns.Add("ITEMNAMEYB", typeof(string));
            this.table.Columns.Add("ITEMNOHIS", typeof(string));
            this.table.Columns.Add("ITEMNOYB", typeof(string));
            this.table.Columns.Add("ITEMTYPE", typeof(string));
            this.table.Columns.Add("REIMBURSEID", typeof(short));
            this.table.Columns.Add("SCALESELF", typeof(double));
            this.table.Columns.Add("SPECS", typeof(string));
            this.table.Columns.Add("RETAILPRICE", typeof(double));
            this.table.Columns.Add("FPXMMCYB", typeof(string));
            this.table.Columns.Add("FPXMBH", typeof(short));
            this.table.Columns.Add("YBXMYB", typeof(string));
            // Key order is ITEMTYPE, ITEMNOHIS, ITEMNAMEHIS, and each is looked up only after
            // every column exists.
            this.list = new ArrayList();
            this.col = this.table.Columns["ITEMTYPE"];
            this.list.Add(this.col);
            this.col = this.table.Columns["ITEMNOHIS"];
            this.list.Add(this.col);
            this.col = this.table.Columns["ITEMNAMEHIS"];
            this.list.Add(this.col);
            // The key forbids nulls in these three columns and duplicates of their combination.
            // Two rows with the same ITEMTYPE and ITEMNOHIS but different ITEMNAMEHIS are both
            // allowed.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
            base.Tables.Add(this.table);
        }
    }
}
