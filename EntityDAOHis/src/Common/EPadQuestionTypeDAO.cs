/*
 * Persists rows of the E_PADQUESTION_TYPE table between an ADO.NET DataSet and the database, using
 * the IDataAccess given to the constructor and implementing Framework.IEntityDAO. The write
 * methods read rows from the DataSet's "E_PADQUESTION_TYPE" table. Each row is sent with a
 * SqlStruct whose ParamFields map each SQL parameter to the column that fills it. The read methods
 * load a new EPadQuestionTypeData and return it, either by QUESTIONTYPEID, by a case-variant
 * substring search, or as the whole table. Each method rethrows any failure as a LogonException
 * that carries the original message and keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using Sylatro.Data;
using EntityData.His.Common;
using Framework = Sylatro.Framework;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// EPadQuestionTypeDAO
    /// </summary>
    public class EPadQuestionTypeDAO : Framework.IEntityDAO
    {
        #region Constructor

        /// <summary>
        /// Only the one-argument constructor sets this field. After the parameterless constructor
        /// it stays null, so every method below throws, and the catch wraps that in LogonException.
        /// </summary>
        private IDataAccess data;

        public EPadQuestionTypeDAO()
        {
        }

        public EPadQuestionTypeDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        #endregion Constructor

        #region Public Methods

        #region IEntityDAO Members

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is built once and reused for every row, so all rows run the same
                // INSERT with their own column values.
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString = "INSERT INTO E_PADQUESTION_TYPE (QUESTIONTYPEID,QUESTIONTYPE,CODENO,SPELLNO,STROKENO,CUSTOMNO) values (@QUESTIONTYPEID,@QUESTIONTYPE,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField("@QUESTIONTYPEID", "QUESTIONTYPEID"),
					new Sylatro.Data.ParamField("@QUESTIONTYPE", "QUESTIONTYPE"),
					new Sylatro.Data.ParamField("@CODENO", "CODENO"),
					new Sylatro.Data.ParamField("@SPELLNO", "SPELLNO"),
					new Sylatro.Data.ParamField("@STROKENO", "STROKENO"),
					new Sylatro.Data.ParamField("@CUSTOMNO", "CUSTOMNO")
				};
                // Every row of the table is inserted in table order, whatever its RowState. If the
                // DataSet has no E_PADQUESTION_TYPE table, the indexer yields null and the loop
                // throws, which the catch wraps.
                foreach (System.Data.DataRow dr in entityData.Tables["E_PADQUESTION_TYPE"].Rows)
                {
                    this.data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (System.Exception Ex)
            {
                // Callers see a LogonException for any database or data error, with the cause kept
                // as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                // GetChanges copies only the added, deleted and modified rows, and returns null
                // when there are none, so an unchanged DataSet does no database work. The rows
                // handled below belong to this copy, and nothing here accepts entityData, so its
                // row states are left as they were.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (System.Data.DataRow dr in changes.Tables["E_PADQUESTION_TYPE"].Rows)
                {
                    // Rows are sent one at a time in table order, so a delete and a re-insert of
                    // the same QUESTIONTYPEID run in the order they appear. Unchanged rows match
                    // no case and are skipped.
                    switch (dr.RowState)
                    {
                        case System.Data.DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO E_PADQUESTION_TYPE (QUESTIONTYPEID,QUESTIONTYPE,CODENO,SPELLNO,STROKENO,CUSTOMNO) values (@QUESTIONTYPEID,@QUESTIONTYPE,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
                            sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@QUESTIONTYPEID", "QUESTIONTYPEID"),
								new ParamField("@QUESTIONTYPE", "QUESTIONTYPE"),
								new ParamField("@CODENO", "CODENO"),
								new ParamField("@SPELLNO", "SPELLNO"),
								new ParamField("@STROKENO", "STROKENO"),
								new ParamField("@CUSTOMNO", "CUSTOMNO")
							};
                            this.data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case System.Data.DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM E_PADQUESTION_TYPE WHERE QUESTIONTYPEID=@QUESTIONTYPEID";
                            sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@QUESTIONTYPEID", "QUESTIONTYPEID")
							};
                            // A deleted row's current values cannot be read. RejectChanges
                            // restores the row inside the change copy so that QUESTIONTYPEID can
                            // be read for the DELETE parameter.
                            dr.RejectChanges();
                            this.data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case System.Data.DataRowState.Modified:
                            // Every non-key column is rewritten from the row, and the row is
                            // matched on QUESTIONTYPEID.
                            sqlStruct.SqlString = "UPDATE E_PADQUESTION_TYPE SET CODENO=@CODENO,QUESTIONTYPE=@QUESTIONTYPE,CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE QUESTIONTYPEID=@QUESTIONTYPEID";
                            sqlStruct.ParamFields = new ParamField[] {
								new ParamField("@CODENO", "CODENO"),
								new ParamField("@QUESTIONTYPE", "QUESTIONTYPE"),
								new ParamField("@CUSTOMNO", "CUSTOMNO"),
								new ParamField("@SPELLNO", "SPELLNO"),
								new ParamField("@STROKENO", "STROKENO"),
								new ParamField("@QUESTIONTYPEID", "QUESTIONTYPEID")
							};
                            this.data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                    }
                }
            }
            catch (System.Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                sqlStruct.SqlString = "DELETE FROM E_PADQUESTION_TYPE WHERE QUESTIONTYPEID=@QUESTIONTYPEID";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
					new Sylatro.Data.ParamField("@QUESTIONTYPEID", "QUESTIONTYPEID")
				};
                // Unlike updateEntity, this deletes every row in the table by its QUESTIONTYPEID,
                // whatever its RowState.
                foreach (System.Data.DataRow dr in entityData.Tables["E_PADQUESTION_TYPE"].Rows)
                {
                    this.data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (System.Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                string strSql = "";
                Sylatro.Data.QueryParameterCollection strParam;
                EPadQuestionTypeData myEntityInfo = new EPadQuestionTypeData();
                strSql = "SELECT * from E_PADQUESTION_TYPE WHERE QUESTIONTYPEID=@QUESTIONTYPEID";
                strParam = new Sylatro.Data.QueryParameterCollection(1);
                strParam.Add("@QUESTIONTYPEID", strKeyValue);
                // The matching row is loaded into the E_PADQUESTION_TYPE table of a fresh
                // EPadQuestionTypeData, which is returned.
                this.data.ExecuteDataset(strSql, strParam, myEntityInfo, "E_PADQUESTION_TYPE");
                return myEntityInfo;
            }
            catch (System.Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                string strSql = "";
                Sylatro.Data.QueryParameterCollection strParam;
                EPadQuestionTypeData myEntityInfo = new EPadQuestionTypeData();
                strSql = "SELECT * from E_PADQUESTION_TYPE WHERE QUESTIONTYPEID=@QUESTIONTYPEID";
                strParam = new Sylatro.Data.QueryParameterCollection(1);
                // Only the first element of the list is used as the key. An empty list throws
                // ArgumentOutOfRangeException, which the catch wraps.
                strParam.Add("@QUESTIONTYPEID", KeyValue[0]);
                this.data.ExecuteDataset(strSql, strParam, myEntityInfo, "E_PADQUESTION_TYPE");
                return myEntityInfo;
            }
            catch (System.Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }
        #endregion IEntityDAO Members

        #region 自定义方法

        /// <summary>
        /// FindTemplateData
        /// </summary>
        /// <returns></returns>
        public DataSet FindTemplateData(string pinyin)
        {
            try
            {
                Sylatro.Data.SqlStruct mySqlStruct = new Sylatro.Data.SqlStruct();
                string strSql = "";
                Sylatro.Data.QueryParameterCollection strParam;
                EPadQuestionTypeData myEntityInfo = new EPadQuestionTypeData();
                // The term is matched as a substring against SPELLNO, QUESTIONTYPE, CODENO and
                // CUSTOMNO, once in lower case and once in upper case. With pinyin "Zs" the
                // patterns are "%zs%" and "%ZS%". A value containing "zs" or "ZS" matches, but
                // whether one containing only "Zs" matches depends on how the database compares
                // text.
                strSql = "SELECT * from E_PADQUESTION_TYPE WHERE SPELLNO LIKE @SPELLNOLOWER OR QUESTIONTYPE LIKE @SPELLNOLOWER " +
                " OR CODENO LIKE @SPELLNOLOWER OR CUSTOMNO LIKE @SPELLNOLOWER OR SPELLNO LIKE @SPELLNOUPPER" +
                " OR QUESTIONTYPE LIKE @SPELLNOUPPER " +
                " OR CODENO LIKE @SPELLNOUPPER OR CUSTOMNO LIKE @SPELLNOUPPER ";

                strParam = new Sylatro.Data.QueryParameterCollection(2);
                // A null pinyin throws here and the catch wraps it. An empty one gives "%%", which
                // matches every row with a non-null value in any of the four columns. Any % or _
                // in the term acts as a LIKE wildcard.
                strParam.Add("@SPELLNOLOWER", "%" + pinyin.ToLower() + "%");
                strParam.Add("@SPELLNOUPPER", "%" + pinyin.ToUpper() + "%");

                this.data.ExecuteDataset(strSql, strParam, myEntityInfo, "E_PADQUESTION_TYPE");
                return myEntityInfo;
            }
            catch (System.Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// FindAll
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                string strSql = "";
                EPadQuestionTypeData myEntityInfo = new EPadQuestionTypeData();
                // Rows are returned sorted by QUESTIONTYPEID in ascending order.
                strSql = "SELECT * from E_PADQUESTION_TYPE ORDER BY QUESTIONTYPEID ASC";
                this.data.ExecuteDataset(strSql, myEntityInfo, "E_PADQUESTION_TYPE");
                return myEntityInfo;
            }
            catch (System.Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }
        #endregion 自定义方法

        #endregion Public Methods
    }
}
