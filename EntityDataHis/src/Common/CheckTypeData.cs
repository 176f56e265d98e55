using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using SystemFramework;


namespace EntityData.His.Common
{
    /// <summary>
    /// 检查类型表（T_CHECK_TYPE）
    /// </summary>
    [DesignerCategory("Code")]
    [Serializable]
    public class CheckTypeData : DataSet
    {

    
    /// <summary>
    /// 属性 检查类型ID
    /// </summary>
    public const string T_CHECK_TYPE_CHECKID = "CHECKID";

    /// <summary>
    /// 属性 编码
    /// </summary>
    public const string T_CHECK_TYPE_CODENO = "CODENO";

    /// <summary>
    /// 属性 拼音码
    /// </summary>
    public const string T_CHECK_TYPE_SPELLNO = "SPELLNO";

    /// <summary>
    /// 属性 自定义码
    /// </summary>
    public const string T_CHECK_TYPE_CUSTOMNO = "CUSTOMNO";

    /// <summary>
    /// 属性 检查类型 体检 病房 门诊 急诊
    /// </summary>
    public const string T_CHECK_TYPE_CHECKTYPE = "CHECKTYPE";

    private DataTable table;
    private DataColumn col;
    private global::System.Collections.ArrayList list;


    /// <summary>
    /// This is the deserialization constructor. It skips BuildDataTables and uses the serialized
    /// schema instead.
    /// </summary>
    private CheckTypeData(SerializationInfo info, StreamingContext context)
    : base(info, context)
    {

    }

    public CheckTypeData()
    {
            this.BuildDataTables();
    }

    private void BuildDataTables()   
    {
        // CHECKTYPE is free text. Per its comment it covers physical exam, ward, outpatient and
        // emergency.
        table = new DataTable("T_CHECK_TYPE");
    //字段: 检查类型ID
    table.Columns.Add(T_CHECK_TYPE_CHECKID, typeof(string));
    //字段: 编码
    table.Columns.Add(T_CHECK_TYPE_CODENO, typeof(string));
    //字段: 拼音码
    table.Columns.Add(T_CHECK_TYPE_SPELLNO, typeof(string));
    //字段: 自定义码
    table.Columns.Add(T_CHECK_TYPE_CUSTOMNO, typeof(string));
    //字段: 检查类型 体检 病房 门诊 急诊
    table.Columns.Add(T_CHECK_TYPE_CHECKTYPE, typeof(string));

    // The key is the single string column CHECKID. With the default CaseSensitive of false, IDs
    // that differ only in case collide.
    list = new global::System.Collections.ArrayList();
    col = table.Columns[T_CHECK_TYPE_CHECKID];
    list.Add(col);
    table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
    // Callers reach the table by the name "T_CHECK_TYPE".
    Tables.Add(table);
    }
}
}
