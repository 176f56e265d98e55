/*
 * Builds a typed DataSet holding one empty table, T_LEECHDOM_PACK, whose six columns are named by
 * the public constants so callers can reach them without spelling column names. The public
 * constructor creates the table and makes LEECHDOMPACKID its primary key. The serialization
 * constructor only passes its arguments to DataSet and leaves the tables to come from the
 * serialized data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using SystemFramework;


namespace EntityData.His.Common
{
    /// <summary>
    /// 单价组合（T_LEECHDOM_PACK）
    /// </summary>
    [DesignerCategory("Code")]
    [Serializable]
    public class LeechdomPackData : DataSet
    {

    
    /// <summary>
    /// 属性 单价组合序号
    /// </summary>
    public const string T_LEECHDOM_PACK_LEECHDOMPACKID = "LEECHDOMPACKID";

    /// <summary>
    /// 属性 单价组合编码
    /// </summary>
    public const string T_LEECHDOM_PACK_CODENO = "CODENO";

    /// <summary>
    /// 属性 汉字拼音码
    /// </summary>
    public const string T_LEECHDOM_PACK_SPELLNO = "SPELLNO";

    /// <summary>
    /// 属性 用户自定义码
    /// </summary>
    public const string T_LEECHDOM_PACK_CUSTOMNO = "CUSTOMNO";

    /// <summary>
    /// 属性 汉字五笔码
    /// </summary>
    public const string T_LEECHDOM_PACK_STROKENO = "STROKENO";

    /// <summary>
    /// 属性 单价组合名称
    /// </summary>
    public const string T_LEECHDOM_PACK_LEECHDOMPACK = "LEECHDOMPACK";

    private DataTable table;
    private DataColumn col;
    private global::System.Collections.ArrayList list;


    private LeechdomPackData(SerializationInfo info, StreamingContext context)
    : base(info, context)
    {

    }

    public LeechdomPackData()
    {
            this.BuildDataTables();
    }

    private void BuildDataTables()   
    {
        table = new DataTable("T_LEECHDOM_PACK");
    //字段: 单价组合序号
    table.Columns.Add(T_LEECHDOM_PACK_LEECHDOMPACKID, typeof(decimal));
    //字段: 单价组合编码
    table.Columns.Add(T_LEECHDOM_PACK_CODENO, typeof(string));
    //字段: 汉字拼音码
    table.Columns.Add(T_LEECHDOM_PACK_SPELLNO, typeof(string));
    //字段: 用户自定义码
    table.Columns.Add(T_LEECHDOM_PACK_CUSTOMNO, typeof(string));
    //字段: 汉字五笔码
    table.Columns.Add(T_LEECHDOM_PACK_STROKENO, typeof(string));
    //字段: 单价组合名称
    table.Columns.Add(T_LEECHDOM_PACK_LEECHDOMPACK, typeof(string));

    list = new global::System.Collections.ArrayList();
    col = table.Columns[T_LEECHDOM_PACK_LEECHDOMPACKID];
    list.Add(col);
    // Setting the key through a DataColumn array makes LEECHDOMPACKID unique and non-null. Adding
    // two rows that both hold 5 in that column therefore throws a ConstraintException, and so does
    // a row that leaves it empty.
    table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
    Tables.Add(table);
    }
}
}
