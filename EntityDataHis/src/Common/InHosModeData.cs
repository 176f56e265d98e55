/*
 * Describes admission-mode entries as a DataSet with one table, H_INHOS_MODE, whose six string
 * columns are named by the public constants below. The public constructor builds that table
 * through BulidDataTable and keys it on INHOSMODEID. The serialization constructor restores the
 * tables from serialized data without rebuilding them.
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
///<para create_date="2012/16 14:44">入院方式,用于存放病人入院方式项</para>
    /// </summary>
    [Serializable]
    [DesignerCategory("Code")]
    public class InHosModeData:DataSet
    {
        #region  变量
        /// <summary>
        /// 入院方式唯一ID
        /// </summary>
        public const string H_INHOS_MODE_INHOSMODEID= "INHOSMODEID";

        /// <summary>
        /// 编码
        /// </summary>
        public const string H_INHOS_MODE_CODENO= "CODENO";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string H_INHOS_MODE_SPELLNO= "SPELLNO";

        /// <summary>
        /// 自定义简码
        /// </summary>
        public const string H_INHOS_MODE_CUSTOMNO= "CUSTOMNO";

        /// <summary>
        /// 五笔简码
        /// </summary>
        public const string H_INHOS_MODE_STROKENO= "STROKENO";

        /// <summary>
        /// 入院方式
        /// </summary>
        public const string H_INHOS_MODE_INHOSMODE= "INHOSMODE";
        #endregion
        
        #region  表及字段
        
        /// <summary>
        /// Scratch references filled only by BulidDataTable; after deserialization they remain
        /// null.
        /// </summary>
        DataTable table;
        DataColumn col;
        ArrayList list;
        #endregion
        
        #region  构造函数和析构函数
        /// <summary>
        /// DataSet's own deserialization recreates H_INHOS_MODE, so BulidDataTable must not run
        /// here or a second table with the same name would be rejected.
        /// </summary>
        private InHosModeData(SerializationInfo info, StreamingContext context) :base(info, context) 
        {
        }
        
        public InHosModeData () 
        {
            BulidDataTable();
        }
        #endregion
        
        #region  构建表结构
        /// <summary>
        /// 创建并构造数据表
        /// </summary>
        private void BulidDataTable()
        {
            
            #region  创建表结构
            table = new DataTable("H_INHOS_MODE");
            
            #region  建表栏位
            // Every column is a string, including the ID, so key lookups such as Rows.Find need
            // the ID as text.
            table.Columns.Add(H_INHOS_MODE_INHOSMODEID, typeof(string));
            table.Columns.Add(H_INHOS_MODE_CODENO, typeof(string));
            table.Columns.Add(H_INHOS_MODE_SPELLNO, typeof(string));
            table.Columns.Add(H_INHOS_MODE_CUSTOMNO, typeof(string));
            table.Columns.Add(H_INHOS_MODE_STROKENO, typeof(string));
            table.Columns.Add(H_INHOS_MODE_INHOSMODE, typeof(string));
            #endregion
            
            #region  创建主键
            list =new ArrayList();
            
            // INHOSMODEID becomes unique and non-null as primary key; a second row with the same
            // ID throws when added.
            col = table.Columns[H_INHOS_MODE_INHOSMODEID];
            list.Add(col);
            
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)) ;
            #endregion
            
            // After this call the table is Tables[0], the only table in the set.
            Tables.Add(table);
            
            #endregion
            
        }
        #endregion
        
    }
}
