/*
 * Describes fluid intake and output entries as a DataSet with one table, O_LIQUIDMETE, whose nine
 * columns are named by the public constants. The public constructor calls BuildDataTables to
 * create the columns, key the table on NOTEID and add it to Tables. The serialization constructor
 * restores the tables from serialized data instead. Each row holds one intake item and one output
 * item side by side, each with its own amount and unit.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace EntityData.His.Doctor
{
    /// <summary>
///<para targetDbType="Oracle" dbTableType="Table">主表</para>
///<para create_date="2012/16 10:30">液体出入量登记表,用于Doctor程序中存储液体出入量等相关信息。</para>
    /// </summary>
    [Serializable]
    [DesignerCategory("Code")]
    public class LiquidMeteData:DataSet
    {
        #region  变量
        /// <summary>
        /// 病历号
        /// </summary>
        public const string O_LIQUIDMETE_NOTEID= "NOTEID";

        /// <summary>
        /// 内部就诊号
        /// </summary>
        public const string O_LIQUIDMETE_INHOSID= "INHOSID";

        /// <summary>
        /// 入量项目
        /// </summary>
        public const string O_LIQUIDMETE_INITEM= "INITEM";

        /// <summary>
        /// 入量数量
        /// </summary>
        public const string O_LIQUIDMETE_INNUM= "INNUM";

        /// <summary>
        /// 入量单位
        /// </summary>
        public const string O_LIQUIDMETE_INUNIT= "INUNIT";

        /// <summary>
        /// 操作时间
        /// </summary>
        public const string O_LIQUIDMETE_OPERATEDTIME= "OPERATEDTIME";

        /// <summary>
        /// 出量项目
        /// </summary>
        public const string O_LIQUIDMETE_OUTITEM= "OUTITEM";

        /// <summary>
        /// 出量数量
        /// </summary>
        public const string O_LIQUIDMETE_OUTNUM= "OUTNUM";

        /// <summary>
        /// 出量单位
        /// </summary>
        public const string O_LIQUIDMETE_OUTUNIT= "OUTUNIT";
        #endregion
        
        #region  表及字段
        
        /// <summary>
        /// Scratch references set only during BuildDataTables; they stay null on the
        /// deserialization path.
        /// </summary>
        DataTable table;
        DataColumn col;
        ArrayList list;
        #endregion
        
        #region  构造函数和析构函数
        /// <summary>
        /// DataSet deserialization already recreates O_LIQUIDMETE, so BuildDataTables must not run
        /// here or a duplicate table name would be rejected.
        /// </summary>
        private LiquidMeteData(SerializationInfo info, StreamingContext context) :base(info, context) 
        {
        }
        
        public LiquidMeteData () 
        {
            BuildDataTables();
        }
        #endregion
        
        #region  构建表结构
        /// <summary>
        /// 创建并构造数据表
        /// </summary>
        private void BuildDataTables()
        {
            
            #region  创建表结构
            table = new DataTable("O_LIQUIDMETE");
            
            #region  建表栏位
            table.Columns.Add(O_LIQUIDMETE_NOTEID, typeof(string));
            table.Columns.Add(O_LIQUIDMETE_INHOSID, typeof(string));
            table.Columns.Add(O_LIQUIDMETE_INITEM, typeof(string));
            // INNUM and OUTNUM are decimal, so amounts must convert to a number; a string such as
            // "500" is accepted, while "abc" throws on assignment.
            table.Columns.Add(O_LIQUIDMETE_INNUM, typeof(decimal));
            table.Columns.Add(O_LIQUIDMETE_INUNIT, typeof(string));
            // OPERATEDTIME is the only DateTime column and holds the time of the entry.
            table.Columns.Add(O_LIQUIDMETE_OPERATEDTIME, typeof(DateTime));
            table.Columns.Add(O_LIQUIDMETE_OUTITEM, typeof(string));
            table.Columns.Add(O_LIQUIDMETE_OUTNUM, typeof(decimal));
            table.Columns.Add(O_LIQUIDMETE_OUTUNIT, typeof(string));
            #endregion
            
            #region  创建主键
            list =new ArrayList();
            
            // NOTEID alone is the key, so the table can hold only one row per NOTEID, and two
            // entries sharing it cannot both be added.
            col = table.Columns[O_LIQUIDMETE_NOTEID];
            list.Add(col);
            
            // Setting the key also makes NOTEID unique and non-null, so a row without a NOTEID is
            // rejected when added.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)) ;
            #endregion
            
            // After this call the table is Tables[0], the only table in the set.
            Tables.Add(table);
            
            #endregion
            
        }
        #endregion
        
    }
}
