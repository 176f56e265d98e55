/*
 * Maintains operator privilege rows in T_OPERATOR_PRIVILEGE and reads them, joined with
 * T_WHOLEMENU on NODEID, to list an operator's menu and toolbar entries. A separate lookup reads
 * PRIVVALUE from T_OPERDATAPRIV. All database work goes through the IDataAccess field set by the
 * constructor. Each write method takes a DataSet, runs one parameterized statement per row of its
 * T_OPERATOR_PRIVILEGE table, and throws when a statement affects zero rows. updateEntity picks
 * INSERT, DELETE or UPDATE for each changed row by its RowState. Exceptions caught in the try
 * blocks, including the ones thrown here, leave as a LogonException that wraps the caught one.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;
using System.Data.OracleClient;

namespace EntityDAO.His.Common{
	public class OperPrivDAO	: Sylatro.Framework.IEntityDAO{
		private Sylatro.Data.IDataAccess data;
		/// <summary>
		/// This constructor leaves data null. A method that uses data then fails inside its try and
		/// comes back as a LogonException; the FindByPrimaryKey(object) overload never touches
		/// data.
		/// </summary>
		public OperPrivDAO(){}
		public OperPrivDAO(Sylatro.Data.IDataAccess data){
			this.data = data ;
		}

		/// <summary>
		/// 插入一行记录，传入的DataSet中只能有一行记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData){
			try{
				SqlStruct _SqlStruct = new SqlStruct() ;
			
				#region 新增SQL语句
					_SqlStruct.SqlString ="INSERT INTO T_OPERATOR_PRIVILEGE (OPERATORID,NODEID,PRIVID,PARENTNODE,ISENDNODE,ISTOOLBAR,BARCAPTION,BARORDER) values (:OPERATORID,:NODEID,:PRIVID,:PARENTNODE,:ISENDNODE,:ISTOOLBAR,:BARCAPTION,:BARORDER)";
					_SqlStruct.ParamFields = new ParamField[]  { 
						new ParamField(":OPERATORID","OPERATORID"),
						new ParamField(":NODEID","NODEID"),
						new ParamField(":PRIVID","PRIVID"),
						new ParamField(":PARENTNODE","PARENTNODE"),
						new ParamField(":ISENDNODE","ISENDNODE"),
						new ParamField(":ISTOOLBAR","ISTOOLBAR"),
						new ParamField(":BARCAPTION","BARCAPTION"),
						new ParamField(":BARORDER","BARORDER")
					 };
				#endregion
			
				int i ;
				foreach (DataRow dataRow in entityData.Tables["T_OPERATOR_PRIVILEGE"].Rows ){
					// Only rows in the Added state are inserted; unchanged, modified and deleted
					// rows are skipped. A freshly loaded DataSet therefore inserts nothing.
					if (dataRow.RowState == DataRowState.Added ){
						i = data.ExecuteNonQuery(dataRow,_SqlStruct) ;
						// Zero affected rows counts as failure. This LogonException is caught by
						// the handler below and wrapped in a second one with the same message.
						if( i == 0){
							throw new LogonException("记录没有新增成功！");
						}
					}
				}
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}

		/// <summary>
		/// 更新多行数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData){
			try{	
				// GetChanges returns null when no row is added, deleted or modified, so the method
				// returns early. Otherwise GetChanges is called again below, which gives a copy
				// holding only the changed rows and leaves the caller's row states as they were.
				if (entityData.GetChanges() == null) return ;
				// A single SqlStruct is reused. Each case sets both its SQL text and its
				// parameters before executing, so no row runs with the previous row's statement.
				SqlStruct _SqlStruct = new SqlStruct() ;
				int i ;
				int j ;
				int o ;
				// Unchanged rows are not in the copy, and states without a case run nothing. For
				// example, a copy with two Added rows and one Deleted row runs two INSERTs and one
				// DELETE, in the table's row order.
				foreach (DataRow dataRow in entityData.GetChanges().Tables["T_OPERATOR_PRIVILEGE"].Rows ){
					switch (dataRow.RowState){
						case DataRowState.Added:
							#region 新增SQL语句
							_SqlStruct.SqlString ="INSERT INTO T_OPERATOR_PRIVILEGE (OPERATORID,NODEID,PRIVID,PARENTNODE,ISENDNODE,ISTOOLBAR,BARCAPTION,BARORDER) values (:OPERATORID,:NODEID,:PRIVID,:PARENTNODE,:ISENDNODE,:ISTOOLBAR,:BARCAPTION,:BARORDER)";
							_SqlStruct.ParamFields = new ParamField[]  { 
								new ParamField(":OPERATORID","OPERATORID"),
								new ParamField(":NODEID","NODEID"),
								new ParamField(":PRIVID","PRIVID"),
								new ParamField(":PARENTNODE","PARENTNODE"),
								new ParamField(":ISENDNODE","ISENDNODE"),
								new ParamField(":ISTOOLBAR","ISTOOLBAR"),
								new ParamField(":BARCAPTION","BARCAPTION"),
							new ParamField(":BARORDER","BARORDER")};
							#endregion
							i = data.ExecuteNonQuery(dataRow,_SqlStruct) ;
							if( i == 0){
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							#region 删除SQL语句
							_SqlStruct.SqlString  = "DELETE FROM T_OPERATOR_PRIVILEGE WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID";
							_SqlStruct.ParamFields = new ParamField[]{ 
										  new ParamField(":OPERATORID","OPERATORID"),
										  new ParamField(":PRIVID","PRIVID")
								};
							#endregion
							// The current values of a Deleted row cannot be read. Rejecting its
							// changes first restores the original OPERATORID and PRIVID for the
							// parameters. This affects only the GetChanges copy, not the caller's
							// DataSet.
							dataRow.RejectChanges() ;
							j = data.ExecuteNonQuery(dataRow,_SqlStruct) ;
							if( j == 0){
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							#region 更行SQL语句
							// OPERATORID and PRIVID appear only in the WHERE clause. They select
							// the record, the other six columns are overwritten, and neither key
							// column is updated.
							_SqlStruct.SqlString = "UPDATE T_OPERATOR_PRIVILEGE SET NODEID=:NODEID,PARENTNODE=:PARENTNODE,ISENDNODE=:ISENDNODE,ISTOOLBAR=:ISTOOLBAR,BARCAPTION=:BARCAPTION,BARORDER=:BARORDER WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID";
							_SqlStruct.ParamFields = new ParamField[] {
											new ParamField(":NODEID","NODEID"),
											new ParamField(":PARENTNODE","PARENTNODE"),
											new ParamField(":ISENDNODE","ISENDNODE"),
											new ParamField(":ISTOOLBAR","ISTOOLBAR"),
											new ParamField(":BARCAPTION","BARCAPTION"),
										 new ParamField(":BARORDER","BARORDER"),
										 new ParamField(":OPERATORID","OPERATORID"),
											new ParamField(":PRIVID","PRIVID")}; 		 
							#endregion
							o = data.ExecuteNonQuery(dataRow,_SqlStruct) ;
							if( o == 0){
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}
		
		/// <summary>
		/// 删除多行数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData){
			try{	
				SqlStruct _SqlStruct = new SqlStruct() ;
							
				#region 删除SQL语句
				_SqlStruct.SqlString  = "DELETE FROM T_OPERATOR_PRIVILEGE WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID"
					;
					
				_SqlStruct.ParamFields = new ParamField[]
				{ 
							  new ParamField(":OPERATORID","OPERATORID"),
							  new ParamField(":PRIVID","PRIVID")
					  };
				#endregion
				
				int i ;

				// Every row is deleted by its OPERATORID and PRIVID whatever its RowState. A row
				// that matches nothing throws and stops the loop, so later rows are not processed.
				foreach (DataRow dataRow in entityData.Tables["T_OPERATOR_PRIVILEGE"].Rows ){
					i = data.ExecuteNonQuery(dataRow,_SqlStruct) ;
					if( i == 0){
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}
		
		public DataSet  FindByPrimaryKey(object strKeyValue){
			try{
				return null;	
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}
		/// <summary>
		/// 根据用户编号，权限ID，查询一条记录
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>	   
		public DataSet  FindByPrimaryKey(ArrayList KeyValue){
			try{
				SqlStruct _SqlStruct = new SqlStruct() ;
				string strSql ="";
				QueryParameterCollection qrmParm ;

				OperPrivData _OperPrivData =  new OperPrivData() ;	
				// The comma join with NODEID equality is an inner join, so a privilege whose node
				// has no row in T_WHOLEMENU is not returned.
				strSql = "SELECT T_OPERATOR_PRIVILEGE.OPERATORID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.IMAGE,T_WHOLEMENU.COMMENTARY,T_WHOLEMENU.PLUGINID,T_OPERATOR_PRIVILEGE.NODEID,T_OPERATOR_PRIVILEGE.PRIVID,T_OPERATOR_PRIVILEGE.PARENTNODE,T_OPERATOR_PRIVILEGE.ISENDNODE,T_OPERATOR_PRIVILEGE.ISTOOLBAR,T_OPERATOR_PRIVILEGE.BARCAPTION,T_OPERATOR_PRIVILEGE.BARORDER,T_WHOLEMENU.TYPE from T_OPERATOR_PRIVILEGE,T_WHOLEMENU WHERE OPERATORID=:OPERATORID AND PRIVID=:PRIVID AND T_OPERATOR_PRIVILEGE.NODEID=T_WHOLEMENU.NODEID";
				qrmParm =  new QueryParameterCollection(2)	;
				// KeyValue[0] is read as the operator id and KeyValue[1] as the privilege id. A
				// list with fewer than two elements fails with an index error before the query
				// runs.
				qrmParm.Add(":OPERATORID",KeyValue[0]) ;
				qrmParm.Add(":PRIVID",KeyValue[1]) ;	
				data.ExecuteDataset(strSql,qrmParm, _OperPrivData ,"T_OPERATOR_PRIVILEGE");		
				return _OperPrivData ;
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}
		/// <summary>
		/// 根据用户编号，查询用户菜单
		/// </summary>  
		public DataSet  GetAOperatorMenu(string operatorNo){
			try{
				SqlStruct _SqlStruct = new SqlStruct() ;
				string strSql ="";
				QueryParameterCollection qrmParm ;
				OperPrivData _OperPrivData =  new OperPrivData() ;	
				// Returns every privilege row of one operator along with its menu node's name,
				// image, commentary, plugin id and type, ordered by PRIVID.
				strSql = "SELECT T_OPERATOR_PRIVILEGE.OPERATORID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.IMAGE,T_WHOLEMENU.COMMENTARY,T_WHOLEMENU.PLUGINID,T_OPERATOR_PRIVILEGE.NODEID,T_OPERATOR_PRIVILEGE.PRIVID,T_OPERATOR_PRIVILEGE.PARENTNODE,T_OPERATOR_PRIVILEGE.ISENDNODE,T_OPERATOR_PRIVILEGE.ISTOOLBAR,T_OPERATOR_PRIVILEGE.BARCAPTION,T_OPERATOR_PRIVILEGE.BARORDER,T_WHOLEMENU.TYPE FROM T_OPERATOR_PRIVILEGE,T_WHOLEMENU WHERE OPERATORID=@OPERATORID AND T_OPERATOR_PRIVILEGE.NODEID=T_WHOLEMENU.NODEID ORDER BY T_OPERATOR_PRIVILEGE.PRIVID ";
				qrmParm =  new QueryParameterCollection(1)	;
				qrmParm.Add("@OPERATORID",operatorNo) ;	
				data.ExecuteDataset(strSql,qrmParm, _OperPrivData ,"T_OPERATOR_PRIVILEGE");		
				return _OperPrivData ;
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}
		/// <summary>
		/// 根据用户编号，查询用户工具图标
		/// </summary>
		/// <param name="operatorNo"></param>
		/// <returns></returns>
		public DataSet  GetAOperatorToolBar(string operatorNo){
			try{
				SqlStruct _SqlStruct = new SqlStruct() ;
				string strSql ="";
				QueryParameterCollection qrmParm ;

				OperPrivData _OperPrivData =  new OperPrivData() ;	
				// Uses the same columns as the menu query, limited to rows with ISTOOLBAR = 1 and
				// sorted by BARORDER.
				strSql = "SELECT T_OPERATOR_PRIVILEGE.OPERATORID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.IMAGE,T_WHOLEMENU.COMMENTARY,T_WHOLEMENU.PLUGINID,T_OPERATOR_PRIVILEGE.NODEID,T_OPERATOR_PRIVILEGE.PRIVID,T_OPERATOR_PRIVILEGE.PARENTNODE,T_OPERATOR_PRIVILEGE.ISENDNODE,T_OPERATOR_PRIVILEGE.ISTOOLBAR,T_OPERATOR_PRIVILEGE.BARCAPTION,T_OPERATOR_PRIVILEGE.BARORDER,T_WHOLEMENU.TYPE from T_OPERATOR_PRIVILEGE,T_WHOLEMENU WHERE OPERATORID=:OPERATORID AND T_OPERATOR_PRIVILEGE.NODEID=T_WHOLEMENU.NODEID AND T_OPERATOR_PRIVILEGE.ISTOOLBAR = 1 ORDER BY T_OPERATOR_PRIVILEGE.BARORDER ";
				qrmParm =  new QueryParameterCollection(1)	;
				qrmParm.Add(":OPERATORID",operatorNo) ;	
				data.ExecuteDataset(strSql,qrmParm, _OperPrivData ,"T_OPERATOR_PRIVILEGE");		
				return _OperPrivData ;			
			}
			catch(Exception error){
				throw new LogonException(error.Message,error);
			}
		}

		/// <summary>
		/// 用户数据权限对象主键查找对象
		/// </summary>
		/// <returns>用户数据权限数据集</returns>
		public DataSet FindByPrimaryKey(string operatorNo,string privId)
		{				
			try
			{
				SqlStruct _sqlStruct = new SqlStruct() ;
				string sqlStr ="";
				QueryParameterCollection queryParm ;
				DataSet  _DataSet = new DataSet();

				// Reads only PRIVVALUE for one operator and privilege pair, from T_OPERDATAPRIV
				// rather than T_OPERATOR_PRIVILEGE. The result goes into an untyped DataSet, and
				// no table name is passed to ExecuteDataset.
				sqlStr = "SELECT PRIVVALUE from T_OPERDATAPRIV WHERE OPERATORID = :OPERATORID AND PRIVID = :PRIVID";
				queryParm = new QueryParameterCollection(2)	;
				queryParm.Add(":OPERATORID",operatorNo) ;	
				queryParm.Add(":PRIVID",privId) ;	
				data.ExecuteDataset(sqlStr,queryParm, _DataSet);		
				return _DataSet ;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
	}
}
