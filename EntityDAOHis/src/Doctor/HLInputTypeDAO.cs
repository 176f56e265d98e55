/*
 * Reads and edits rows of the INPUTTYPE table through the IDataAccess handed to the constructor.
 * FindAll returns every row, and InsertOne adds a row built from four strings. UpdateOne and
 * Delete address a single row by TYPEID. Each method rethrows failures as a LogonException that
 * keeps the original exception inside.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.Doctor
{
    public class HLInputTypeDAO
    {
      
            /// <summary>
            /// Set once by the only constructor; every method sends its SQL through it.
            /// </summary>
            private IDataAccess data;

            public HLInputTypeDAO(IDataAccess data)
            {
                this.data = data;
            }

            /// <summary>
            /// 得到 HLInputType 数据集合
            /// </summary>
            /// <returns></returns>
            public DataTable FindAll()
            {
                try
                {
                    DataSet ds = new DataSet();
                    QueryParameterCollection paramCollection = new QueryParameterCollection();
                    string queryString = "SELECT  * FROM INPUTTYPE ";
                     // Uses the parameterless ExecuteDataset overload and returns only the first
                     // table of the result, holding every column of every row. With SELECT *, the
                     // column set follows the table's own layout, so callers read columns by name.
                     return this.data.ExecuteDataset(queryString).Tables[0];
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }

            public int  InsertOne(string content,string pym,string zjm,string mark)
            {
                try
                {
                    string strQuery = string.Empty;

                    QueryParameterCollection paramCollection = new QueryParameterCollection();
                    // TYPEID is not supplied here, so the new row's TYPEID is not set by this
                    // call. The value from ExecuteNonQuery is passed back unchanged.
                    strQuery = "INSERT INTO INPUTTYPE(CONTENT,PYM,ZJM,MARK) VALUES(:CONTENT,:PYM,:ZJM,:MARK)";
                  
                    paramCollection.Add("@CONTENT", content);
                    paramCollection.Add("@PYM",pym);
                    paramCollection.Add("@ZJM",zjm);
                    paramCollection.Add("@MARK",mark);

                    return this.data.ExecuteNonQuery(strQuery, paramCollection);
                   
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }

             public int UpdateOne(string content, string pym, string zjm, string mark,int typeid)
            {
                try
                {
                    string strQuery = string.Empty;

                    QueryParameterCollection paramCollection = new QueryParameterCollection();
                    // All four text columns are overwritten at once, so callers must pass the
                    // current values of any column they do not mean to change. A TYPEID that
                    // matches no row changes nothing.
                    strQuery = "UPDATE INPUTTYPE SET CONTENT=:CONTENT,PYM=:PYM,ZJM=:ZJM,MARK=:MARK WHERE TYPEID=:TYPEID";
                    
                    paramCollection.Add("@CONTENT", content);
                    paramCollection.Add("@PYM", pym);
                    paramCollection.Add("@ZJM", zjm);
                    paramCollection.Add("@MARK", mark);
                    paramCollection.Add("@TYPEID",typeid);

                    return this.data.ExecuteNonQuery(strQuery, paramCollection);
                   
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }
            public int Delete(int id)
            {
                try
                {
                    string strQuery = string.Empty;

                    QueryParameterCollection paramCollection = new QueryParameterCollection();

                    // Removes the rows with the given TYPEID and passes the value from
                    // ExecuteNonQuery back unchanged.
                    strQuery = "DELETE FROM INPUTTYPE WHERE TYPEID=:TYPEID";

                    paramCollection.Add("@TYPEID", id);

                    return this.data.ExecuteNonQuery(strQuery, paramCollection);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }
        }
    }
