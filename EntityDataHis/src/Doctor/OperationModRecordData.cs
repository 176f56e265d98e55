/*
 * Describes changes made to surgery records as a DataSet with one table, O_OPERATION_MODRECORD,
 * whose eight columns are named by the public constants. Each row pairs a changed item with its
 * old and new value, the change time and who made it. The public constructor builds the table and
 * keys it on LID, while the serialization constructor restores the tables from serialized data.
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
///<para create_date="2012/16 10:23">手术修改记录，手术医生工作站应用程序使用，此类代码是系统工具自动生成的，请不要手动修改这些代码。</para>
    /// </summary>
    [Serializable]
    [DesignerCategory("Code")]
    public class OperationModRecordData:DataSet
    {
        #region  变量
        /// <summary>
        /// 手术记录唯一号
        /// </summary>
        public const string O_OPERATION_MODRECORD_OPERATIONNO= "OPERATIONNO";

        /// <summary>
        /// 内部就诊号
        /// </summary>
        public const string O_OPERATION_MODRECORD_INHOSID= "INHOSID";

        /// <summary>
        /// 修改项
        /// </summary>
        public const string O_OPERATION_MODRECORD_ITEM= "ITEM";

        /// <summary>
        /// 旧值
        /// </summary>
        public const string O_OPERATION_MODRECORD_OLDVALUE= "OLDVALUE";

        /// <summary>
        /// 新值
        /// </summary>
        public const string O_OPERATION_MODRECORD_NEWVALUE= "NEWVALUE";

        /// <summary>
        /// 修改时间
        /// </summary>
        public const string O_OPERATION_MODRECORD_MODTIME= "MODTIME";

        /// <summary>
        /// 修改人
        /// </summary>
        public const string O_OPERATION_MODRECORD_OPERATOR= "OPERATOR";

        /// <summary>
        /// 修改人登陆名
        /// </summary>
        public const string O_OPERATION_MODRECORD_LID= "LID";
        #endregion
        
        #region  表及字段
        
        /// <summary>
        /// Scratch references assigned only by BuildDataTables; they stay null after
        /// deserialization.
        /// </summary>
        DataTable table;
        DataColumn col;
        ArrayList list;
        #endregion
        
        #region  构造函数和析构函数
        /// <summary>
        /// DataSet's deserialization recreates the table itself, so BuildDataTables is not called
        /// here, which avoids adding a second table of the same name.
        /// </summary>
        private OperationModRecordData(SerializationInfo info, StreamingContext context) :base(info, context) 
        {
        }
        
        public OperationModRecordData () 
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
            table = new DataTable("O_OPERATION_MODRECORD");
            
            #region  建表栏位
            table.Columns.Add(O_OPERATION_MODRECORD_OPERATIONNO, typeof(string));
            table.Columns.Add(O_OPERATION_MODRECORD_INHOSID, typeof(string));
            table.Columns.Add(O_OPERATION_MODRECORD_ITEM, typeof(string));
            // OLDVALUE and NEWVALUE are both strings, so values of any type must be turned into
            // text before they are stored.
            table.Columns.Add(O_OPERATION_MODRECORD_OLDVALUE, typeof(string));
            table.Columns.Add(O_OPERATION_MODRECORD_NEWVALUE, typeof(string));
            // MODTIME is the only non-string column and holds the DateTime of the change.
            table.Columns.Add(O_OPERATION_MODRECORD_MODTIME, typeof(DateTime));
            table.Columns.Add(O_OPERATION_MODRECORD_OPERATOR, typeof(string));
            table.Columns.Add(O_OPERATION_MODRECORD_LID, typeof(string));
            #endregion
            
            #region  创建主键
            list =new ArrayList();
            
            // The key is LID, not OPERATIONNO, so any LID value can appear in only one row; a
            // second change by the same login cannot be added to this table.
            col = table.Columns[O_OPERATION_MODRECORD_LID];
            list.Add(col);
            
            // Making LID the primary key also makes it unique and non-null, so a row with no LID
            // is rejected when added.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)) ;
            #endregion
            
            // The table becomes Tables[0] and is the only table this DataSet ever builds.
            Tables.Add(table);
            
            #endregion
            
        }
        #endregion
        
    }
}
