/*
 * Maintains the E_PADNODE table of nodes through an injected IDataAccess and reads the nodes back
 * for display and filtering. insertEntity, updateEntity and deleteEntity each send every row of
 * the DataSet's E_PADNODE table with one statement, binding @ names to columns by ParamField.
 * deleteNode deletes a single node by its id. The query methods filter on NODEID, NODETYPE,
 * APPLYITEM and ALLOWUSE, selecting rows where ALLOWUSE is 0, and they wrap any failure in a
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.ErpPad
{
	/// <summary>
	/// 时态数据管理节点DAO实体类
	/// </summary>
	public class PadNodeDAO: IEntityDAO
	{
		/// <summary>
		/// 持久化对象
		/// </summary>
		private IDataAccess data = null;

		/// <summary>
		/// Leaves data null, so the IDataAccess constructor must be used before any method is
		/// called.
		/// </summary>
		public PadNodeDAO()
		{
		}

		public PadNodeDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 插入一个实体在数据库表中
		/// </summary>
		/// <param name="entityData">强类型数据集合</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString =
					"INSERT INTO E_PADNODE (NODEID,NODENAME,NODETYPE,APPLYITEM,ALLOWNULL,ALLOWUSE,OPERATORID,OPERATORDATE)" +
					" values" +
					" (@NODEID,@NODENAME,@NODETYPE,@APPLYITEM,@ALLOWNULL,@ALLOWUSE,@OPERATORID,@OPERATORDATE)";

				ss.ParamFields = new ParamField[]
					{
						new ParamField("@NODEID","NODEID"),
						new ParamField("@NODENAME","NODENAME"),
						new ParamField("@NODETYPE","NODETYPE"),
						new ParamField("@APPLYITEM","APPLYITEM"),
						new ParamField("@ALLOWNULL","ALLOWNULL"),
						new ParamField("@ALLOWUSE","ALLOWUSE"),
						new ParamField("@OPERATORID","OPERATORID"),
						new ParamField("@OPERATORDATE","OPERATORDATE"),
					};

				foreach (DataRow dr in entityData.Tables["E_PADNODE"].Rows)
				{
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新一个实体在数据库表中
		/// </summary>
		/// <param name="entityData">强类型数据集合</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// Runs for every row in the table whatever its RowState, keyed on NODEID, which
				// this statement never changes. A row that was not edited is written back
				// unchanged.
				ss.SqlString =
					"UPDATE E_PADNODE SET NODENAME=@NODENAME,NODETYPE=@NODETYPE,APPLYITEM=@APPLYITEM,ALLOWNULL=@ALLOWNULL,ALLOWUSE=@ALLOWUSE,OPERATORID=@OPERATORID,OPERATORDATE=@OPERATORDATE WHERE " +
					"NODEID=@NODEID";

				ss.ParamFields = new ParamField[]
					{
						new ParamField("@NODENAME","NODENAME"),
						new ParamField("@NODETYPE","NODETYPE"),
						new ParamField("@APPLYITEM","APPLYITEM"),
						new ParamField("@ALLOWNULL","ALLOWNULL"),
						new ParamField("@ALLOWUSE","ALLOWUSE"),
						new ParamField("@OPERATORID","OPERATORID"),
						new ParamField("@OPERATORDATE","OPERATORDATE"),
						new ParamField("@NODEID","NODEID"),
					};

				foreach (DataRow dr in entityData.Tables["E_PADNODE"].Rows)
				{
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过一个强类型的DataSet删除数据库表里的相关记录,这个强类型的DataSet包含了实体的唯一值
		/// </summary>
		/// <param name="entityData">强类型数据集合</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				
				SqlStruct ss = new SqlStruct();
				// Every row in E_PADNODE serves as a key holder, and only its NODEID is read.
				ss.SqlString =
					" DELETE E_PADNODE WHERE NODEID=@NODEID ";
				ss.ParamFields = new ParamField[]
					{
						new ParamField("@NODEID","NODEID"),
					};
				foreach (DataRow dr in entityData.Tables["E_PADNODE"].Rows)
				{
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除节点
		/// </summary>
		/// <param name="nodeID"></param>
		public void deleteNode(string nodeID)
		{
			try
			{
				string strSql="";
				strSql=" DELETE  FROM E_PADNODE WHERE NODEID=@NODEID ";

				QueryParameterCollection pc = new QueryParameterCollection(1);
				pc.Add("@NODEID", nodeID);
				// Only a negative count counts as failure, so deleting an id that does not exist
				// passes without error. The LogonException thrown here is caught below and wrapped
				// a second time.
				int iResult=this.data.ExecuteNonQuery(strSql,pc);
				if(iResult<0) 
				{
					throw new LogonException("删除失败！");
				}

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过主键查询数据记录
		/// </summary> 
		 public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				 SqlStruct ss = new SqlStruct();
				string strSql="";
				EntityData.His.ErpPad.PadNodeData ds=new EntityData.His.ErpPad.PadNodeData();

				strSql="SELECT E_PADNODE.NODEID,E_PADNODE.NODENAME,E_PADNODE.NODETYPE,E_PADNODE.APPLYITEM,E_PADNODE.ALLOWNULL,E_PADNODE.ALLOWUSE,E_PADNODE.OPERATORID,E_PADNODE.OPERATORDATE from E_PADNODE WHERE NODEID=@NODEID";
					
					
				QueryParameterCollection pc = new QueryParameterCollection(1);
				pc.Add("@NODEID", strKeyValue);

				this.data.ExecuteDataset(strSql,pc,ds,"E_PADNODE");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过主键查询数据记录
		/// </summary>  
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				 SqlStruct ss = new SqlStruct();
				string strSql="";
				EntityData.His.ErpPad.PadNodeData ds=new EntityData.His.ErpPad.PadNodeData();

				strSql="SELECT E_PADNODE.NODEID,E_PADNODE.NODENAME,E_PADNODE.NODETYPE,E_PADNODE.APPLYITEM,E_PADNODE.ALLOWNULL,E_PADNODE.ALLOWUSE,E_PADNODE.OPERATORID,E_PADNODE.OPERATORDATE from E_PADNODE WHERE NODEID=@NODEID";

					
				QueryParameterCollection pc = new QueryParameterCollection(1);
					
				// Only KeyValue[0] is used, as NODEID. Further items are ignored, and an empty
				// list throws.
				pc.Add("@NODEID", KeyValue[0]);
				this.data.ExecuteDataset(strSql,pc,ds,"E_PADNODE");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 得到所有节点信息
		/// </summary>
		/// <returns></returns>
		public DataSet GetNodeInfo()
		{
			DataSet ds=new DataSet();
			try
			{
				string strSql;
				// CHECKITEM shows the matching E_CHECKITEM value when APPLYITEM equals a
				// CHECKITEMID, and falls back to APPLYITEM otherwise. An ALLOWUSE or ALLOWNULL of
				// 0 reads as '是', and any other value, null included, reads as '否'.
				strSql=" SELECT A.*,CASE WHEN B.CHECKITEM IS NULL THEN A.APPLYITEM ELSE B.CHECKITEM END AS CHECKITEM , " +
					" CASE WHEN ALLOWUSE=0 THEN '是' ELSE '否' END AS STRISUSE,  CASE WHEN ALLOWNULL=0 THEN '是' ELSE '否' END AS STRISNULL FROM E_PADNODE A " +
					" LEFT JOIN E_CHECKITEM B ON A.APPLYITEM=B.CHECKITEMID ";

				this.data.ExecuteDataset(strSql,ds);

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根绝NodeType和ApplyItemID得到节点信息
		/// </summary>
		/// <returns></returns>
		public DataSet GetNodeByNodeType(string nodetype,string applyitemID)
		{
			try
			{
				string strSql="";
				strSql="SELECT E_PADNODE.NODEID,E_PADNODE.NODENAME,E_PADNODE.NODETYPE,E_PADNODE.APPLYITEM,E_PADNODE.ALLOWNULL, E_PADNODE.ALLOWUSE,E_PADNODE.OPERATORID,E_PADNODE.OPERATORDATE from E_PADNODE WHERE NODETYPE=@NODETYPE AND ALLOWUSE=0";

				EntityData.His.ErpPad.PadNodeData ds=new EntityData.His.ErpPad.PadNodeData();
				QueryParameterCollection pc = new QueryParameterCollection(2);

				pc.Add("@NODETYPE", nodetype);
				// A blank or whitespace applyitemID drops the APPLYITEM filter and returns all
				// usable nodes of the type. A null applyitemID throws on Trim and surfaces as a
				// LogonException.
				if (applyitemID.Trim().Length>0)
				{
					strSql = strSql + " AND APPLYITEM=@APPLYITEM";
					pc.Add("@APPLYITEM", applyitemID);
				}

				this.data.ExecuteDataset(strSql, pc,ds,"E_PADNODE");

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根绝ApplyItemID得到节点信息(包括化验)
		/// </summary>
		/// <returns></returns>
		public DataSet GetNodeByApplyItem(string applyitemID)
		{
			try
			{
				// NODETYPE is fixed to '医技' here. The APPLYITEM filter is always applied, unlike
				// in GetNodeByNodeType, where a blank id removes it.
				string strSql = "SELECT EP.* FROM E_PADNODE EP WHERE EP.NODETYPE='医技' AND APPLYITEM=@APPLYITEM"
					+ " AND ALLOWUSE=0";
				QueryParameterCollection pc = new QueryParameterCollection(1);

				pc.Add("@APPLYITEM", applyitemID);

				DataSet ds = new DataSet();
				// Results go into an untyped DataSet rather than a PadNodeData, so no table name
				// is passed to ExecuteDataset.
				this.data.ExecuteDataset(strSql, pc, ds);

				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
