/*
 * Saves and loads rows of the O_OPERATION_MAN table through an injected IDataAccess, and
 * OPERATIONNO is the only key used to match rows. For writes, each DataRow is handed to
 * ExecuteNonQuery together with a SqlStruct whose ParamFields pair each SQL parameter with a
 * column of that row, so the row supplies the values. For reads, ExecuteDataset fills the typed
 * OperationManData, or a plain DataSet in FindAllByOperationNO. insertEntity and deleteEntity act
 * on every row of the table regardless of its state, while updateEntity walks only pending changes
 * and picks INSERT, DELETE or UPDATE by RowState. Each method catches any exception and rethrows
 * it as a LogonException that carries the original message and the original as its inner
 * exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Operation;

namespace EntityDAO.His.Operation
{
    public class OperationManDAO : IEntityDAO
    {
        /// <summary>
        /// Every method uses this field, and only the constructor taking IDataAccess sets it, so an
        /// instance built with the parameterless constructor fails on its first call with a null
        /// reference, which then surfaces as a LogonException.
        /// </summary>
        private IDataAccess data;
        public OperationManDAO()
        {

        }

        public OperationManDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region  实现 IEntityDAO 接口
        /// <summary>
        /// 保存新增数据
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            //1, 保存数据
            try
            {
                // One SqlStruct and one parameter list serve all rows; only the DataRow passed to
                // ExecuteNonQuery changes from call to call.
                SqlStruct sqlStructIn = new SqlStruct();
                sqlStructIn.SqlString = "INSERT INTO O_OPERATION_MAN (OPERATIONNO,INHOSID,OPERATIONNAMEID,RECORDID,CHECKAGEID,CIRCUIT,CARRYON,WASHNURSE,AUDITINGSIGN,BEDID,OPERATEDTIME) values (@OPERATIONNO,@INHOSID,@OPERATIONNAMEID,@RECORDID,@CHECKAGEID,@CIRCUIT,@CARRYON,@WASHNURSE,@AUDITINGSIGN,@BEDID,@OPERATEDTIME)";
                // The parameters follow the column order of the INSERT, and each ParamField names
                // the row column that supplies its parameter's value.
                ParamField[] spc1 ={  
                                        new ParamField("@OPERATIONNO", "OPERATIONNO"),
                                        new ParamField("@INHOSID", "INHOSID"),
                                        new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
                                        new ParamField("@RECORDID", "RECORDID"),
                                        new ParamField("@CHECKAGEID", "CHECKAGEID"),
                                        new ParamField("@CIRCUIT", "CIRCUIT"),
                                        new ParamField("@CARRYON", "CARRYON"),
                                        new ParamField("@WASHNURSE", "WASHNURSE"),
                                        new ParamField("@AUDITINGSIGN", "AUDITINGSIGN"),
                                        new ParamField("@BEDID", "BEDID"),
                                        new ParamField("@OPERATEDTIME", "OPERATEDTIME")
                                        };
                sqlStructIn.ParamFields = spc1;

                // Every row in the table is inserted whatever its RowState; an empty table writes
                // nothing, and a DataSet without an O_OPERATION_MAN table fails with a null
                // reference.
                foreach (DataRow dr in entityData.Tables["O_OPERATION_MAN"].Rows)
                {
                    int iReturn=data.ExecuteNonQuery(dr, sqlStructIn);
                    // A count of zero means the statement affected no row; the LogonException
                    // thrown here is caught by the catch below and wrapped in a second
                    // LogonException with the same message.
                    if (iReturn == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including the zero-count check, leaves through here, and this
                // method does not undo rows already written before the failing one.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存修改数据
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //1, 保存数据
            try
            {
                // This struct is reused for every Added row, while Deleted and Modified rows each
                // build their own SqlStruct.
                SqlStruct sqlStructAdd = new SqlStruct();
                ParamField[] spc;

                // Only pending changes are walked. When the DataSet has none, GetChanges returns
                // null, and nothing is saved.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // Rows are read from the copy returned by GetChanges, so the RejectChanges call
                // below changes that copy and not the caller's DataSet; nothing here calls
                // AcceptChanges, so the caller's rows keep their RowStates after a successful
                // save.
                foreach (DataRow dr in changes.Tables["O_OPERATION_MAN"].Rows)
                {
                    // Rows in any state other than the three cases below match no case and are
                    // skipped.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sqlStructAdd.SqlString = "INSERT INTO O_OPERATION_MAN (OPERATIONNO,INHOSID,OPERATIONNAMEID,RECORDID,CHECKAGEID,CIRCUIT,CARRYON,WASHNURSE,AUDITINGSIGN,BEDID,OPERATEDTIME) values (@OPERATIONNO,@INHOSID,@OPERATIONNAMEID,@RECORDID,@CHECKAGEID,@CIRCUIT,@CARRYON,@WASHNURSE,@AUDITINGSIGN,@BEDID,@OPERATEDTIME)";
                            spc = new ParamField[]{
                                         new ParamField("@OPERATIONNO","OPERATIONNO"), 
                                        new ParamField("@INHOSID", "INHOSID"),
                                        new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
                                        new ParamField("@RECORDID", "RECORDID"),
                                        new ParamField("@CHECKAGEID", "CHECKAGEID"),
                                        new ParamField("@CIRCUIT", "CIRCUIT"),
                                        new ParamField("@CARRYON", "CARRYON"),
                                        new ParamField("@WASHNURSE", "WASHNURSE"),
                                        new ParamField("@AUDITINGSIGN", "AUDITINGSIGN"),
                                        new ParamField("@BEDID", "BEDID"),
                                        new ParamField("@OPERATEDTIME", "OPERATEDTIME")
                                        };
                            sqlStructAdd.ParamFields = spc;

                            int i = data.ExecuteNonQuery(dr, sqlStructAdd);
                            if (i == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            SqlStruct sqlStructDel = new SqlStruct();

                            sqlStructDel.SqlString = "DELETE FROM O_OPERATION_MAN WHERE OPERATIONNO=@OPERATIONNO";
                            spc = new ParamField[]
                            {
                                        new ParamField("@OPERATIONNO", "OPERATIONNO")
                                        };
                            sqlStructDel.ParamFields = spc;
                            // ADO.NET throws when a Deleted row's values are read through the
                            // default version, so RejectChanges first restores the row to its
                            // original values, and OPERATIONNO can then be read from it for the
                            // WHERE clause.
                            dr.RejectChanges();
                            int j = data.ExecuteNonQuery(dr, sqlStructDel);
                            if (j == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:

                            SqlStruct sqlStructEdit = new SqlStruct();
                            // Every column except OPERATIONNO is overwritten; OPERATIONNO serves
                            // only as the WHERE key, so a row whose key is not in the table gives
                            // a count of zero and the error below.
                            sqlStructEdit.SqlString = "UPDATE O_OPERATION_MAN SET INHOSID=@INHOSID,OPERATIONNAMEID=@OPERATIONNAMEID,RECORDID=@RECORDID,CHECKAGEID=@CHECKAGEID,CIRCUIT=@CIRCUIT,CARRYON=@CARRYON,WASHNURSE=@WASHNURSE,AUDITINGSIGN=@AUDITINGSIGN,BEDID=@BEDID,OPERATEDTIME=@OPERATEDTIME WHERE OPERATIONNO=@OPERATIONNO";
                            spc=new ParamField[]{
                                        new ParamField("@INHOSID", "INHOSID"),
                                        new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
                                        new ParamField("@RECORDID", "RECORDID"),
                                        new ParamField("@CHECKAGEID", "CHECKAGEID"),
                                        new ParamField("@CIRCUIT", "CIRCUIT"),
                                        new ParamField("@CARRYON", "CARRYON"),
                                        new ParamField("@WASHNURSE", "WASHNURSE"),
                                        new ParamField("@AUDITINGSIGN", "AUDITINGSIGN"),
                                        new ParamField("@BEDID", "BEDID"),
                                        new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
                                        new ParamField("@OPERATIONNO", "OPERATIONNO")
                                        };

                            sqlStructEdit.ParamFields = spc;

                            int k = data.ExecuteNonQuery(dr, sqlStructEdit);
                            if (k == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;

                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 保存删除数据
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            //1, 保存数据
            try
            {
                SqlStruct sqlStructDel = new SqlStruct();
                sqlStructDel.SqlString = "DELETE FROM O_OPERATION_MAN WHERE OPERATIONNO=@OPERATIONNO";
                ParamField[] spc ={  new ParamField("@OPERATIONNO", "OPERATIONNO")
                                        };
                sqlStructDel.ParamFields = spc;
                // Each row is deleted by its OPERATIONNO alone, whatever its RowState; a key that
                // matches nothing stops the loop with an exception, and rows deleted earlier in
                // the loop are not restored by this method.
                foreach (DataRow dr in entityData.Tables["O_OPERATION_MAN"].Rows)
                {
                    int iReturn = data.ExecuteNonQuery(dr, sqlStructDel);
                    if (iReturn == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据键值查找记录
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection patas;
                // The typed OperationManData gives the result its schema, and the query fills its
                // O_OPERATION_MAN table with the row whose key matches, if any.
                OperationManData ds = new OperationManData();

                strSql = "SELECT O_OPERATION_MAN.OPERATIONNO,O_OPERATION_MAN.INHOSID,O_OPERATION_MAN.OPERATIONNAMEID,O_OPERATION_MAN.RECORDID,O_OPERATION_MAN.CHECKAGEID,O_OPERATION_MAN.CIRCUIT,O_OPERATION_MAN.CARRYON,O_OPERATION_MAN.WASHNURSE,O_OPERATION_MAN.AUDITINGSIGN,O_OPERATION_MAN.BEDID,O_OPERATION_MAN.OPERATEDTIME from O_OPERATION_MAN WHERE OPERATIONNO=@OPERATIONNO";
                patas = new QueryParameterCollection(1);
                patas.Add("@OPERATIONNO", strKeyValue);
                data.ExecuteDataset(strSql, patas, ds, "O_OPERATION_MAN");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection patas;
                OperationManData ds = new OperationManData();

                strSql = "SELECT O_OPERATION_MAN.OPERATIONNO,O_OPERATION_MAN.INHOSID,O_OPERATION_MAN.OPERATIONNAMEID,O_OPERATION_MAN.RECORDID,O_OPERATION_MAN.CHECKAGEID,O_OPERATION_MAN.CIRCUIT,O_OPERATION_MAN.CARRYON,O_OPERATION_MAN.WASHNURSE,O_OPERATION_MAN.AUDITINGSIGN,O_OPERATION_MAN.BEDID,O_OPERATION_MAN.OPERATEDTIME from O_OPERATION_MAN WHERE OPERATIONNO=@OPERATIONNO";
                patas = new QueryParameterCollection(1);
                // Only the first element is used as OPERATIONNO; an empty list raises
                // ArgumentOutOfRangeException and a null list a null reference, and both are
                // rethrown as LogonException.
                patas.Add("@OPERATIONNO", KeyValue[0]);
                data.ExecuteDataset(strSql, patas, ds, "O_OPERATION_MAN");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // Loads the whole table with no filter or limit into the typed OperationManData.
                string strSql = "SELECT * FROM O_OPERATION_MAN ";
                OperationManData ds = new OperationManData();
                data.ExecuteDataset(strSql, ds, "O_OPERATION_MAN");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        #endregion

        #region 自定义方法

        public DataSet FindAllByOperationNO(string OperationNO)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection patas;
                // This runs the same key filter as FindByPrimaryKey, but it fills an untyped
                // DataSet, so no typed schema is applied before the fill.
                DataSet ds = new DataSet();

                strSql = "SELECT * FROM O_OPERATION_MAN WHERE OPERATIONNO = @OPERATIONNO ";
                patas = new QueryParameterCollection(1);
                patas.Add("@OPERATIONNO", OperationNO);
                data.ExecuteDataset(strSql, patas, ds, "O_OPERATION_MAN");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        #endregion
    }
}
