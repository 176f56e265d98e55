/*
 * Reads and writes rows of T_MATCH_GLASS_PRESCRIPTION through one injected IDataAccess, filling
 * DataSets that callers edit and later hand back for saving. The lookups by key, DIAGNOSEID, date
 * range or type name build parameterized SQL. Several of them join the patient, type, user,
 * operator and recipe tables and drop rows whose MATCHGLASSSTATE is -1, and often also 3. The
 * writes take two forms: deleteEntity and insertEntity run one statement for every row of the
 * table, while updateEntity walks only the changed rows and chooses INSERT, DELETE or UPDATE from
 * each row's RowState. Most methods catch any failure and rethrow it as LogonException, keeping
 * the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	/// <summary>
	///配镜处方数据访问类
	/// </summary>
	public class MatchGlassPrescriptionDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Shared by every method. It is set once in the constructor and is the only path to the
		/// database, so all queries and writes go through whatever connection and transaction
		/// handling this object has.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Stores the given access object as it is, with no null check, so a null argument only
		/// fails later, at the first query or write.
		/// </summary>
		public MatchGlassPrescriptionDAO(IDataAccess data)
		{
			this.data = data;
		}


		/// <summary>
		///按照表T_MATCH_GLASS_PRESCRIPTION字段MATCHGLASSPRESCRIPTIONID的Key值查询
		///获取数据集
		/// </summary>
		public EntityData.His.Common.MatchGlassPrescriptionData FindByPrimaryKey(string strKeyValue)
		{
			try
			{
				// Returns the typed MatchGlassPrescriptionData set. The select list includes
				// MATCHGLASSSTATE and MATCHGLASSREMARK, which insert and update both write.
				string strSql = "SELECT MATCHGLASSPRESCRIPTIONID,DIAGNOSEID,MATCHGLASSTYPEID,EYEBALLLENSLEFT,EYEBALLLENSRIGHT,POLELENSLEFT,POLELENSRIGHT,AXESBITLEFT,AXESBITRIGHT,PRISMLEFT,PRISMRIGHT,FUNDUSDIRECTIONLEFT,FUNDUSDIRECTIONRIGHT,EYESIGHTLEFT,EYESIGHTRIGHT,REDRESSEYESIGHTLEFT,REDRESSEYESIGHTRIGHT,FARHALFPUPILDISTANCELEFT,FARHALFPUPILDISTANCERIGHT,NEARHALFPUPILDISTANCELEFT,NEARHALFPUPILDISTANCERIGHT,PUPILHIGHLEFT,PUPILHIGHRIGHT,DOWNADDLIGHTLEFT,DOWNADDLIGHTRIGHT,FARPUPILDISTANCE,NEARPUPILDISTANCE,DOCTORID,MATCHGLASSPRESCRIPTIONDATE,OPERATORID,MATCHGLASSSTATE,MATCHGLASSREMARK FROM T_MATCH_GLASS_PRESCRIPTION  WHERE  MATCHGLASSPRESCRIPTIONID=@MATCHGLASSPRESCRIPTIONID";
				// Capacity 1 matches the single key parameter bound below.
				QueryParameterCollection ppc = new QueryParameterCollection(1);
				ppc.Add("@MATCHGLASSPRESCRIPTIONID",strKeyValue);

				// Fills the typed dataset rather than a plain DataSet, so callers of this overload
				// get the table shape that MatchGlassPrescriptionData defines.
				MatchGlassPrescriptionData ds=new MatchGlassPrescriptionData();
				// The result table is named T_MATCH_GLASS_PRESCRIPTION, which is the name
				// deleteEntity, insertEntity and updateEntity look up. A dataset returned here can
				// therefore be edited and passed straight back to them.
				data.ExecuteDataset(strSql,ppc,ds,"T_MATCH_GLASS_PRESCRIPTION");
				// An unknown key gives an empty table, not null and not an exception.
				return ds;
			}
			catch(Exception e)
			{
				// Any failure, including a database error, is rethrown as LogonException with the
				// original message, and the cause is kept as the inner exception.
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}

		/// <summary>
		///按照表T_MATCH_GLASS_PRESCRIPTION字段MATCHGLASSPRESCRIPTIONID的Key值查询
		///获取数据集
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// Same column list and key filter as the string overload. The key is bound as an
				// object, so its runtime type goes to the parameter unchanged.
				string strSql = "SELECT MATCHGLASSPRESCRIPTIONID,DIAGNOSEID,MATCHGLASSTYPEID,EYEBALLLENSLEFT,EYEBALLLENSRIGHT,POLELENSLEFT,POLELENSRIGHT,AXESBITLEFT,AXESBITRIGHT,PRISMLEFT,PRISMRIGHT,FUNDUSDIRECTIONLEFT,FUNDUSDIRECTIONRIGHT,EYESIGHTLEFT,EYESIGHTRIGHT,REDRESSEYESIGHTLEFT,REDRESSEYESIGHTRIGHT,FARHALFPUPILDISTANCELEFT,FARHALFPUPILDISTANCERIGHT,NEARHALFPUPILDISTANCELEFT,NEARHALFPUPILDISTANCERIGHT,PUPILHIGHLEFT,PUPILHIGHRIGHT,DOWNADDLIGHTLEFT,DOWNADDLIGHTRIGHT,FARPUPILDISTANCE,NEARPUPILDISTANCE,DOCTORID,MATCHGLASSPRESCRIPTIONDATE,OPERATORID,MATCHGLASSSTATE,MATCHGLASSREMARK FROM T_MATCH_GLASS_PRESCRIPTION  WHERE  MATCHGLASSPRESCRIPTIONID=@MATCHGLASSPRESCRIPTIONID";
				QueryParameterCollection ppc = new QueryParameterCollection(1);
				ppc.Add("@MATCHGLASSPRESCRIPTIONID",strKeyValue);

				// Unlike the string overload, this fills an untyped DataSet, so column types come
				// from whatever the data layer infers.
				DataSet ds=new DataSet();
				data.ExecuteDataset(strSql,ppc,ds,"T_MATCH_GLASS_PRESCRIPTION");
				return ds;
			}
			catch(Exception e)
			{
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}

		/// <summary>
		///按照表T_MATCH_GLASS_PRESCRIPTION字段MATCHGLASSPRESCRIPTIONID的Key值查询
		///获取数据集
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList strKeyValue)
		{
			try
			{
				string strSql = "SELECT MATCHGLASSPRESCRIPTIONID,DIAGNOSEID,MATCHGLASSTYPEID,EYEBALLLENSLEFT,EYEBALLLENSRIGHT,POLELENSLEFT,POLELENSRIGHT,AXESBITLEFT,AXESBITRIGHT,PRISMLEFT,PRISMRIGHT,FUNDUSDIRECTIONLEFT,FUNDUSDIRECTIONRIGHT,EYESIGHTLEFT,EYESIGHTRIGHT,REDRESSEYESIGHTLEFT,REDRESSEYESIGHTRIGHT,FARHALFPUPILDISTANCELEFT,FARHALFPUPILDISTANCERIGHT,NEARHALFPUPILDISTANCELEFT,NEARHALFPUPILDISTANCERIGHT,PUPILHIGHLEFT,PUPILHIGHRIGHT,DOWNADDLIGHTLEFT,DOWNADDLIGHTRIGHT,FARPUPILDISTANCE,NEARPUPILDISTANCE,DOCTORID,MATCHGLASSPRESCRIPTIONDATE,OPERATORID,MATCHGLASSSTATE,MATCHGLASSREMARK FROM T_MATCH_GLASS_PRESCRIPTION  WHERE  MATCHGLASSPRESCRIPTIONID=@MATCHGLASSPRESCRIPTIONID";
				QueryParameterCollection ppc = new QueryParameterCollection(1);
				// Only the first element of the list is used as the key, and any further elements
				// are ignored. An empty list makes the indexer throw ArgumentOutOfRangeException,
				// which the catch below rewraps as LogonException.
				ppc.Add("@MATCHGLASSPRESCRIPTIONID",strKeyValue[0]);

				DataSet ds=new DataSet();
				data.ExecuteDataset(strSql,ppc,ds,"T_MATCH_GLASS_PRESCRIPTION");
				return ds;
			}
			catch(Exception e)
			{
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}


		/// <summary>
		///修改数据集中的数据（强制删除方式）
		///方法内容创建SQLstruct对象：1 次
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is built before the loop and reused for every row, because only
				// the row values change between executions.
				SqlStruct  sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM T_MATCH_GLASS_PRESCRIPTION  WHERE MATCHGLASSPRESCRIPTIONID=@MATCHGLASSPRESCRIPTIONID";
				// ParamField pairs a SQL parameter with the DataRow column that supplies its
				// value, so the key is read from each row's MATCHGLASSPRESCRIPTIONID column.
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@MATCHGLASSPRESCRIPTIONID","MATCHGLASSPRESCRIPTIONID")};
				// Deletes by key for every row in the table, whatever its RowState. A dataset
				// without a table of this name gives a null table here, and the resulting
				// NullReferenceException is rewrapped below. If one row fails, the rows before it
				// have already been sent.
				foreach(DataRow row in entityData.Tables["T_MATCH_GLASS_PRESCRIPTION"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}

		/// <summary>
		///修改数据集中的数据(仅插入了新增的数据行)
		///方法内容创建SQLstruct对象：1 次
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The statement and its parameter map are built once and reused for each row.
				SqlStruct  sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_MATCH_GLASS_PRESCRIPTION(MATCHGLASSPRESCRIPTIONID, DIAGNOSEID, MATCHGLASSTYPEID, EYEBALLLENSLEFT, EYEBALLLENSRIGHT, POLELENSLEFT, POLELENSRIGHT, AXESBITLEFT, AXESBITRIGHT, PRISMLEFT, PRISMRIGHT, FUNDUSDIRECTIONLEFT, FUNDUSDIRECTIONRIGHT, EYESIGHTLEFT, EYESIGHTRIGHT, REDRESSEYESIGHTLEFT, REDRESSEYESIGHTRIGHT, FARHALFPUPILDISTANCELEFT, FARHALFPUPILDISTANCERIGHT,NEARHALFPUPILDISTANCELEFT,NEARHALFPUPILDISTANCERIGHT, PUPILHIGHLEFT, PUPILHIGHRIGHT, DOWNADDLIGHTLEFT, DOWNADDLIGHTRIGHT, FARPUPILDISTANCE,NEARPUPILDISTANCE, DOCTORID, MATCHGLASSPRESCRIPTIONDATE,OPERATORID,MATCHGLASSSTATE,MATCHGLASSREMARK ) VALUES (@MATCHGLASSPRESCRIPTIONID, @DIAGNOSEID, @MATCHGLASSTYPEID, @EYEBALLLENSLEFT, @EYEBALLLENSRIGHT, @POLELENSLEFT, @POLELENSRIGHT, @AXESBITLEFT, @AXESBITRIGHT, @PRISMLEFT, @PRISMRIGHT, @FUNDUSDIRECTIONLEFT, @FUNDUSDIRECTIONRIGHT, @EYESIGHTLEFT, @EYESIGHTRIGHT, @REDRESSEYESIGHTLEFT, @REDRESSEYESIGHTRIGHT, @FARHALFPUPILDISTANCELEFT, @FARHALFPUPILDISTANCERIGHT,@NEARHALFPUPILDISTANCELEFT,@NEARHALFPUPILDISTANCERIGHT, @PUPILHIGHLEFT, @PUPILHIGHRIGHT, @DOWNADDLIGHTLEFT, @DOWNADDLIGHTRIGHT, @FARPUPILDISTANCE,@NEARPUPILDISTANCE, @DOCTORID, @MATCHGLASSPRESCRIPTIONDATE,@OPERATORID,@MATCHGLASSSTATE,@MATCHGLASSREMARK)";
				// One entry for each column in the INSERT, listed in the order the placeholders
				// appear in the statement. A column added to the SQL needs a matching entry here,
				// or its placeholder has no source column.
				sqlStruct.ParamFields=new ParamField[]{
														  new ParamField("@MATCHGLASSPRESCRIPTIONID","MATCHGLASSPRESCRIPTIONID"),
														  new ParamField("@DIAGNOSEID","DIAGNOSEID"),
														  new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID"),
														  new ParamField("@EYEBALLLENSLEFT","EYEBALLLENSLEFT"),
														  new ParamField("@EYEBALLLENSRIGHT","EYEBALLLENSRIGHT"),
														  new ParamField("@POLELENSLEFT","POLELENSLEFT"),
														  new ParamField("@POLELENSRIGHT","POLELENSRIGHT"),
														  new ParamField("@AXESBITLEFT","AXESBITLEFT"),
														  new ParamField("@AXESBITRIGHT","AXESBITRIGHT"),
														  new ParamField("@PRISMLEFT","PRISMLEFT"),
														  new ParamField("@PRISMRIGHT","PRISMRIGHT"),
														  new ParamField("@FUNDUSDIRECTIONLEFT","FUNDUSDIRECTIONLEFT"),
														  new ParamField("@FUNDUSDIRECTIONRIGHT","FUNDUSDIRECTIONRIGHT"),
														  new ParamField("@EYESIGHTLEFT","EYESIGHTLEFT"),
														  new ParamField("@EYESIGHTRIGHT","EYESIGHTRIGHT"),
														  new ParamField("@REDRESSEYESIGHTLEFT","REDRESSEYESIGHTLEFT"),
														  new ParamField("@REDRESSEYESIGHTRIGHT","REDRESSEYESIGHTRIGHT"),
														  new ParamField("@FARHALFPUPILDISTANCELEFT","FARHALFPUPILDISTANCELEFT"),
														  new ParamField("@FARHALFPUPILDISTANCERIGHT","FARHALFPUPILDISTANCERIGHT"),
														  new ParamField("@NEARHALFPUPILDISTANCELEFT","NEARHALFPUPILDISTANCELEFT"),
														  new ParamField("@NEARHALFPUPILDISTANCERIGHT","NEARHALFPUPILDISTANCERIGHT"),
														  new ParamField("@PUPILHIGHLEFT","PUPILHIGHLEFT"),
														  new ParamField("@PUPILHIGHRIGHT","PUPILHIGHRIGHT"),
														  new ParamField("@DOWNADDLIGHTLEFT","DOWNADDLIGHTLEFT"),
														  new ParamField("@DOWNADDLIGHTRIGHT","DOWNADDLIGHTRIGHT"),
														  new ParamField("@FARPUPILDISTANCE","FARPUPILDISTANCE"),
														  new ParamField("@NEARPUPILDISTANCE","NEARPUPILDISTANCE"),
														  new ParamField("@DOCTORID","DOCTORID"),
														  new ParamField("@MATCHGLASSPRESCRIPTIONDATE","MATCHGLASSPRESCRIPTIONDATE"),
														  new ParamField("@OPERATORID","OPERATORID"),
														  new ParamField("@MATCHGLASSSTATE","MATCHGLASSSTATE"),
														  new ParamField("@MATCHGLASSREMARK","MATCHGLASSREMARK")
													  };
				// Inserts every row in the table, not only rows marked Added. Rows already in the
				// database will be sent again, and a failure partway leaves the earlier rows
				// written.
				foreach(DataRow row in entityData.Tables["T_MATCH_GLASS_PRESCRIPTION"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}

		/// <summary>
		///增加新的记录，并修改已有的记录
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// A single SqlStruct is reused for every row, and each case below resets both its
				// SqlString and its ParamFields before executing.
				SqlStruct  sqlStruct=new SqlStruct();
				// GetChanges returns a copy holding only the Added, Deleted and Modified rows, so
				// the rest of this method works on that copy and leaves entityData's row states
				// untouched.
				DataSet changes = entityData.GetChanges();
				// GetChanges returns null when nothing has changed, so the method does nothing and
				// returns.
				if (changes == null) return;
				foreach(DataRow currow in changes.Tables["T_MATCH_GLASS_PRESCRIPTION"].Rows)
				{
					// Rows in any other state fall through the switch without a statement. After
					// GetChanges, only the three handled states are expected.
					switch(currow.RowState)
					{
						case DataRowState.Added:
							// Same INSERT and column map as insertEntity, applied only to rows the
							// caller added.
							sqlStruct.SqlString="INSERT INTO T_MATCH_GLASS_PRESCRIPTION(MATCHGLASSPRESCRIPTIONID, DIAGNOSEID, MATCHGLASSTYPEID, EYEBALLLENSLEFT, EYEBALLLENSRIGHT, POLELENSLEFT, POLELENSRIGHT, AXESBITLEFT, AXESBITRIGHT, PRISMLEFT, PRISMRIGHT, FUNDUSDIRECTIONLEFT, FUNDUSDIRECTIONRIGHT, EYESIGHTLEFT, EYESIGHTRIGHT, REDRESSEYESIGHTLEFT, REDRESSEYESIGHTRIGHT, FARHALFPUPILDISTANCELEFT, FARHALFPUPILDISTANCERIGHT,NEARHALFPUPILDISTANCELEFT,NEARHALFPUPILDISTANCERIGHT, PUPILHIGHLEFT, PUPILHIGHRIGHT, DOWNADDLIGHTLEFT, DOWNADDLIGHTRIGHT, FARPUPILDISTANCE,NEARPUPILDISTANCE, DOCTORID, MATCHGLASSPRESCRIPTIONDATE,OPERATORID,MATCHGLASSSTATE,MATCHGLASSREMARK ) VALUES (@MATCHGLASSPRESCRIPTIONID, @DIAGNOSEID, @MATCHGLASSTYPEID, @EYEBALLLENSLEFT, @EYEBALLLENSRIGHT, @POLELENSLEFT, @POLELENSRIGHT, @AXESBITLEFT, @AXESBITRIGHT, @PRISMLEFT, @PRISMRIGHT, @FUNDUSDIRECTIONLEFT, @FUNDUSDIRECTIONRIGHT, @EYESIGHTLEFT, @EYESIGHTRIGHT, @REDRESSEYESIGHTLEFT, @REDRESSEYESIGHTRIGHT, @FARHALFPUPILDISTANCELEFT, @FARHALFPUPILDISTANCERIGHT,@NEARHALFPUPILDISTANCELEFT,@NEARHALFPUPILDISTANCERIGHT, @PUPILHIGHLEFT, @PUPILHIGHRIGHT, @DOWNADDLIGHTLEFT, @DOWNADDLIGHTRIGHT, @FARPUPILDISTANCE,@NEARPUPILDISTANCE, @DOCTORID, @MATCHGLASSPRESCRIPTIONDATE,@OPERATORID,@MATCHGLASSSTATE,@MATCHGLASSREMARK)";
							sqlStruct.ParamFields=new ParamField[]{
																	  new ParamField("@MATCHGLASSPRESCRIPTIONID","MATCHGLASSPRESCRIPTIONID"),
																	  new ParamField("@DIAGNOSEID","DIAGNOSEID"),
																	  new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID"),
																	  new ParamField("@EYEBALLLENSLEFT","EYEBALLLENSLEFT"),
																	  new ParamField("@EYEBALLLENSRIGHT","EYEBALLLENSRIGHT"),
																	  new ParamField("@POLELENSLEFT","POLELENSLEFT"),
																	  new ParamField("@POLELENSRIGHT","POLELENSRIGHT"),
																	  new ParamField("@AXESBITLEFT","AXESBITLEFT"),
																	  new ParamField("@AXESBITRIGHT","AXESBITRIGHT"),
																	  new ParamField("@PRISMLEFT","PRISMLEFT"),
																	  new ParamField("@PRISMRIGHT","PRISMRIGHT"),
																	  new ParamField("@FUNDUSDIRECTIONLEFT","FUNDUSDIRECTIONLEFT"),
																	  new ParamField("@FUNDUSDIRECTIONRIGHT","FUNDUSDIRECTIONRIGHT"),
																	  new ParamField("@EYESIGHTLEFT","EYESIGHTLEFT"),
																	  new ParamField("@EYESIGHTRIGHT","EYESIGHTRIGHT"),
																	  new ParamField("@REDRESSEYESIGHTLEFT","REDRESSEYESIGHTLEFT"),
																	  new ParamField("@REDRESSEYESIGHTRIGHT","REDRESSEYESIGHTRIGHT"),
																	  new ParamField("@FARHALFPUPILDISTANCELEFT","FARHALFPUPILDISTANCELEFT"),
																	  new ParamField("@FARHALFPUPILDISTANCERIGHT","FARHALFPUPILDISTANCERIGHT"),
																	  new ParamField("@NEARHALFPUPILDISTANCELEFT","NEARHALFPUPILDISTANCELEFT"),
																	  new ParamField("@NEARHALFPUPILDISTANCERIGHT","NEARHALFPUPILDISTANCERIGHT"),
																	  new ParamField("@PUPILHIGHLEFT","PUPILHIGHLEFT"),
																	  new ParamField("@PUPILHIGHRIGHT","PUPILHIGHRIGHT"),
																	  new ParamField("@DOWNADDLIGHTLEFT","DOWNADDLIGHTLEFT"),
																	  new ParamField("@DOWNADDLIGHTRIGHT","DOWNADDLIGHTRIGHT"),
																	  new ParamField("@FARPUPILDISTANCE","FARPUPILDISTANCE"),
																	  new ParamField("@NEARPUPILDISTANCE","NEARPUPILDISTANCE"),
																	  new ParamField("@DOCTORID","DOCTORID"),
																	  new ParamField("@MATCHGLASSPRESCRIPTIONDATE","MATCHGLASSPRESCRIPTIONDATE"),
																	  new ParamField("@OPERATORID","OPERATORID"),
																	  new ParamField("@MATCHGLASSSTATE","MATCHGLASSSTATE"),
																	  new ParamField("@MATCHGLASSREMARK","MATCHGLASSREMARK")
																  };
							// A count of zero means the database reported no row written. The
							// exception thrown inside the try is caught below and rewrapped, so
							// the caller sees LogonException with this message as the outer
							// message. Rows handled before this one have already been executed.
							int iInsert=data.ExecuteNonQuery(currow,sqlStruct);
							if (iInsert==0)
							{
								throw (new Sylatro.ExceptionManagement.LogonException("记录没有新增成功!"));
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM T_MATCH_GLASS_PRESCRIPTION  WHERE MATCHGLASSPRESCRIPTIONID=@MATCHGLASSPRESCRIPTIONID";
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@MATCHGLASSPRESCRIPTIONID","MATCHGLASSPRESCRIPTIONID")};
							// The field values of a deleted DataRow cannot be read through the
							// default version. RejectChanges on this copied row restores its
							// original values, so the key column can be read for the WHERE
							// parameter. Only the GetChanges copy is affected.
							currow.RejectChanges();
							// Zero affected rows, for example when another session already removed
							// the record, raises the delete-failure exception, which is then
							// rewrapped below.
							int iDelete=data.ExecuteNonQuery(currow,sqlStruct);
							if (iDelete==0)
							{
								throw (new Sylatro.ExceptionManagement.LogonException("记录没有删除成功!"));
							}
							break;
						case DataRowState.Modified:
							// Overwrites every non-key column with the row's current values and
							// matches on MATCHGLASSPRESCRIPTIONID. The key itself is never changed
							// by this statement.
							sqlStruct.SqlString="UPDATE T_MATCH_GLASS_PRESCRIPTION SET DIAGNOSEID=@DIAGNOSEID,MATCHGLASSTYPEID=@MATCHGLASSTYPEID,EYEBALLLENSLEFT=@EYEBALLLENSLEFT,EYEBALLLENSRIGHT=@EYEBALLLENSRIGHT,POLELENSLEFT=@POLELENSLEFT,POLELENSRIGHT=@POLELENSRIGHT,AXESBITLEFT=@AXESBITLEFT,AXESBITRIGHT=@AXESBITRIGHT,PRISMLEFT=@PRISMLEFT,PRISMRIGHT=@PRISMRIGHT,FUNDUSDIRECTIONLEFT=@FUNDUSDIRECTIONLEFT,FUNDUSDIRECTIONRIGHT=@FUNDUSDIRECTIONRIGHT,EYESIGHTLEFT=@EYESIGHTLEFT,EYESIGHTRIGHT=@EYESIGHTRIGHT,REDRESSEYESIGHTLEFT=@REDRESSEYESIGHTLEFT,REDRESSEYESIGHTRIGHT=@REDRESSEYESIGHTRIGHT,FARHALFPUPILDISTANCELEFT=@FARHALFPUPILDISTANCELEFT,FARHALFPUPILDISTANCERIGHT=@FARHALFPUPILDISTANCERIGHT,NEARHALFPUPILDISTANCELEFT=@NEARHALFPUPILDISTANCELEFT,NEARHALFPUPILDISTANCERIGHT=@NEARHALFPUPILDISTANCERIGHT,PUPILHIGHLEFT=@PUPILHIGHLEFT,PUPILHIGHRIGHT=@PUPILHIGHRIGHT,DOWNADDLIGHTLEFT=@DOWNADDLIGHTLEFT,DOWNADDLIGHTRIGHT=@DOWNADDLIGHTRIGHT,FARPUPILDISTANCE=@FARPUPILDISTANCE,NEARPUPILDISTANCE=@NEARPUPILDISTANCE,DOCTORID=@DOCTORID,MATCHGLASSPRESCRIPTIONDATE=@MATCHGLASSPRESCRIPTIONDATE,OPERATORID=@OPERATORID,MATCHGLASSSTATE=@MATCHGLASSSTATE,MATCHGLASSREMARK=@MATCHGLASSREMARK where  MATCHGLASSPRESCRIPTIONID=@MATCHGLASSPRESCRIPTIONID ";
							// The key entry comes last in this list, in the order its placeholder
							// appears in the statement, after all the SET columns.
							sqlStruct.ParamFields=new ParamField[]{
																	  new ParamField("@DIAGNOSEID","DIAGNOSEID"),
																	  new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID"),
																	  new ParamField("@EYEBALLLENSLEFT","EYEBALLLENSLEFT"),
																	  new ParamField("@EYEBALLLENSRIGHT","EYEBALLLENSRIGHT"),
																	  new ParamField("@POLELENSLEFT","POLELENSLEFT"),
																	  new ParamField("@POLELENSRIGHT","POLELENSRIGHT"),
																	  new ParamField("@AXESBITLEFT","AXESBITLEFT"),
																	  new ParamField("@AXESBITRIGHT","AXESBITRIGHT"),
																	  new ParamField("@PRISMLEFT","PRISMLEFT"),
																	  new ParamField("@PRISMRIGHT","PRISMRIGHT"),
																	  new ParamField("@FUNDUSDIRECTIONLEFT","FUNDUSDIRECTIONLEFT"),
																	  new ParamField("@FUNDUSDIRECTIONRIGHT","FUNDUSDIRECTIONRIGHT"),
																	  new ParamField("@EYESIGHTLEFT","EYESIGHTLEFT"),
																	  new ParamField("@EYESIGHTRIGHT","EYESIGHTRIGHT"),
																	  new ParamField("@REDRESSEYESIGHTLEFT","REDRESSEYESIGHTLEFT"),
																	  new ParamField("@REDRESSEYESIGHTRIGHT","REDRESSEYESIGHTRIGHT"),
																	  new ParamField("@FARHALFPUPILDISTANCELEFT","FARHALFPUPILDISTANCELEFT"),
																	  new ParamField("@FARHALFPUPILDISTANCERIGHT","FARHALFPUPILDISTANCERIGHT"),
																	  new ParamField("@NEARHALFPUPILDISTANCELEFT","NEARHALFPUPILDISTANCELEFT"),
																	  new ParamField("@NEARHALFPUPILDISTANCERIGHT","NEARHALFPUPILDISTANCERIGHT"),
																	  new ParamField("@PUPILHIGHLEFT","PUPILHIGHLEFT"),
																	  new ParamField("@PUPILHIGHRIGHT","PUPILHIGHRIGHT"),
																	  new ParamField("@DOWNADDLIGHTLEFT","DOWNADDLIGHTLEFT"),
																	  new ParamField("@DOWNADDLIGHTRIGHT","DOWNADDLIGHTRIGHT"),
																	  new ParamField("@FARPUPILDISTANCE","FARPUPILDISTANCE"),
																	  new ParamField("@NEARPUPILDISTANCE","NEARPUPILDISTANCE"),
																	  new ParamField("@DOCTORID","DOCTORID"),
																	  new ParamField("@MATCHGLASSPRESCRIPTIONDATE","MATCHGLASSPRESCRIPTIONDATE"),
																	  new ParamField("@OPERATORID","OPERATORID"),
																	  new ParamField("@MATCHGLASSSTATE","MATCHGLASSSTATE"),
																	  new ParamField("@MATCHGLASSREMARK","MATCHGLASSREMARK"),
																	  new ParamField("@MATCHGLASSPRESCRIPTIONID","MATCHGLASSPRESCRIPTIONID")
																  };
							// Zero affected rows means no record had this key, for example because
							// it was deleted in the meantime, and this raises the update-failure
							// exception.
							int iUpdate=data.ExecuteNonQuery(currow,sqlStruct);
							if (iUpdate==0)
							{
								throw (new Sylatro.ExceptionManagement.LogonException("记录没有更新成功!"));
							}
							break;
					}
				}
			}
			catch(Exception e)
			{
				// This catches both database errors and the zero-count exceptions thrown above, so
				// every failure leaves as a LogonException whose inner exception holds the first
				// error.
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}


		/// <summary>
		/// 查询所有的配镜处方的方法
		/// </summary>
		/// <returns>配镜处方集合</returns>
        public DataSet FindAll()
        {
            // Created outside the try so the catch block can still reach it.
            MatchGlassPrescriptionData entityData = new MatchGlassPrescriptionData();
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = string.Empty;
                // Uses implicit inner joins, so a prescription with no matching patient, type,
                // user or operator row is left out. Rows with MATCHGLASSSTATE -1 or 3 are
                // excluded, and the newest IDs come first. For example, IDs 7, 12 and 9 come back
                // in the order 12, 9, 7.
                sql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.AGE,T_PATIENT_INFO.SEX,T_USERS.USERNAME,T_OPERATOR.OPERATORID,T_OPERATOR.OPERATORNAME FROM T_MATCH_GLASS_PRESCRIPTION,T_MATCH_GLASS_TYPE,T_PATIENT_INFO,T_USERS,T_OPERATOR WHERE T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and T_MATCH_GLASS_PRESCRIPTION.DOCTORID = T_USERS.USERID and T_MATCH_GLASS_PRESCRIPTION.OPERATORID= T_OPERATOR.OPERATORID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != 3 ORDER BY T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSPRESCRIPTIONID DESC";
                // This overload takes no parameter collection, because the query has no
                // placeholders.
                data.ExecuteDataset(sql, entityData, "T_MATCH_GLASS_PRESCRIPTION");
                return entityData;
            }
            catch (Exception e)
            {
                DataRow[] rows = entityData.Tables[0].GetErrors();
                
                // Unlike most methods here, this rethrows a plain Exception, not LogonException,
                // so callers that catch only LogonException will not catch failures from this
                // method.
                throw(new Exception(e.Message,e));
            }   
        }

		/// <summary>
		/// 按门诊号查询所有的配镜处方的方法
		/// </summary>
		/// <returns>配镜处方集合</returns>
        public DataSet FindMatchGlassPrescriptionByDiagnoseId(string diagnoseid)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dataSet = new DataSet();
                QueryParameterCollection pp = new QueryParameterCollection(1);
                // Filters by DIAGNOSEID and excludes states -1 and 3. It does not join T_OPERATOR,
                // so unlike FindAll it keeps prescriptions whose OPERATORID has no matching
                // operator row. No ORDER BY is given, so row order is whatever the database
                // returns.
                strSql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME,T_USERS.USERID,T_USERS.USERNAME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.DIAGNOSEID FROM T_MATCH_GLASS_PRESCRIPTION,T_MATCH_GLASS_TYPE,T_PATIENT_INFO,T_USERS  where T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and  T_USERS.USERID = T_MATCH_GLASS_PRESCRIPTION.DOCTORID and  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != 3 and T_PATIENT_INFO.DIAGNOSEID = T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID and T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = @DIAGNOSEID";
                pp.Add("@DIAGNOSEID", diagnoseid);
                // The result is an untyped DataSet with its table named
                // T_MATCH_GLASS_PRESCRIPTION.
                data.ExecuteDataset(strSql, pp, dataSet, "T_MATCH_GLASS_PRESCRIPTION");
                return dataSet;
            }
            catch (Exception e)
            {
                throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
            }
        }

		/// <summary>
		/// 按配镜处方ID查询配镜处方的方法
		/// </summary>
		/// <returns>配镜处方</returns>
		public DataSet FindMatchGlassPrescriptionByPrescriptionId(string prescriptionId)
		{
			try 
			{
				string strSql = string.Empty;
				// A typed dataset again, so the extra joined columns such as PATIENTNAME must fit
				// the typed table's shape or be added to it when it is filled.
				MatchGlassPrescriptionData dataSet = new MatchGlassPrescriptionData();
				QueryParameterCollection pp = new QueryParameterCollection(1);
                // Excludes only state -1. Unlike the other lookups, it still returns a
                // prescription in state 3. All five joins are inner joins, so a missing patient,
                // type, user or operator row gives an empty result even when the prescription
                // exists.
                strSql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID,T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME,T_USERS.USERID,T_USERS.USERNAME,T_OPERATOR.OPERATORID,T_OPERATOR.OPERATORNAME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.DIAGNOSEID  from T_MATCH_GLASS_PRESCRIPTION,T_USERS,T_OPERATOR,T_MATCH_GLASS_TYPE,T_PATIENT_INFO where  T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and T_MATCH_GLASS_PRESCRIPTION.OPERATORID = T_OPERATOR.OPERATORID and T_MATCH_GLASS_PRESCRIPTION.DOCTORID = T_USERS.USERID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSPRESCRIPTIONID = @MATCHGLASSPRESCRIPTIONID";
				pp.Add("@MATCHGLASSPRESCRIPTIONID", prescriptionId);
				// Binding a single key normally yields one row or none, assuming that ID is unique
				// in the prescription table.
				data.ExecuteDataset(strSql, pp, dataSet, "T_MATCH_GLASS_PRESCRIPTION");
				return dataSet;
			}
			catch (Exception e)
			{
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 按配镜处方ID查询配镜处方的方法
		/// </summary>
		/// <returns>配镜处方</returns>
        public DataSet FindClinicphysicianercipeByPrescriptionId(string prescriptionId)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dataSet = new DataSet();
                QueryParameterCollection pp = new QueryParameterCollection(1);
                // Joins the prescription to its recipe lines through DIAGNOSEID and through the
                // type name matching CLINICPHYSICIANRECIPE.REMARK, then to T_CODEX_DETAIL through
                // RECIPECONTENT. This gives one row for each matching recipe line, repeating the
                // prescription columns on each. The type name is aliased REMARK and TRADENAME is
                // aliased NAME. ZONGJIA is AMOUNT times UNITPRICE, so a line with amount 2 and
                // unit price 150 gives 300.
                strSql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID,T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME as REMARK,T_OPERATOR.OPERATORID,T_OPERATOR.OPERATORNAME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.DIAGNOSEID,T_USERS.USERID,T_USERS.USERNAME,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME as NAME,CLINICPHYSICIANRECIPE.*,CLINICPHYSICIANRECIPE.AMOUNT*CLINICPHYSICIANRECIPE.UNITPRICE as ZONGJIA FROM T_MATCH_GLASS_PRESCRIPTION,T_USERS,T_PATIENT_INFO,T_OPERATOR,T_CODEX_DETAIL,T_MATCH_GLASS_TYPE,CLINICPHYSICIANRECIPE where T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and T_MATCH_GLASS_PRESCRIPTION.OPERATORID= T_OPERATOR.OPERATORID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and CLINICPHYSICIANRECIPE.DIAGNOSEID = T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID and T_MATCH_GLASS_PRESCRIPTION.DOCTORID = T_USERS.USERID and  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != 3 and CLINICPHYSICIANRECIPE.RECIPECONTENT=T_CODEX_DETAIL.LEECHDOMDETAILNO and  T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME = CLINICPHYSICIANRECIPE.REMARK and  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSPRESCRIPTIONID = @MATCHGLASSPRESCRIPTIONID";
                pp.Add("@MATCHGLASSPRESCRIPTIONID", prescriptionId);
                // Rows with MATCHGLASSSTATE -1 or 3 are filtered out here, so this can return
                // nothing for a prescription that FindMatchGlassPrescriptionByPrescriptionId still
                // finds in state 3.
                data.ExecuteDataset(strSql, pp, dataSet, "T_MATCH_GLASS_PRESCRIPTION");
                return dataSet;
            }
            catch (Exception e)
            {
                throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
            }
        }

		/// <summary>
		/// 按门诊号和状态查询配镜处方的方法
		/// </summary>
		/// <returns>配镜处方</returns>
        public DataSet FindMacthGlassByDiagIdAndState(string diagId, string state)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dataSet = new DataSet();
                // Capacity 2 for the DIAGNOSEID and type-name parameters.
                QueryParameterCollection pp = new QueryParameterCollection(2);
                // Joins prescriptions to recipe lines and codex details as in the lookup above,
                // but selects by DIAGNOSEID and type name. It does not join T_PATIENT_INFO or
                // T_OPERATOR. ZONGJIA is again AMOUNT times UNITPRICE for each recipe line.
                strSql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID, T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME, T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME,CLINICPHYSICIANRECIPE.*,T_USERS.USERID,T_USERS.USERNAME,CLINICPHYSICIANRECIPE.AMOUNT*CLINICPHYSICIANRECIPE.UNITPRICE as ZONGJIA  FROM T_MATCH_GLASS_PRESCRIPTION,T_MATCH_GLASS_TYPE,CLINICPHYSICIANRECIPE,T_CODEX_DETAIL,T_USERS where  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and  CLINICPHYSICIANRECIPE.DIAGNOSEID = T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID and  T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME = CLINICPHYSICIANRECIPE.REMARK and   T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != 3  and CLINICPHYSICIANRECIPE.RECIPECONTENT=T_CODEX_DETAIL.LEECHDOMDETAILNO and  T_MATCH_GLASS_PRESCRIPTION.DOCTORID = T_USERS.USERID and T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = @DIAGNOSEID and T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME =@MATCHGLASSTYPENAME ";
                // The state argument is matched against MATCHGLASSTYPENAME, not against
                // MATCHGLASSSTATE. Callers must pass a type name.
                pp.Add("@MATCHGLASSTYPENAME", state);
                // Parameters are added in the order type name, then DIAGNOSEID, which is the
                // reverse of their order in the SQL text.
                pp.Add("@DIAGNOSEID", diagId);
                data.ExecuteDataset(strSql, pp, dataSet, "T_MATCH_GLASS_PRESCRIPTION");
                return dataSet;
            }
            catch (Exception e)
            {
                throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
            }
        }

		/// <summary>
		/// 按门诊号和状态查询配镜处方的方法
		/// </summary>
		/// <returns>配镜处方</returns>
        public DataSet FindMacthGlassByDiagIdAndStateTwo(string diagId, string state)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dataSet = new DataSet();
                QueryParameterCollection pp = new QueryParameterCollection(2);
                // Selects every T_MATCH_GLASS_TYPE column, so MATCHGLASSTYPEID appears twice in
                // the result. There are no recipe or user joins, so the result has one row for
                // each matching prescription, with patient name, sex and age.
                strSql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.DIAGNOSEID FROM T_MATCH_GLASS_PRESCRIPTION,T_MATCH_GLASS_TYPE,T_PATIENT_INFO  where  T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and   T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != 3 and T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = @DIAGNOSEID and T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME =@MATCHGLASSTYPENAME ";
                // As in the method above, state is compared with the type name.
                pp.Add("@MATCHGLASSTYPENAME", state);
                pp.Add("@DIAGNOSEID", diagId);
                // No table name is passed here, so the result table is not named
                // T_MATCH_GLASS_PRESCRIPTION by this call. What it is called depends on
                // IDataAccess, so callers should reach it by index.
                data.ExecuteDataset(strSql, pp,dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
            }
        }

		/// <summary>
		/// 按配镜处方日期段查询配镜处方的方法
		/// </summary>
		/// <returns>配镜处方集合</returns>
		public DataSet FindMatchGlassPrescriptionByDatatime(DateTime begintime, DateTime endtime)
		{
			// There is no try block, so any failure reaches the caller as the original exception
			// and is not wrapped in LogonException.
			string strSql = string.Empty;
			MatchGlassPrescriptionData dataSet = new MatchGlassPrescriptionData();
			QueryParameterCollection pp = new QueryParameterCollection(2);
            // BETWEEN includes both ends. With begintime and endtime both set to midnight of one
            // day, only rows stamped exactly at that instant match. Excludes state -1 only, and
            // the newest IDs come first.
            strSql = "SELECT T_MATCH_GLASS_PRESCRIPTION.*,T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID,T_MATCH_GLASS_TYPE.MATCHGLASSTYPENAME,T_USERS.USERID,T_USERS.USERNAME,T_OPERATOR.OPERATORID,T_OPERATOR.OPERATORNAME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.DIAGNOSEID  from T_MATCH_GLASS_PRESCRIPTION,T_USERS,T_OPERATOR,T_MATCH_GLASS_TYPE,T_PATIENT_INFO where  T_MATCH_GLASS_PRESCRIPTION.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSTYPEID = T_MATCH_GLASS_TYPE.MATCHGLASSTYPEID and T_MATCH_GLASS_PRESCRIPTION.OPERATORID = T_OPERATOR.OPERATORID and T_MATCH_GLASS_PRESCRIPTION.DOCTORID = T_USERS.USERID and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSSTATE != -1 and T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSPRESCRIPTIONDATE between @BEGINTIME and @ENDTIME  ORDER BY T_MATCH_GLASS_PRESCRIPTION.MATCHGLASSPRESCRIPTIONID DESC ";
			// The DateTime values are bound as they are, so any time-of-day part is part of the
			// range.
			pp.Add("@BEGINTIME", begintime);
			pp.Add("@ENDTIME", endtime);
			data.ExecuteDataset(strSql, pp, dataSet, "T_MATCH_GLASS_PRESCRIPTION");
			return dataSet;
		}

		/// <summary>
		///按照表CLINICPHYSICIANRCIPE字段REGISTERID的Key值查询
		///获取数据集
		/// </summary>
		public DataSet FindByClinicphysicianrcipe(string strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = string.Empty;
				DataSet dataSet = new DataSet();
				QueryParameterCollection pp = new QueryParameterCollection(1);
				// Reads raw recipe lines for one REGISTERID with no joins or state filter. The
				// result table is named CLINICPHYSICIANRECIPE, not after the prescription table.
				strSql = "SELECT CLINICPHYSICIANRECIPE.* from CLINICPHYSICIANRECIPE WHERE REGISTERID=@REGISTERID";
				// A null key is turned into an empty string, so the parameter always carries a
				// string value and never null.
				pp.Add("@REGISTERID", strKeyValue ?? string.Empty);
				data.ExecuteDataset(strSql, pp, dataSet, "CLINICPHYSICIANRECIPE");
				return dataSet;
			}
			catch(Exception e)
			{
				// Failures are rethrown as LogonException with the original as the inner
				// exception, like the other lookups.
				throw(new Sylatro.ExceptionManagement.LogonException(e.Message,e));
			}
		}
	}
}
