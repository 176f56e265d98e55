/*
 * Reads and writes S_CHARGE_CONNECT_DOCTYPE rows, keyed by the pair CHARGEKINDID and DOCTYPE,
 * through an IDataAccess given to the constructor. Insert, Update and Delete pass a parameter
 * collection to ExecuteNonQuery and return its count. The query methods open a reader and map each
 * row to an SChargeConnectDoctypeData through GetData. The GetAll and Get overloads all forward to
 * three-argument forms that assemble the SELECT text. Errors leave every public method as a
 * LogonException carrying the original message.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public class SChargeConnectDoctypeDAO
    {
        #region main

        private IDataAccess data;

        public SChargeConnectDoctypeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion

        #region GetData

        /// <summary>
        /// Maps the current reader row with no extra hook.
        /// </summary>
        private SChargeConnectDoctypeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the three columns into a new entity as strings, skipping any that hold DBNull so
        /// those properties keep their defaults. The optional action runs afterwards and can read
        /// further columns from the same row. AcceptChange is called last, on the fully filled
        /// entity. The reader must be positioned on a row and expose all three column names, or the
        /// indexer throws.
        /// </summary>
        private SChargeConnectDoctypeData GetData(IDataReader reader, Action<IDataReader, SChargeConnectDoctypeData> action)
        {
            SChargeConnectDoctypeData entity = new SChargeConnectDoctypeData();
            if (reader["CHARGEKINDID"] != DBNull.Value)
                entity.Chargekindid = reader["CHARGEKINDID"].ToString();
            if (reader["DOCTYPE"] != DBNull.Value)
                entity.Doctype = reader["DOCTYPE"].ToString();
            if (reader["MEMO"] != DBNull.Value)
                entity.Memo = reader["MEMO"].ToString();

            if (action != null)
                action(reader, entity);

            entity.AcceptChange();

            return entity;
        }

        #endregion

        #region function

        /// <summary>
        /// The affected-row count is handed back as reported; zero is returned to the caller rather
        /// than thrown, unlike in RebateTypeDAO.
        /// </summary>
        public int Insert(SChargeConnectDoctypeData entity)
        {
            try
            {
                string sqlText = "INSERT INTO S_CHARGE_CONNECT_DOCTYPE (CHARGEKINDID,DOCTYPE,MEMO) VALUES (@CHARGEKINDID,@DOCTYPE,@MEMO)";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHARGEKINDID", entity.Chargekindid);
                parms.Add("@DOCTYPE", entity.Doctype);
                parms.Add("@MEMO", entity.Memo);

                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(SChargeConnectDoctypeData entity)
        {
            try
            {
                // Only MEMO is written. The two key columns pick the row, so changing a key needs
                // a Delete followed by an Insert.
                string sqlText = "UPDATE S_CHARGE_CONNECT_DOCTYPE SET MEMO=@MEMO WHERE CHARGEKINDID=@CHARGEKINDID AND DOCTYPE=@DOCTYPE";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@MEMO", entity.Memo);
                parms.Add("@CHARGEKINDID", entity.Chargekindid);
                parms.Add("@DOCTYPE", entity.Doctype);

                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string chargekindid, string doctype)
        {
            try
            {
                string sqlText = "DELETE FROM S_CHARGE_CONNECT_DOCTYPE WHERE CHARGEKINDID=@CHARGEKINDID AND DOCTYPE=@DOCTYPE";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHARGEKINDID", chargekindid);
                parms.Add("@DOCTYPE", doctype);

                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<SChargeConnectDoctypeData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// When isOrderBy is true, context is the ORDER BY text; otherwise it is a full SELECT run
        /// unsorted. For example, GetAll(true, "DOCTYPE") runs the default SELECT followed by "
        /// ORDER BY DOCTYPE".
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// Null and empty strings behave alike. A supplied sqlText replaces the default SELECT and
        /// gets orderBy appended, so it must return CHARGEKINDID, DOCTYPE and MEMO, which GetData
        /// reads by name.
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<SChargeConnectDoctypeData> Entitys = new EntityList<SChargeConnectDoctypeData>();

                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHARGEKINDID,DOCTYPE,MEMO FROM S_CHARGE_CONNECT_DOCTYPE" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        SChargeConnectDoctypeData entity = GetData(reader);
                        Entitys.Add(entity);
                    }
                }
                return Entitys;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<SChargeConnectDoctypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// whereClause and orderBy are appended verbatim after the base text, so a custom sqlText
        /// must end where a WHERE can follow. For example, Get("DOCTYPE='1'", "MEMO", null) runs
        /// the default SELECT followed by " WHERE DOCTYPE='1' ORDER BY MEMO".
        /// </summary>
        public EntityList<SChargeConnectDoctypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<SChargeConnectDoctypeData> Entitys = new EntityList<SChargeConnectDoctypeData>();

                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHARGEKINDID,DOCTYPE,MEMO FROM S_CHARGE_CONNECT_DOCTYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        SChargeConnectDoctypeData entity = GetData(reader);
                        Entitys.Add(entity);
                    }
                }
                return Entitys;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype)
        {
            return GetByPrimaryKey(chargekindid, doctype, null);
        }

        public SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype, string sqlText)
        {
            try
            {
                SChargeConnectDoctypeData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHARGEKINDID,DOCTYPE,MEMO FROM S_CHARGE_CONNECT_DOCTYPE WHERE CHARGEKINDID=@CHARGEKINDID AND DOCTYPE=@DOCTYPE" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHARGEKINDID", chargekindid);
                parms.Add("@DOCTYPE", doctype);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Each row read replaces entity, so when the query yields several rows the
                    // last one is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
