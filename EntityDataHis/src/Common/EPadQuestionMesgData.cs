/*
 * Describes question records as a DataSet holding exactly one table, E_PADQUESTION_MESG, whose
 * column names come from the public string constants below, so callers can index rows without
 * literal names. The public constructor calls BuildDataTables, which creates the table, adds its
 * nine columns, makes QUESTIONMSGID the sole primary key and registers the table in Tables. The
 * serialization constructor instead lets DataSet restore its tables from the serialized data and
 * never calls BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace EntityData.His.Common
{
    /// <summary>
    ///<para targetDbType="Oracle" dbTableType="Table">主表</para>
    ///<para create_date="2012/16 13:35">医生问卷问题表，记录医生问卷发布的问题</para>
    /// </summary>
    [Serializable]
    [DesignerCategory("Code")]
    public class EPadQuestionMesgData:DataSet
    {
        #region  变量
        /// <summary>
        /// 问题ID
        /// </summary>
        public const string E_PADQUESTION_MESG_QUESTIONMSGID= "QUESTIONMSGID";

        /// <summary>
        /// 问卷类型ID
        /// </summary>
        public const string E_PADQUESTION_MESG_QUESTIONTYPEID= "QUESTIONTYPEID";

        /// <summary>
        /// 问题内容
        /// </summary>
        public const string E_PADQUESTION_MESG_QUESTIONMSGNAME= "QUESTIONMSGNAME";

        /// <summary>
        /// 问题分类
        /// </summary>
        public const string E_PADQUESTION_MESG_QUESTIONTYPE= "QUESTIONTYPE";

        /// <summary>
        /// 分数
        /// </summary>
        public const string E_PADQUESTION_MESG_SCORE= "SCORE";

        /// <summary>
        /// 编码
        /// </summary>
        public const string E_PADQUESTION_MESG_CODENO= "CODENO";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string E_PADQUESTION_MESG_SPELLNO= "SPELLNO";

        /// <summary>
        /// 自定义简码
        /// </summary>
        public const string E_PADQUESTION_MESG_CUSTOMNO= "CUSTOMNO";

        /// <summary>
        /// 五笔简码
        /// </summary>
        public const string E_PADQUESTION_MESG_STROKENO= "STROKENO";
        #endregion
        
        #region  表及字段
        
        /// <summary>
        /// Scratch references used only while BuildDataTables runs; the deserialization path never
        /// assigns them, so they stay null there and other code should reach the table through
        /// Tables.
        /// </summary>
        DataTable table;
        DataColumn col;
        ArrayList list;
        #endregion
        
        #region  构造函数和析构函数
        /// <summary>
        /// Used when a serialized DataSet is read back; calling BuildDataTables here as well would
        /// try to add a second E_PADQUESTION_MESG table and fail on the duplicate name.
        /// </summary>
        private EPadQuestionMesgData(SerializationInfo info, StreamingContext context) :base(info, context) 
        {
        }
        
        public EPadQuestionMesgData () 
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
            table = new DataTable("E_PADQUESTION_MESG");
            
            #region  建表栏位
            table.Columns.Add(E_PADQUESTION_MESG_QUESTIONMSGID, typeof(string));
            table.Columns.Add(E_PADQUESTION_MESG_QUESTIONTYPEID, typeof(string));
            table.Columns.Add(E_PADQUESTION_MESG_QUESTIONMSGNAME, typeof(string));
            table.Columns.Add(E_PADQUESTION_MESG_QUESTIONTYPE, typeof(string));
            // SCORE is the only non-string column, so stored values must convert to decimal: "3.5"
            // is accepted, while "abc" throws when assigned to the row.
            table.Columns.Add(E_PADQUESTION_MESG_SCORE, typeof(decimal));
            table.Columns.Add(E_PADQUESTION_MESG_CODENO, typeof(string));
            table.Columns.Add(E_PADQUESTION_MESG_SPELLNO, typeof(string));
            table.Columns.Add(E_PADQUESTION_MESG_CUSTOMNO, typeof(string));
            table.Columns.Add(E_PADQUESTION_MESG_STROKENO, typeof(string));
            #endregion
            
            #region  创建主键
            list =new ArrayList();
            
            // The key column is looked up by name only after all columns exist; once it is the
            // primary key, QUESTIONMSGID is unique and non-null, so adding a row with a repeated
            // or missing ID throws.
            col = table.Columns[E_PADQUESTION_MESG_QUESTIONMSGID];
            list.Add(col);
            
            // ArrayList.ToArray(typeof(DataColumn)) returns a DataColumn[] typed as Array, hence
            // the cast; here the array holds one column.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)) ;
            #endregion
            
            // Until this Add runs, the table belongs to no DataSet; afterwards it is Tables[0] and
            // also Tables["E_PADQUESTION_MESG"].
            Tables.Add(table);
            
            #endregion
            
        }
        #endregion
        
    }
}
