/*
 * Reads and writes rows of the E_CA_IDIOGRAPHRECORD table through the IDataAccess passed to the
 * constructor, which every method uses to run its SQL. Insert, Update and Delete send
 * parameterised statements and return the value from ExecuteNonQuery. The GetAll, Get and
 * GetByPrimaryKey overloads build or accept SELECT text, then turn each row into an
 * ECaIdiographrecordData through GetData. GetByErpDoctor runs a join query through the same path.
 * Any exception in the public methods that run SQL is rethrown as a LogonException, with the
 * original as its inner exception.
 */
using System;
using EntityData.His.ErpPad;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ErpPad
{
    public class ECaIdiographrecordDAO
    {
        /// <summary>
        /// Shared by every query method and also used by GetData to read CLOB columns.
        /// </summary>
        private IDataAccess data;

        public ECaIdiographrecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 私有方法

        private ECaIdiographrecordData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        private ECaIdiographrecordData GetData(IDataReader reader, Action<IDataReader, ECaIdiographrecordData> action)
        {
            // This local hides the field of the same name, so the CLOB reads below go through
            // this.data.
            ECaIdiographrecordData data = new ECaIdiographrecordData();

            if (!(reader["CAID"] == DBNull.Value))
            {
                data.Caid = Convert.ToInt32(reader["CAID"]);
            }
            // The CLOB columns are read by position, not by name: 1 is CAVALUE and 4 is
            // REPORTTIMES. Any custom SQL passed to the query methods must keep the column order
            // CAID, CAVALUE, CERTSN, IDIOGRAPHRECORDID, REPORTTIMES. A null or empty CLOB leaves
            // the property at its default.
            if (!string.IsNullOrEmpty(this.data.GetClob(reader, 1)))
            {
                data.Cavalue = this.data.GetClob(reader, 1);
            }
            if (reader["CERTSN"] != DBNull.Value)
            {
                data.Certsn = reader["CERTSN"].ToString();
            }
            if (reader["IDIOGRAPHRECORDID"] != DBNull.Value)
            {
                data.Idiographrecordid = reader["IDIOGRAPHRECORDID"].ToString();
            }
            if (!string.IsNullOrEmpty(this.data.GetClob(reader, 4)))
            {
                data.Reporttimes = this.data.GetClob(reader, 4);
            }

            // The optional callback runs before AcceptChange, so any values it sets are in place
            // when AcceptChange is called.
            if (action != null)
            {
                action(reader, data);
            }
            data.AcceptChange();
            return data;
        }

        #endregion region

        #region Insert

        public int Insert(ECaIdiographrecordData entity)
        {
            try
            {
                // CAID is not in the column list, so entity.Caid is never written by an insert.
                string sql = "INSERT INTO E_CA_IDIOGRAPHRECORD (CAVALUE,CERTSN,IDIOGRAPHRECORDID,REPORTTIMES) VALUES (@CAVALUE,@CERTSN,@IDIOGRAPHRECORDID,@REPORTTIMES)";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CAVALUE", entity.Cavalue);
                parms.Add("@CERTSN", entity.Certsn);
                parms.Add("@IDIOGRAPHRECORDID", entity.Idiographrecordid);
                parms.Add("@REPORTTIMES", entity.Reporttimes);
                return this.data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Update

        public int Update(ECaIdiographrecordData entity)
        {
            try
            {
                // IDIOGRAPHRECORDID is not in the SET list, so Update cannot change it. The row is
                // chosen only by entity.Caid.
                string sql = "UPDATE E_CA_IDIOGRAPHRECORD SET CAVALUE=@CAVALUE,CERTSN=@CERTSN,REPORTTIMES=@REPORTTIMES WHERE CAID=@CAID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CAVALUE", entity.Cavalue);
                parms.Add("@CERTSN", entity.Certsn);
                parms.Add("@REPORTTIMES", entity.Reporttimes);
                parms.Add("@CAID", entity.Caid);
                return this.data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete
        public int Delete(int caid)
        {
            try
            {
                string sql = "DELETE FROM E_CA_IDIOGRAPHRECORD WHERE CAID=@CAID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CAID", caid);
                return this.data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll

        public EntityList<ECaIdiographrecordData> GetAll()
        {
            return GetAll(null, null);
        }

        public EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context)
        {
            // The string takes one of two roles. With true it is an ORDER BY expression, for
            // example "CAID" gives "... ORDER BY CAID". With false it replaces the whole SELECT
            // text.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            return GetAll(null, context);
        }

        public EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<ECaIdiographrecordData> list = new EntityList<ECaIdiographrecordData>();

                // The expression is appended as raw text, not as a parameter. With a custom
                // sqlText the ORDER BY is still added after it, so that text must not already end
                // in an ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CAID,CAVALUE,CERTSN,IDIOGRAPHRECORDID,REPORTTIMES FROM E_CA_IDIOGRAPHRECORD" + orderBy : (sqlText + orderBy);

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    // Each row becomes one entity, so an empty result gives an empty list, not
                    // null.
                    while (reader.Read())
                    {
                        var data = this.GetData(reader);
                        list.Add(data);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Get
        public EntityList<ECaIdiographrecordData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        public EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            return Get(whereClause, null, context);
        }
        public EntityList<ECaIdiographrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<ECaIdiographrecordData> list = new EntityList<ECaIdiographrecordData>();

                // The pieces are joined in the order base text, WHERE, ORDER BY. For example,
                // Get("CERTSN='A'", "CAID", null) runs "SELECT ... FROM E_CA_IDIOGRAPHRECORD WHERE
                // CERTSN='A' ORDER BY CAID". A custom sqlText gets the same suffixes, so it must
                // not contain its own WHERE.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CAID,CAVALUE,CERTSN,IDIOGRAPHRECORDID,REPORTTIMES FROM E_CA_IDIOGRAPHRECORD" + whereClause + orderBy : (sqlText + whereClause + orderBy);

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        var data = this.GetData(reader);
                        list.Add(data);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByPrimaryKey
        public ECaIdiographrecordData GetByPrimaryKey(int caid)
        {
            return GetByPrimaryKey(caid, null);
        }
        public ECaIdiographrecordData GetByPrimaryKey(int caid, string sqlText)
        {
            try
            {
                ECaIdiographrecordData data = null;

                // The @CAID parameter is always added, so a replacement sqlText must refer to
                // @CAID and must keep the column order that GetData expects.
                sqlText = string.IsNullOrEmpty(sqlText)
                         ? "SELECT CAID,CAVALUE,CERTSN,IDIOGRAPHRECORDID,REPORTTIMES FROM E_CA_IDIOGRAPHRECORD WHERE CAID=@CAID"
                         : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CAID", caid);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parms))
                {
                    // Returns null when no row matches. If several rows match, each one overwrites
                    // the last, so the final row read is returned.
                    while (reader.Read())
                    {
                        data = this.GetData(reader);
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByErpDoctor
        /// <summary>
        /// 根据ERP医生ID查询数据
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public ECaIdiographrecordData GetByErpDoctor(string userid,string padrecordno)
        {
            try
            {
                ECaIdiographrecordData data = null;

                // Although the join is a LEFT JOIN, the WHERE filters on B's columns, so only CA
                // rows with a linked record that has ISEFFECTIVE=1 and matches both the doctor id
                // and PADRECORDNO are returned. The value of userid is matched against
                // B.IDIOGRAPHDOCTORID.
                string sqlText = " SELECT A.CAID,A.CAVALUE,A.CERTSN,A.IDIOGRAPHRECORDID,A.REPORTTIMES FROM E_CA_IDIOGRAPHRECORD A "
                    + " LEFT JOIN E_IDIOGRAPHRECORD B ON A.IDIOGRAPHRECORDID=B.IDIOGRAPHRECORDID "
                    + " WHERE B.ISEFFECTIVE=1 AND B.IDIOGRAPHDOCTORID=@IDIOGRAPHDOCTORID AND B.PADRECORDNO=@PADRECORDNO ";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@IDIOGRAPHDOCTORID", userid);
                parms.Add("@PADRECORDNO", padrecordno);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parms))
                {
                    // As in GetByPrimaryKey, the method gives null when nothing matches and keeps
                    // the last row read when there are several.
                    while (reader.Read())
                    {
                        data = this.GetData(reader);
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
