/*
 * Maps rows of the H_DETAILCHARGEKIND table between an in-memory DataSet and the database through
 * the injected IDataAccess. Each row is keyed by four columns: INHOSID, CURRENTINHOSMARK,
 * DETAILACCOUNTID and ITEMID. CHARGEKINDID is the only non-key column. Each query is a SqlStruct
 * or QueryParameterCollection whose parameter names match the column names, passed to `data` with
 * a row or key values. Every method catches any exception and rethrows it as a LogonException,
 * keeping the original as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient ;

namespace EntityDAO.His.Inpatient
{
	public class DetailChargeKindDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor, and used by every method.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// With this constructor `data` stays null, so each later call fails and surfaces as a
		/// LogonException.
		/// </summary>
		public DetailChargeKindDAO()
		{
		}

		  public DetailChargeKindDAO(IDataAccess data)
		  {
			  this.data = data;
		  }

	#region IEntityDAO Members

		/// <summary>
		/// Inserts every row of the H_DETAILCHARGEKIND table whatever its RowState, reusing one
		/// SqlStruct for all rows. If the DataSet has no table by that name, the lookup yields null
		/// and the loop throws.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString="INSERT INTO H_DETAILCHARGEKIND (CHARGEKINDID,CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID) values (@CHARGEKINDID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@INHOSID,@ITEMID)";
				ss.ParamFields=new ParamField[]{new ParamField("@CHARGEKINDID","CHARGEKINDID"),
				new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
				new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
				new ParamField("@INHOSID","INHOSID"),
				new ParamField("@ITEMID","ITEMID")
				};
				foreach(DataRow dr in entityData.Tables["H_DETAILCHARGEKIND"].Rows)
				{ data.ExecuteNonQuery(dr,ss); }
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}	
		}
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// GetChanges returns null when nothing was added, deleted or modified, which the
				// next line turns into a silent no-op.
				DataSet changes = entityData.GetChanges();
				if(changes==null) return;
				// Unchanged rows are not in this set, so they are skipped.
				foreach(DataRow dr in changes.Tables["H_DETAILCHARGEKIND"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							//新增
							ss.SqlString="INSERT INTO H_DETAILCHARGEKIND (CHARGEKINDID,CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID) values (@CHARGEKINDID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@INHOSID,@ITEMID)";
							ss.ParamFields=new ParamField[]{new ParamField("@CHARGEKINDID","CHARGEKINDID"),
							new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
							new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
							new ParamField("@INHOSID","INHOSID"),
							new ParamField("@ITEMID","ITEMID")
							};
							data.ExecuteNonQuery(dr,ss);
							break;
						case DataRowState.Deleted:
							ss.SqlString="DELETE FROM H_DETAILCHARGEKIND WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ITEMID=@ITEMID";
							ss.ParamFields=new ParamField[]{new ParamField("@INHOSID","INHOSID"),
							new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
							new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
							new ParamField("@ITEMID","ITEMID")
							};
							// A Deleted row's current values cannot be read. Rejecting changes on
							// this copy puts the row back to its original values so its key
							// columns can fill the DELETE parameters. The caller's DataSet is not
							// affected, because GetChanges made a separate copy.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,ss);
							break;
						case DataRowState.Modified:
							//更新非主键
							ss.SqlString="UPDATE H_DETAILCHARGEKIND SET CHARGEKINDID=@CHARGEKINDID WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ITEMID=@ITEMID";
							ss.ParamFields=new ParamField[]{new ParamField("@CHARGEKINDID","CHARGEKINDID"),
							new ParamField("@INHOSID","INHOSID"),
							new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
							new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
							new ParamField("@ITEMID","ITEMID")
							};
							data.ExecuteNonQuery(dr,ss);
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Issues the key-based DELETE for every row in the table, whatever its RowState, so rows
		/// do not need to be marked Deleted first.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString="DELETE FROM H_DETAILCHARGEKIND WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ITEMID=@ITEMID";
				ss.ParamFields=new ParamField[]{new ParamField("@INHOSID","INHOSID"),
				new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
				new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
				new ParamField("@ITEMID","ITEMID")
				};
				foreach(DataRow dr in entityData.Tables["H_DETAILCHARGEKIND"].Rows)
				{ data.ExecuteNonQuery(dr,ss); }
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Matches on INHOSID alone, so the returned DetailChargeKindData can hold many rows: one
		/// per mark, account and item of that admission.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection qpc;
				DetailChargeKindData objDS = new DetailChargeKindData();
				strSQL = "SELECT H_DETAILCHARGEKIND.CHARGEKINDID,H_DETAILCHARGEKIND.CURRENTINHOSMARK,H_DETAILCHARGEKIND.DETAILACCOUNTID,H_DETAILCHARGEKIND.INHOSID,H_DETAILCHARGEKIND.ITEMID from H_DETAILCHARGEKIND WHERE INHOSID=@INHOSID";
				qpc = new QueryParameterCollection(1);
				qpc.Add("@INHOSID",strKeyValue);
				data.ExecuteDataset(strSQL,qpc,objDS,"H_DETAILCHARGEKIND");
				return objDS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// KeyValue must hold the keys in the order INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,
		/// ITEMID. A list with fewer than four entries throws on indexing, which is rethrown as a
		/// LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection qpc;
				DetailChargeKindData objDS = new DetailChargeKindData();
				strSQL = "SELECT H_DETAILCHARGEKIND.CHARGEKINDID,H_DETAILCHARGEKIND.CURRENTINHOSMARK,H_DETAILCHARGEKIND.DETAILACCOUNTID,H_DETAILCHARGEKIND.INHOSID,H_DETAILCHARGEKIND.ITEMID from H_DETAILCHARGEKIND WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ITEMID=@ITEMID";
				qpc = new QueryParameterCollection(4);
				qpc.Add("@INHOSID",KeyValue[0]);
				qpc.Add("@CURRENTINHOSMARK",KeyValue[1]);
				qpc.Add("@DETAILACCOUNTID",KeyValue[2]);
				qpc.Add("@ITEMID",KeyValue[3]);
				data.ExecuteDataset(strSQL,qpc,objDS,"H_DETAILCHARGEKIND");
				return objDS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		/// <summary>
				/// 根据住院流水号和当前住院标记删除一个患者的所有明细收费类别记录。
				/// </summary>
				/// <param name="inhosid">住院流水号</param>
				/// <param name="currentinhosmark">当前住院标记</param>
				public void deleteAll(string inhosid,int currentinhosmark)
				{
					try
					{
						string strSQL;
						QueryParameterCollection qp;
						// Deletes all of a patient's rows for one admission mark, whatever their
						// DETAILACCOUNTID or ITEMID. For example, inhosid "A1" with mark 1 removes
						// every A1/1 row.
						strSQL="DELETE FROM H_DETAILCHARGEKIND WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK ";
						qp = new QueryParameterCollection(2);
						qp.Add("@INHOSID",inhosid);
						qp.Add("@CURRENTINHOSMARK",currentinhosmark);
						data.ExecuteDataset(strSQL,qp);
					}
					catch(Exception ex)
					{
						throw new LogonException(ex.Message,ex);
					}	
				}
	}
}
