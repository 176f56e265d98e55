/*
 * Saves and loads rows of E_PADNODECONTENT as DataSet objects, with EPADNODEID as the key. Each
 * write method fills a SqlStruct with a statement and a list of parameter/column name pairs. It
 * then calls ExecuteNonQuery once for each DataRow in the DataSet's E_PADNODECONTENT table. Each
 * read method fills a new PadNodeContentData from a parameterized SELECT and stores the rows under
 * the table name E_PADNODECONTENT. Any exception inside these methods is rethrown as a
 * LogonException that wraps the original.
 */
using System;
using Sylatro.Data;
using System.Data;
using System.Collections;
using EntityData.His.ErpPad;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.ErpPad
{
    public class PadNodeContentDAO:IEntityDAO
    {
        #region IEntityDAO 成员
        /// <summary>
        /// Assigned only by the second constructor. An instance built with the parameterless
        /// constructor keeps it null, so its data methods throw, and the error comes back wrapped
        /// as a LogonException.
        /// </summary>
        private IDataAccess data;
        public PadNodeContentDAO()
        {
        }

        public PadNodeContentDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Chooses the statement for each row from its RowState. A row marked Modified is sent as
        /// an UPDATE, and a row in any other state is sent as an INSERT.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string insertSql="INSERT INTO E_PADNODECONTENT (EPADNODEID,EPADNODENAME,EPADNODECONTENT,EPADTYPE,INHOSID,CURRENTINHOSMARK,OPERATORID,OPERATORDATE) values (@EPADNODEID,@EPADNODENAME,@EPADNODECONTENT,@EPADTYPE,@INHOSID,@CURRENTINHOSMARK,@OPERATORID,@OPERATORDATE)";
            string updateSql="UPDATE E_PADNODECONTENT SET EPADNODENAME=@EPADNODENAME,EPADNODECONTENT=@EPADNODECONTENT,EPADTYPE=@EPADTYPE,INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,OPERATORID=@OPERATORID,OPERATORDATE=@OPERATORDATE WHERE EPADNODEID=@EPADNODEID";
            sqlStruct.SqlString = insertSql;
            // One parameter list serves both statements. It names every column, so it covers the
            // UPDATE's SET values and its EPADNODEID filter as well as the INSERT.
            sqlStruct.ParamFields = new ParamField[]{new ParamField("@EPADNODEID","EPADNODEID"),
		new ParamField("@EPADNODENAME","EPADNODENAME"),
		new ParamField("@EPADNODECONTENT","EPADNODECONTENT"),
		new ParamField("@EPADTYPE","EPADTYPE"),
		new ParamField("@INHOSID","INHOSID"),
		new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
		new ParamField("@OPERATORID","OPERATORID"),
		new ParamField("@OPERATORDATE","OPERATORDATE")
		};

            // Rows run one by one. If a row fails, the loop stops, and the rows before it have
            // already been sent.
            foreach (DataRow row in entityData.Tables["E_PADNODECONTENT"].Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    // SqlString is set again for every row, so a Modified row cannot leave the
                    // UPDATE text in place for the rows after it.
                    sqlStruct.SqlString = updateSql;
                }
                else 
                {
                    sqlStruct.SqlString = insertSql;
                }
                data.ExecuteNonQuery(row, sqlStruct);
            }
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }

        /// <summary>
        /// Sends an UPDATE for every row in the table, whatever its RowState, and matches on
        /// EPADNODEID. The affected count is discarded, so a row with no match raises no error
        /// here.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string updateSql="UPDATE E_PADNODECONTENT SET EPADNODENAME=@EPADNODENAME,EPADNODECONTENT=@EPADNODECONTENT,EPADTYPE=@EPADTYPE,INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,OPERATORID=@OPERATORID,OPERATORDATE=@OPERATORDATE WHERE EPADNODEID=@EPADNODEID";
            sqlStruct.SqlString = updateSql;
            sqlStruct.ParamFields=new ParamField[]{new ParamField("@EPADNODENAME","EPADNODENAME"),
		new ParamField("@EPADNODECONTENT","EPADNODECONTENT"),
		new ParamField("@EPADTYPE","EPADTYPE"),
		new ParamField("@INHOSID","INHOSID"),
		new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
		new ParamField("@OPERATORID","OPERATORID"),
		new ParamField("@OPERATORDATE","OPERATORDATE"),
		new ParamField("@EPADNODEID","EPADNODEID")
		};

            foreach (DataRow row in entityData.Tables["E_PADNODECONTENT"].Rows)
            {
                    data.ExecuteNonQuery(row, sqlStruct);
            }
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }

        /// <summary>
        /// Deletes by EPADNODEID for every row in the table, whatever its RowState. EPADNODEID is
        /// the only column read from each row.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string deleteSql="DELETE E_PADNODECONTENT WHERE EPADNODEID=@EPADNODEID";
            sqlStruct.SqlString = deleteSql;
            sqlStruct.ParamFields=new ParamField[]{new ParamField("@EPADNODEID","EPADNODEID")
		};

            foreach (DataRow row in entityData.Tables["E_PADNODECONTENT"].Rows)
            {
                    data.ExecuteNonQuery(row, sqlStruct);
            }
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }

        /// <summary>
        /// When no row matches, the method returns the new DataSet with no rows, not null.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string strSql="";
            QueryParameterCollection qpc;
            PadNodeContentData ds = new PadNodeContentData();
            strSql = @"SELECT E_PADNODECONTENT.EPADNODEID,E_PADNODECONTENT.EPADNODENAME,E_PADNODECONTENT.EPADNODECONTENT,E_PADNODECONTENT.EPADTYPE,E_PADNODECONTENT.INHOSID,E_PADNODECONTENT.CURRENTINHOSMARK,E_PADNODECONTENT.OPERATORID,E_PADNODECONTENT.OPERATORDATE from E_PADNODECONTENT WHERE EPADNODEID=@EPADNODEID";
            qpc=new QueryParameterCollection(1);
            qpc.Add("@EPADNODEID",strKeyValue);
            data.ExecuteDataset(strSql,qpc,ds,"E_PADNODECONTENT");
            return ds;
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }
        /// <summary>
        /// Only the first element of the list is used as the EPADNODEID value. An empty list throws
        /// on indexing, and that error comes back as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string strSql="";
            QueryParameterCollection qpc;
            PadNodeContentData ds = new PadNodeContentData();
            strSql = @"SELECT E_PADNODECONTENT.EPADNODEID,E_PADNODECONTENT.EPADNODENAME,E_PADNODECONTENT.EPADNODECONTENT,E_PADNODECONTENT.EPADTYPE,E_PADNODECONTENT.INHOSID,E_PADNODECONTENT.CURRENTINHOSMARK,E_PADNODECONTENT.OPERATORID,E_PADNODECONTENT.OPERATORDATE from E_PADNODECONTENT WHERE EPADNODEID=@EPADNODEID";
            qpc = new QueryParameterCollection(1);
            qpc.Add("@EPADNODEID", KeyValue[0]);
            data.ExecuteDataset(strSql, qpc, ds, "E_PADNODECONTENT");
            return ds;
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }

        /// <summary>
        /// 根据名称，类型取应病人i的程内容
        /// </summary>
        /// <param name="nodeName">名称</param>
        /// <param name="epadType">类型</param>
        /// <param name="inhosID">病人id</param>
        public DataSet GetEpadNode( string nodeName, string epadType, string inhosID)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string strSql="";
            QueryParameterCollection qpc;
            PadNodeContentData ds = new PadNodeContentData();
            // A row must match all three values exactly. No ORDER BY is given, so the database
            // decides the order of the rows.
            strSql = @"SELECT E_PADNODECONTENT.EPADNODEID,E_PADNODECONTENT.EPADNODENAME,E_PADNODECONTENT.EPADNODECONTENT,E_PADNODECONTENT.EPADTYPE,E_PADNODECONTENT.INHOSID,E_PADNODECONTENT.CURRENTINHOSMARK,E_PADNODECONTENT.OPERATORID,E_PADNODECONTENT.OPERATORDATE from E_PADNODECONTENT WHERE EPADNODENAME=@EPADNODENAME AND EPADTYPE=@EPADTYPE AND INHOSID=@INHOSID";
            qpc = new QueryParameterCollection(3);
            qpc.Add("@EPADNODENAME", nodeName);
            qpc.Add("@EPADTYPE", epadType);
            qpc.Add("@INHOSID", inhosID);
            data.ExecuteDataset(strSql, qpc, ds, "E_PADNODECONTENT");
            return ds;
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }
        /// <summary>
        /// 根据病人id取应该名称，类型取临床路径节点
        /// </summary>
        /// <param name="epadType">类型（CP）</param>
        /// <param name="inhosID">病人id</param>
        public DataSet GetEpadNode(string epadType, string inhosID)
        {
        try
	    {
            SqlStruct sqlStruct=new SqlStruct();
            string strSql="";
            QueryParameterCollection qpc;
            PadNodeContentData ds = new PadNodeContentData();
            // Same query as the three-argument form without the name filter, so it returns every
            // node of the given type for that INHOSID.
            strSql = @"SELECT E_PADNODECONTENT.EPADNODEID,E_PADNODECONTENT.EPADNODENAME,E_PADNODECONTENT.EPADNODECONTENT,E_PADNODECONTENT.EPADTYPE,E_PADNODECONTENT.INHOSID,E_PADNODECONTENT.CURRENTINHOSMARK,E_PADNODECONTENT.OPERATORID,E_PADNODECONTENT.OPERATORDATE from E_PADNODECONTENT WHERE EPADTYPE=@EPADTYPE AND INHOSID=@INHOSID";
            qpc = new QueryParameterCollection(3);
            qpc.Add("@EPADTYPE", epadType);
            qpc.Add("@INHOSID", inhosID);
            data.ExecuteDataset(strSql, qpc, ds, "E_PADNODECONTENT");
            return ds;
	    }
	    catch (System.Exception ex)
	    {
		    LogonException lex=new LogonException(ex.Message,ex);
		    throw lex;
	    }
        }
        #endregion
    }
}
