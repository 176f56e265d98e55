/*
 * Reads and writes C_MEDRECTYPE rows through an IDataAccess given to the second constructor,
 * passing data as DataSets whose C_MEDRECTYPE table holds the rows. insertEntity and deleteEntity
 * send one statement per row of that table. updateEntity looks only at pending changes and picks
 * INSERT, DELETE or UPDATE from each row's RowState. The finders fill a new MedRecTypeData or a
 * plain DataSet; the latter join E_PADTYPE and E_PATIENTPADRECORD by PADNAMEID to select types
 * linked to one INHOSID and INHOSTIMES pair, or to fixed pads.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
	public class MedRecTypeDAO : IEntityDAO
	{
		#region 属性定义
		/// <summary>
		/// Set only by the second constructor; with the parameterless one it stays null, and every
		/// data method then fails on first use.
		/// </summary>
		private IDataAccess data;

		public MedRecTypeDAO()
		{
		}

		public MedRecTypeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		#region IEntityDAO 成员

		/// <summary>
		/// Inserts each row of the C_MEDRECTYPE table as it stands, whatever its RowState, with one
		/// parameterised INSERT per row through the same SqlStruct. The first row that affects no
		/// record stops the loop, and rows before it have already been sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
                StringBuilder strSql = new StringBuilder();

				SqlStruct sqlStruct = new SqlStruct();

                strSql.Append("INSERT INTO C_MEDRECTYPE (MEDRECID,CODENO,SPELLNO,STROKENO,CUSTOMNO,MEDRECTYPE,ORDERID,USETYPE) ");
				strSql.Append("values (:MEDRECID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:MEDRECTYPE,:ORDERID,:USETYPE)");

				sqlStruct.SqlString = strSql.ToString();
				// Each pair names a placeholder in the SQL and the row column that supplies its
				// value; all eight columns, key included, are written.
				ParamField[] paramFieldStruct = {new ParamField(":MEDRECID","MEDRECID"),new ParamField(":CODENO","CODENO"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":MEDRECTYPE","MEDRECTYPE"),new ParamField(":ORDERID","ORDERID"),new ParamField(":USETYPE","USETYPE")};
				sqlStruct.ParamFields = paramFieldStruct;
				int nRecordAffected;
				// A DataSet without a C_MEDRECTYPE table makes this throw; an empty table inserts
				// nothing and returns normally.
				foreach(DataRow dr in entityData.Tables["C_MEDRECTYPE"].Rows)
				{
					nRecordAffected = data.ExecuteNonQuery(dr,sqlStruct);
					if (nRecordAffected == 0 )
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				// This also catches the zero-row LogonException thrown above, so callers get a
				// LogonException whose inner exception is the first one raised.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Works on the copy from GetChanges, which holds only changed rows; with nothing pending
		/// GetChanges returns null, the loop throws and the caller gets a LogonException.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves every row, so each case resets both SqlString and
				// ParamFields before executing.
				SqlStruct sqlStruct = new SqlStruct();
				foreach(DataRow dr in entityData.GetChanges().Tables["C_MEDRECTYPE"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO C_MEDRECTYPE (MEDRECID,CODENO,SPELLNO,STROKENO,CUSTOMNO,MEDRECTYPE,ORDERID,USETYPE) "
                                + "values (:MEDRECID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:MEDRECTYPE,:ORDERID,:USETYPE)";
							ParamField[] addParamFieldStruct = {new ParamField(":MEDRECID","MEDRECID"),new ParamField(":CODENO","CODENO"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":MEDRECTYPE","MEDRECTYPE"),new ParamField(":ORDERID","ORDERID"),new ParamField(":USETYPE","USETYPE")};
							sqlStruct.ParamFields = addParamFieldStruct;
							int nRecordAffected = data.ExecuteNonQuery(dr,sqlStruct);
							if (nRecordAffected == 0 )
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString = "DELETE FROM C_MEDRECTYPE WHERE MEDRECID=:MEDRECID";
							ParamField[] delParamFieldStruct = {new ParamField(":MEDRECID","MEDRECID")};
							sqlStruct.ParamFields = delParamFieldStruct;
							// A Deleted row's current values cannot be read, so RejectChanges
							// first restores its original values in the copy, letting MEDRECID be
							// read for the WHERE clause.
							dr.RejectChanges();
							int nRecordAffected1 = data.ExecuteNonQuery(dr,sqlStruct);
							if (nRecordAffected1 == 0 )
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
                            sqlStruct.SqlString = "UPDATE C_MEDRECTYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO"
                                + ",MEDRECTYPE=:MEDRECTYPE,ORDERID=:ORDERID,USETYPE=:USETYPE WHERE MEDRECID=:MEDRECID";
							// MEDRECID is listed last, where its placeholder sits in the
							// statement; it is the key and is not among the SET columns.
							ParamField[] modParamFieldStruct = {new ParamField(":CODENO","CODENO"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":MEDRECTYPE","MEDRECTYPE"),new ParamField(":ORDERID","ORDERID"),new ParamField(":USETYPE","USETYPE"),new ParamField(":MEDRECID","MEDRECID")};
							sqlStruct.ParamFields = modParamFieldStruct;
							int nRecordAffected2 = data.ExecuteNonQuery(dr,sqlStruct);
							if (nRecordAffected2 == 0 )
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
						default :
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Deletes by MEDRECID each row of the C_MEDRECTYPE table; a key with no database match
		/// stops the loop with a LogonException after earlier rows were already deleted.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM C_MEDRECTYPE WHERE MEDRECID=:MEDRECID";
				ParamField[] paramFieldStruct = {new ParamField(":MEDRECID","MEDRECID")};
				sqlStruct.ParamFields = paramFieldStruct;
				int nRecordAffected;
				foreach(DataRow dr in entityData.Tables["C_MEDRECTYPE"].Rows)
				{
					nRecordAffected = data.ExecuteNonQuery(dr,sqlStruct);
					if (nRecordAffected == 0 )
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The returned MedRecTypeData is new on every call and is returned even when the key
		/// matches nothing, in which case no rows are loaded.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				EntityData.His.Common.MedRecTypeData entityData = new EntityData.His.Common.MedRecTypeData();
				strSql = "SELECT * from C_MEDRECTYPE " 
				        +"WHERE MEDRECID=:MEDRECID";
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add(":MEDRECID", strKeyValue);
				data.ExecuteDataset(strSql,qpc,entityData,"C_MEDRECTYPE");
   
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Only KeyValue[0] is used as MEDRECID; later elements are ignored, and an empty list
		/// throws and comes back as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				EntityData.His.Common.MedRecTypeData entityData = new EntityData.His.Common.MedRecTypeData();
				strSql = "SELECT * from C_MEDRECTYPE " 
				        +"WHERE MEDRECID=:MEDRECID";
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add(":MEDRECID", KeyValue[0]);
				data.ExecuteDataset(strSql,qpc,entityData,"C_MEDRECTYPE");
   
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Loads the whole table, sorted by ORDERID.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string strSql = "SELECT * FROM C_MEDRECTYPE ORDER BY ORDERID";
				EntityData.His.Common.MedRecTypeData entityData = new EntityData.His.Common.MedRecTypeData();
				this.data.ExecuteDataset(strSql,entityData,"C_MEDRECTYPE");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 根据usertype 查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllbyType(string usertype)
        {
            try
            {
                QueryParameterCollection p;
                EntityData.His.Common.MedRecTypeData entityData = new EntityData.His.Common.MedRecTypeData();
                // The placeholder is named USERTYPE but is compared with the USETYPE column; it
                // only has to match the name added to p below.
                string strSql = "SELECT * FROM C_MEDRECTYPE where usetype=:USERTYPE ORDER BY ORDERID ";
                p = new QueryParameterCollection(1);
                p.Add(":USERTYPE", usertype);
                this.data.ExecuteDataset(strSql, p, entityData, "C_MEDRECTYPE");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院序号查找病案类别
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet FindWritedPadAndFixedPadByInHosID(string inHosID, int inHosTimes)
        {
            try
            {
                string strSql = string.Empty;
                // Results go into an untyped DataSet, and the caller receives whatever
                // ExecuteDataset returns.
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Joins two sets: types whose PADTYPEID is linked through PADNAMEID to an
                // E_PATIENTPADRECORD row for this INHOSID and INHOSTIMES, and types of pads with
                // ISFIXED = 1. UNION ALL keeps a type found by both halves twice, for example a
                // fixed type that also has a pad record. The outer DISTINCT reduces it to one row
                // before sorting by ORDERID.
                strSql = " SELECT DISTINCT A.* FROM "
                       + " ( "
                       + " SELECT * FROM C_MEDRECTYPE "
                       + " WHERE MEDRECID IN "
                       + " (SELECT PADTYPEID FROM E_PADTYPE,E_PATIENTPADRECORD "
                       + " WHERE E_PADTYPE.PADNAMEID = E_PATIENTPADRECORD.PADNAMEID "
                       + " AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES ) "
                       + " UNION ALL "
                       + " SELECT * FROM C_MEDRECTYPE WHERE MEDRECID IN ( "
                       + " SELECT PADTYPEID FROM E_PADTYPE WHERE ISFIXED = 1) "
                       + " ) "
                       + " A ORDER BY A.ORDERID ";
                p.Add("@INHOSID", inHosID);
                p.Add("@INHOSTIMES", inHosTimes);
                return this.data.ExecuteDataset(strSql, p, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据是否固定病历得到类型列表
        /// </summary>
        /// <param name="isFixed"></param>
        /// <returns></returns>
        public DataSet FindMedRecTypeByIsFixed(int isFixed)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // Returns only types whose pad has ISFIXED equal to isFixed and whose USETYPE
                // equals the literal in the SQL; IN tests membership, so a type linked to several
                // E_PADTYPE rows still appears once.
                strSql = " SELECT * FROM C_MEDRECTYPE " +
                         " WHERE MEDRECID IN (SELECT PADTYPEID FROM E_PADTYPE WHERE ISFIXED = @ISFIXED) " +
                         " AND USETYPE = '住院' " +
                         " ORDER BY ORDERID ";
                p.Add("@ISFIXED", isFixed);
                return this.data.ExecuteDataset(strSql, p, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院序号查找写入的病案类别
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet FindWritedPadByInHosID(string inHosID, int inHosTimes)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection p = new QueryParameterCollection();
                // The same query as the first half of FindWritedPadAndFixedPadByInHosID, without
                // the fixed-pad types.
                strSql = " SELECT DISTINCT A.* FROM "
                       + " ( "
                       + " SELECT * FROM C_MEDRECTYPE "
                       + " WHERE MEDRECID IN "
                       + " (SELECT PADTYPEID FROM E_PADTYPE,E_PATIENTPADRECORD "
                       + " WHERE E_PADTYPE.PADNAMEID = E_PATIENTPADRECORD.PADNAMEID "
                       + " AND INHOSID = @INHOSID AND INHOSTIMES = @INHOSTIMES ) "
                       + " )A ORDER BY A.ORDERID ";
                p.Add("@INHOSTIMES", inHosTimes);
                p.Add("@INHOSID", inHosID);
                return this.data.ExecuteDataset(strSql, p, ds);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, failures here come back as a plain Exception carrying
                // only the message.
                throw new Exception(ex.Message);
            }
        }
        #endregion
	}
}
