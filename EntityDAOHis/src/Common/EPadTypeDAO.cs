/*
 * Reads and writes record-type rows held in E_PADTYPE, keyed by PADNAMEID, through an injected
 * IDataAccess. At-sign placeholders are bound from row columns by ParamField, or from arguments by
 * QueryParameterCollection. The write methods run one statement per row of the E_PADTYPE DataSet
 * table and raise an error when a statement affects zero rows; updateEntity picks INSERT, DELETE
 * or UPDATE from each row's RowState in a copy of the pending changes. The finders fill an
 * EPadTypeData set or return an untyped DataSet, and two of them join E_PATIENTPADRECORD rows for
 * one stay, with SQL text chosen by database type. Every method rethrows failures as
 * LogonException.
 */
using System;
using System.Data;

using EntityData.His.Common;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement ;

namespace EntityDAO.His.Common
{
	public class EPadTypeDAO:IEntityDAO
	{
		/// <summary>
		/// Null after the parameterless constructor, in which case any call that reaches the
		/// database fails and is rethrown as LogonException.
		/// </summary>
		private IDataAccess data;
		
		public EPadTypeDAO()
		{
		}

		public EPadTypeDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the E_PADTYPE table, whatever its RowState, binding all nine
		/// columns. The first row that affects zero rows ends the loop, and earlier inserts are
		/// left in place by this method.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();
				sqlClause.SqlString = 
					"INSERT INTO E_PADTYPE (PADNAMEID,PADTYPEID,PADNAME,TYPE,PADNAMEORDER,REMARK,PADWRITER,ISFIXED,PADCONTROLTYPE) " + 
					"values (@PADNAMEID,@PADTYPEID,@PADNAME,@TYPE,@PADNAMEORDER,@REMARK,@PADWRITER,@ISFIXED,@PADCONTROLTYPE)";

				sqlClause.ParamFields = new ParamField[9];

				sqlClause.ParamFields[0] = new ParamField("@PADNAMEID","PADNAMEID");
				sqlClause.ParamFields[1] = new ParamField("@PADTYPEID","PADTYPEID");
				sqlClause.ParamFields[2] = new ParamField("@PADNAME","PADNAME");
				sqlClause.ParamFields[3] = new ParamField("@TYPE","TYPE");
				sqlClause.ParamFields[4] = new ParamField("@PADNAMEORDER","PADNAMEORDER");
				sqlClause.ParamFields[5] = new ParamField("@REMARK","REMARK");
				sqlClause.ParamFields[6] = new ParamField("@PADWRITER","PADWRITER");
				sqlClause.ParamFields[7] = new ParamField("@ISFIXED","ISFIXED");
				sqlClause.ParamFields[8] = new ParamField("@PADCONTROLTYPE","PADCONTROLTYPE");
				
				foreach (DataRow dr in entityData.Tables["E_PADTYPE"].Rows)
				{
					int rowAffected = data.ExecuteNonQuery(dr,sqlClause);

					if (rowAffected == 0)					
					{
						throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();

				// GetChanges yields a separate DataSet holding the pending changes, or null when
				// there are none, in which case nothing runs.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				// The loop works on that copy, and this method never calls AcceptChanges. So the
				// caller's DataSet keeps its row states after a successful save, and a repeat call
				// would issue the same statements again.
				foreach (DataRow dr in changes.Tables["E_PADTYPE"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added: 
							#region DataRowState.Added

							sqlClause.SqlString = 
								"INSERT INTO E_PADTYPE (PADNAMEID,PADTYPEID,PADNAME,TYPE,PADNAMEORDER,REMARK,PADWRITER,ISFIXED,PADCONTROLTYPE) " + 
								"values (@PADNAMEID,@PADTYPEID,@PADNAME,@TYPE,@PADNAMEORDER,@REMARK,@PADWRITER,@ISFIXED,@PADCONTROLTYPE)";

							sqlClause.ParamFields = new ParamField[9];

							sqlClause.ParamFields[0] = new ParamField("@PADNAMEID","PADNAMEID");
							sqlClause.ParamFields[1] = new ParamField("@PADTYPEID","PADTYPEID");
							sqlClause.ParamFields[2] = new ParamField("@PADNAME","PADNAME");
							sqlClause.ParamFields[3] = new ParamField("@TYPE","TYPE");
							sqlClause.ParamFields[4] = new ParamField("@PADNAMEORDER","PADNAMEORDER");
							sqlClause.ParamFields[5] = new ParamField("@REMARK","REMARK");
							sqlClause.ParamFields[6] = new ParamField("@PADWRITER","PADWRITER");
							sqlClause.ParamFields[7] = new ParamField("@ISFIXED","ISFIXED");
							sqlClause.ParamFields[8] = new ParamField("@PADCONTROLTYPE","PADCONTROLTYPE");
				
							
							int rowAffected = data.ExecuteNonQuery(dr,sqlClause);

							if (rowAffected == 0)					
							{
								throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
							}

							#endregion
							break;
						case DataRowState.Deleted: 
							#region DataRowState.Deleted
							sqlClause.SqlString = 
								"DELETE FROM E_PADTYPE WHERE PADNAMEID=@PADNAMEID";

							sqlClause.ParamFields = new ParamField[1];

							sqlClause.ParamFields[0] = new ParamField("@PADNAMEID","PADNAMEID");
							
							// A Deleted row's values can't be read, so RejectChanges restores it
							// in the copy, leaving the caller's row untouched. This lets PADNAMEID
							// be bound for the DELETE.
							dr.RejectChanges();
							int rowAffected1 = data.ExecuteNonQuery(dr,sqlClause);

							if (rowAffected1 == 0)					
							{
								throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
							}
							#endregion
							break;
						case DataRowState.Modified:
							#region DataRowState.Modified

							sqlClause.SqlString = 
								"UPDATE E_PADTYPE SET PADTYPEID=@PADTYPEID,PADNAME=@PADNAME,TYPE=@TYPE,PADNAMEORDER=@PADNAMEORDER,REMARK=@REMARK," +
								"PADWRITER=@PADWRITER,ISFIXED=@ISFIXED,PADCONTROLTYPE=@PADCONTROLTYPE WHERE PADNAMEID = @PADNAMEID";

							sqlClause.ParamFields = new ParamField[9];
							sqlClause.ParamFields[0] = new ParamField("@PADTYPEID","PADTYPEID");
							sqlClause.ParamFields[1] = new ParamField("@PADNAME","PADNAME");
							sqlClause.ParamFields[2] = new ParamField("@TYPE","TYPE");
							sqlClause.ParamFields[3] = new ParamField("@PADNAMEORDER","PADNAMEORDER");
							sqlClause.ParamFields[4] = new ParamField("@REMARK","REMARK");
							sqlClause.ParamFields[5] = new ParamField("@PADWRITER","PADWRITER");
							sqlClause.ParamFields[6] = new ParamField("@ISFIXED","ISFIXED");
							sqlClause.ParamFields[7] = new ParamField("@PADCONTROLTYPE","PADCONTROLTYPE");
							// PADNAMEID appears only in the WHERE clause, so this UPDATE never
							// changes a stored record's key.
							sqlClause.ParamFields[8] = new ParamField("@PADNAMEID","PADNAMEID");

				
							int rowAffected2 = data.ExecuteNonQuery(dr,sqlClause);
							if (rowAffected2 == 0)					
							{
								throw new Sylatro.ExceptionManagement.LogonException("记录没有更新成功！");
							}
							#endregion
							break;
						// Rows in any other state, such as Unchanged, are skipped.
						default : break;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

			}
		}


		/// <summary>
		/// Deletes by PADNAMEID for every row of the table, whatever its RowState. A key with no
		/// matching record raises the not-deleted error.
		/// </summary>
		public void deleteEntity (System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();

				sqlClause.SqlString = 
					"DELETE FROM E_PADTYPE WHERE PADNAMEID=@PADNAMEID";

				sqlClause.ParamFields = new ParamField[1];

				sqlClause.ParamFields[0] = new ParamField("@PADNAMEID","PADNAMEID");
				
				foreach (DataRow dr in entityData.Tables["E_PADTYPE"].Rows)
				{
					int rowAffected = data.ExecuteNonQuery(dr,sqlClause);

					if (rowAffected == 0)					
					{
						throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
				
			}

		}

		/// <summary>
		/// Fills the E_PADTYPE table of a typed set with all columns of the record whose PADNAMEID
		/// equals the given value.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();

				string strSql = "";
				
				QueryParameterCollection qpc;

				EPadTypeData ds = new EPadTypeData();

				strSql = "SELECT * from E_PADTYPE " + 
							"WHERE PADNAMEID=@PADNAMEID";
				
				qpc = new QueryParameterCollection(0);
				qpc.Add("@PADNAMEID", strKeyValue);

				data.ExecuteDataset(strSql, qpc, ds, "E_PADTYPE");

				return ds;
			

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Uses only the first list element as PADNAMEID and ignores the rest. An empty list
		/// throws, which surfaces as LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();

				string strSql = "";

				QueryParameterCollection qpc;

				EPadTypeData ds = new EPadTypeData();

				strSql = "SELECT * from E_PADTYPE WHERE PADNAMEID=@PADNAMEID";
					
				qpc = new QueryParameterCollection(1);
				
				qpc.Add("@PADNAMEID", KeyValue[0]);

				data.ExecuteDataset(strSql, qpc, ds, "E_PADTYPE");

				return ds;

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		//查询所有的电子病历类型
		/// <summary>
		/// 查询所有的电子病历类型;
		/// 按序号升序排序
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				string strSql = "";

				//创建严格数据集
				EPadTypeData ds = new EPadTypeData();

				// Returns all types, ascending by PADNAMEORDER. Rows that share an order value
				// have no fixed relative order.
				strSql = "SELECT * FROM E_PADTYPE  ORDER BY PADNAMEORDER";
					
				data.ExecuteDataset(strSql,ds,"E_PADTYPE");

				return ds;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		//按类型ID查询病历类型
		/// <summary>
		/// 按类型ID查询病历类型;
		/// 按序号升序排序
		/// </summary>
		/// <returns></returns>
		public DataSet FindPadTypeName(string padTypeID)
		{
			try
			{
				string strSql = "";

				//创建严格数据集
				EPadTypeData ds = new EPadTypeData();
				QueryParameterCollection qpc=new QueryParameterCollection(1);

				// Returns only the types whose PADTYPEID equals the argument, ascending by
				// PADNAMEORDER.
				strSql = "SELECT * FROM E_PADTYPE WHERE PADTYPEID=@PADTYPEID  ORDER BY PADNAMEORDER";
				qpc.Add("@PADTYPEID",padTypeID);

				data.ExecuteDataset(strSql,qpc,ds,"E_PADTYPE");

				return ds;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按病人住院流水号,及病例类型ID查询病例类型;
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="padTypeID"></param>
		/// <returns></returns>
		public DataSet FindPadTypeByInHosIDAndPadTypeID(string inHosID, string padTypeID, int inHosTimes)
		{
			try
			{
				string strSql = string.Empty;

                // Sentinel date for the placeholder rows in the Oracle query. It is joined into
                // the SQL text through DateTime's default string form, so its text follows the
                // current culture.
                DateTime Time = Convert.ToDateTime("1900-01-01");

                // The two dialects differ in how record dates come back. Oracle gets explicit
                // columns with REGISTERDATE and PADTIME turned into text; other databases get raw
                // columns and a fixed timestamp literal.
                if (this.data.DatabaseType == Sylatro.Data.DatabaseType.Oracle) 
                {
                    // The first half gives one row per patient record of this stay and type,
                    // excluding records whose PADTYPE is '过度病程记录'. The second half adds one row
                    // per fixed type (ISFIXED = 1) with an empty record number and title and the
                    // sentinel date, so fixed types appear even with no record. Rows are ordered
                    // by PADTIME as text, and the zero-padded YYYY-MM-DD HH24:MI:SS form makes
                    // text order match time order for real records.
                    strSql = @" SELECT A.* FROM  (  SELECT E_PADTYPE.padnameid, E_PADTYPE.padtypeid, E_PADTYPE.padname, E_PADTYPE.type, E_PADTYPE.remark, E_PADTYPE.padwriter, E_PADTYPE.padnameorder, E_PADTYPE.allowmanypad, E_PADTYPE.isfixed,E_PADTYPE.PADCONTROLTYPE,  E_PATIENTPADRECORD.PADRECORDNO,to_char(REGISTERDATE,'YYYY-MM-DD HH24:MI:SS') AS REGISTERDATE ,to_char(E_PATIENTPADRECORD.PADTIME,'YYYY-MM-DD HH24:MI:SS') AS PADTIME,E_PATIENTPADRECORD.PADTITLE  FROM E_PADTYPE,E_PATIENTPADRECORD  WHERE E_PADTYPE.PADNAMEID = E_PATIENTPADRECORD.PADNAMEID  AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND PADTYPEID = @PADTYPEID AND E_PATIENTPADRECORD.PADTYPE<>'过度病程记录'  UNION ALL  SELECT E_PADTYPE.padnameid, E_PADTYPE.padtypeid, E_PADTYPE.padname, E_PADTYPE.type, E_PADTYPE.remark, E_PADTYPE.padwriter, E_PADTYPE.padnameorder, E_PADTYPE.allowmanypad, E_PADTYPE.isfixed,E_PADTYPE.PADCONTROLTYPE,  '' AS PADRECORDNO,'" + Time + "' AS REGISTERDATE, '" + Time + "' as PADTIME,'' as PADTITLE FROM E_PADTYPE WHERE ISFIXED = 1 AND PADTYPEID = @PADTYPEID  )  A ORDER BY A.PADTIME ";
                }
                else 
                {
                    // Builds the same union for other databases from E_PADTYPE.* plus the record's
                    // REMARK. The '' AS REMARK in the second half keeps both halves the same
                    // width. Placeholder rows carry a fixed timestamp literal instead of the
                    // culture-formatted date.
                    strSql = " SELECT A.* FROM  (  SELECT E_PADTYPE.*,E_PATIENTPADRECORD.PADRECORDNO,E_PATIENTPADRECORD.REMARK,REGISTERDATE,E_PATIENTPADRECORD.PADTIME,E_PATIENTPADRECORD.PADTITLE  FROM E_PADTYPE,E_PATIENTPADRECORD  WHERE E_PADTYPE.PADNAMEID = E_PATIENTPADRECORD.PADNAMEID  AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND PADTYPEID = @PADTYPEID AND E_PATIENTPADRECORD.PADTYPE<>'过度病程记录'  UNION ALL  SELECT E_PADTYPE.*,'' AS PADRECORDNO,'' AS REMARK,'1900-01-01-00.00.00.0000' AS REGISTERDATE, '1900-01-01-00.00.00.0000' as PADTIME,'' as PADTITLE  FROM E_PADTYPE WHERE ISFIXED = 1 AND PADTYPEID = @PADTYPEID  ) A ORDER BY  A.PADTIME ";
                }


				//创建数据集
				DataSet ds = new DataSet();

                QueryParameterCollection qpc = new QueryParameterCollection();

                qpc.Add("@INHOSID", inHosID);
                qpc.Add("@INHOSTIMES", inHosTimes);
                qpc.Add("@PADTYPEID", padTypeID);

                // Unlike the typed finders, this returns an untyped DataSet, and no table name is
                // given here.
                return this.data.ExecuteDataset(strSql, qpc, ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }


        public DataSet FindPadTypeByIsFixed(int  isFixed, string padTypeID)
        {
            try
            {
                string strSql = string.Empty;

                // Returns the types of one PADTYPEID whose ISFIXED equals the argument, ascending
                // by PADNAMEORDER, in an untyped DataSet.
                strSql = " SELECT * FROM E_PADTYPE WHERE ISFIXED = @ISFIXED AND PADTYPEID = @PADTYPEID ORDER BY PADNAMEORDER ";
                

                //创建数据集
                DataSet ds = new DataSet();

                QueryParameterCollection qpc = new QueryParameterCollection();

                qpc.Add("@ISFIXED", isFixed);
                qpc.Add("@PADTYPEID", padTypeID);

                return this.data.ExecuteDataset(strSql, qpc, ds);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetEpadListName()
        {
            //返回病历名称和其类型

            try
            {
                string strSql = string.Empty;
                // Returns every row of E_PADNAMELIST, unfiltered and unordered.
                strSql=" SELECT * FROM E_PADNAMELIST";
                DataSet ds = new DataSet();
                return this.data.ExecuteDataset(strSql, ds);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 按"病历名称"查询病例类型;
        /// 功能：按"病历名称"查询病例类型（一个病历名称只有一个病历类型）
		/// </summary>
		/// <param name="padName"></param>
		/// <returns></returns>
        public DataSet GetPadTypeByName(string padName)
        {
            try
            {
                string strSql = "";
                EPadTypeData ds = new EPadTypeData();
                QueryParameterCollection qpc = new QueryParameterCollection(1);

                // Matches PADNAME exactly. If several rows share the name, all of them are
                // returned.
                strSql = "SELECT * FROM E_PADTYPE WHERE PADNAME=@PADNAME ";

                qpc.Add("@PADNAME", padName);

                data.ExecuteDataset(strSql, qpc, ds, "E_PADTYPE");

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询最新的过度病程记录
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="padTypeID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public DataSet FindUpgradePadTypeByInHosIDAndPadTypeID(string inHosID, string padTypeID, int inHosTimes)
        {
            try
            {
                string strSql = string.Empty;

                DateTime Time = Convert.ToDateTime("1900-01-01");

                if (this.data.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
                {
                    // Selects only records whose PADTYPE is '過度病程记录'.replace nothing, with no
                    // fixed-type placeholder rows, newest REGISTERDATE first. Here REGISTERDATE is
                    // YYYY-MM-DD HH24:MI:SS text; its fields run from year down to second with
                    // zero padding, so a later day or hour always sorts after an earlier one.
                    strSql = @" SELECT A.* FROM  (  SELECT E_PADTYPE.padnameid, E_PADTYPE.padtypeid, E_PADTYPE.padname, E_PADTYPE.type, E_PADTYPE.remark, E_PADTYPE.padwriter, E_PADTYPE.padnameorder, E_PADTYPE.allowmanypad, E_PADTYPE.isfixed,E_PADTYPE.PADCONTROLTYPE,  E_PATIENTPADRECORD.PADRECORDNO,to_char(REGISTERDATE,'YYYY-MM-DD HH24:MI:SS') AS REGISTERDATE ,to_char(E_PATIENTPADRECORD.PADTIME,'YYYY-MM-DD HH24:MI:SS') AS PADTIME,E_PATIENTPADRECORD.PADTITLE  FROM E_PADTYPE,E_PATIENTPADRECORD  WHERE E_PADTYPE.PADNAMEID = E_PATIENTPADRECORD.PADNAMEID  AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND PADTYPEID = @PADTYPEID AND E_PATIENTPADRECORD.PADTYPE='过度病程记录'  )  A ORDER BY A.REGISTERDATE DESC ";
                }
                else
                {
                    // Applies the same filter and descending order for other databases, where
                    // REGISTERDATE keeps its native column type.
                    strSql = " SELECT A.* FROM  (  SELECT E_PADTYPE.*,E_PATIENTPADRECORD.PADRECORDNO,E_PATIENTPADRECORD.REMARK,REGISTERDATE,E_PATIENTPADRECORD.PADTIME,E_PATIENTPADRECORD.PADTITLE  FROM E_PADTYPE,E_PATIENTPADRECORD  WHERE E_PADTYPE.PADNAMEID = E_PATIENTPADRECORD.PADNAMEID  AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES AND PADTYPEID = @PADTYPEID AND E_PATIENTPADRECORD.PADTYPE='过度病程记录'  ) A ORDER BY A.REGISTERDATE DESC ";
                }


                //创建数据集
                DataSet ds = new DataSet();

                QueryParameterCollection qpc = new QueryParameterCollection();

                qpc.Add("@INHOSID", inHosID);
                qpc.Add("@INHOSTIMES", inHosTimes);
                qpc.Add("@PADTYPEID", padTypeID);

                // Because of the descending order, the first row of the result is the most recent
                // such record, if any exists.
                return this.data.ExecuteDataset(strSql, qpc, ds);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
