using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
    /// <summary>
    /// 角色模块权限.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class RolePrivData : DataSet 
    {

		#region Constants
        /// <summary>
        /// 模块权限ID
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_PRIVID = "PRIVID";
        /// <summary>
        /// 节点名(经典界面)
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_NODENAME = "NODENAME";
        /// <summary>
        /// 插件ID
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_PLUGINID = "PLUGINID";
        /// <summary>
        /// 节点对应面板图标(新界面)
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_IMAGE = "IMAGE";
        /// <summary>
        /// 模块含义
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_COMMENTARY = "COMMENTARY";
        /// <summary>
        /// (经典界面) 节点编号(树型结构)
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_NODEID = "NODEID";
        /// <summary>
        /// 父节点编号
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_PARENTNODE = "PARENTNODE";
        /// <summary>
        /// 是否叶节点(经典界面)
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_ISENDNODE = "ISENDNODE";
        /// <summary>
        /// 角色模块ID
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_ROLEID = "ROLEID";
        /// <summary>
        /// 是否在工具条显示
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_ISTOOLBAR = "ISTOOLBAR";
        /// <summary>
        /// 工具条名字
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_BARCAPTION = "BARCAPTION";
        /// <summary>
        /// 工具条排列顺序号
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_BARORDER = "BARORDER";
        /// <summary>
        /// 类别
        /// </summary>
	    public const string T_ROLE_PRIVILEGE_TYPE = "TYPE";
	    #endregion

		#region Declarations
		/// <summary>
		/// These three fields are used only while BuildDataTables runs.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

	    #region Constructors
        /// <summary>
        /// Deserialization constructor; tables come from the stream, so BuildDataTables is not run.
        /// </summary>
        private RolePrivData (SerializationInfo info, StreamingContext context) : base(info, context)
        { 
        }

        /// <summary>
        /// Initializes a new instance of RolePrivData class */
        /// </summary>
	    public RolePrivData() 
	    {
		    this.BuildDataTables();
	    }
	    #endregion

	    #region Methods
	    /// <summary>
	    /// This method builds the data table for the project.
	    /// </summary>
	    private void BuildDataTables () 
	    {
		    //
		    //	Create table T_ROLE_PRIVILEGE and its columns
		    //
		    this.table = new DataTable("T_ROLE_PRIVILEGE");
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_PRIVID, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_NODENAME, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_PLUGINID, typeof(string));
		    // IMAGE holds raw bytes (byte[]), not a path.
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_IMAGE, typeof(byte[]));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_COMMENTARY, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_NODEID, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_PARENTNODE, typeof(string));
		    // ISENDNODE is a string while ISTOOLBAR is an int; compare each with values of its own
		    // type.
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_ISENDNODE, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_ROLEID, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_ISTOOLBAR, typeof(int));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_BARCAPTION, typeof(string));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_BARORDER, typeof(int));
		    this.table.Columns.Add(T_ROLE_PRIVILEGE_TYPE, typeof(int));
            
            // build array list for table's primary key
            list = new ArrayList();

		    // The key is ROLEID + PRIVID, in that order: a privilege appears once per role, and
		    // Rows.Find takes the values as (roleId, privId).
		    this.col = this.table.Columns[T_ROLE_PRIVILEGE_ROLEID];
            list.Add(col);
		    this.col = this.table.Columns[T_ROLE_PRIVILEGE_PRIVID];
            list.Add(col);

		    // assign primary key to DataTable
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

		    // add table to tables collection
		    this.Tables.Add(this.table);
	    }
	    #endregion
    }
}
