/*
 * Builds a DataSet that holds one table, PER_BONUSOBJECT, whose seven columns are named by the
 * public constants, so callers read and write rows through these names instead of literal strings.
 * The public constructor creates the schema and sets a four-column composite primary key. The
 * serialization constructor passes the stream to the DataSet base constructor and does not call
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace EntityData.His.Performance
{
    /// <summary>
    /// 奖金分配对象
    /// </summary>
    [Serializable][DesignerCategory("Code")]
	public class BonusObjectData : DataSet
    {
        //PER_BonusObject字段
            public const string PER_BONUSOBJECT_FORMSID="FORMSID";
            public const string PER_BONUSOBJECT_FORMSNAME="FORMSNAME";
            public const string PER_BONUSOBJECT_HEADID="HEADID";
            public const string PER_BONUSOBJECT_HEADNAME = "HEADNAME";
            public const string PER_BONUSOBJECT_OBJECTTYPE="OBJECTTYPE";
            public const string PER_BONUSOBJECT_BONUSOBJECT = "BONUSOBJECT";
            public const string PER_BONUSOBJECT_BONUSOBJECTNAME = "BONUSOBJECTNAME";
        //PER_BonusObject属性
        private DataTable tb_BonusObject;
        /// <summary>
        /// Scratch fields that BuildDataTables uses while it collects the key columns.
        /// </summary>
        private DataColumn col;
        private ArrayList list;
        
        public BonusObjectData()
        {BuildDataTables();}
        /// <summary>
        /// Initializes a new instance of the BonusObjectData class with the specified SerializationInfo and StreamingContext.
        /// </summary>
        BonusObjectData(SerializationInfo info, StreamingContext context) : base(info, context) {}
        private void BuildDataTables()
        {
            // The order of these Add calls sets the column ordinals, not the order of the
            // constants. OBJECTTYPE is ordinal 0 even though its constant is declared fifth, so
            // any index-based access must follow this list.
            tb_BonusObject = new DataTable("PER_BONUSOBJECT");
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_OBJECTTYPE,typeof(int)));
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_FORMSID, typeof(int)));
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_FORMSNAME,typeof(string)));
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_HEADID,typeof(int)));
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_HEADNAME,typeof(string)));
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_BONUSOBJECT,typeof(string)));
            tb_BonusObject.Columns.Add(new DataColumn(PER_BONUSOBJECT_BONUSOBJECTNAME,typeof(string)));
            list = new ArrayList();
            // The key is OBJECTTYPE, FORMSID, HEADID and BONUSOBJECT taken together. Two rows may
            // share any three of these values, but a row that repeats all four throws
            // ConstraintException when added. Setting PrimaryKey also makes these four columns
            // reject null.
            col=tb_BonusObject.Columns[PER_BONUSOBJECT_OBJECTTYPE];
            list.Add(col);
            col=tb_BonusObject.Columns[PER_BONUSOBJECT_FORMSID];
            list.Add(col);
            col=tb_BonusObject.Columns[PER_BONUSOBJECT_HEADID];
            list.Add(col);
            col = tb_BonusObject.Columns[PER_BONUSOBJECT_BONUSOBJECT];
            list.Add(col);
            tb_BonusObject.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            // The table is added only after its key is set, and callers find it as
            // Tables["PER_BONUSOBJECT"] or Tables[0].
            Tables.Add(tb_BonusObject);            
        }
	}
}
