/*
 * Reads and writes operator records in T_OPERATOR and their privilege rows in T_OPERATOR_PRIVILEGE
 * through one IDataAccess handle given at construction. It also answers lookups that join
 * operators with users, offices, roles, reckoning times and pad settings. Writes take a DataSet
 * whose T_OPERATOR rows carry ADO.NET RowState: insertEntity acts on Added rows; updateEntity
 * sends Added, Deleted and Modified rows to an insert, a cascading delete, or an update that
 * replaces privileges; deleteEntity clears privileges before each operator. Queries fill a new
 * OperatorData or plain DataSet, or return one value as a string, where a miss gives an empty
 * string. Nearly every method rethrows any failure as a LogonException wrapping the original;
 * FindOperatorAndOffice throws a plain Exception and FindAllOperator does not catch, and no method
 * here opens a transaction.
 */
namespace EntityDAO.His.Common
{
    #region 引入命名空间
    using System;
    using System.Data;
    using System.Data.OracleClient;
    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Common;

    #endregion 类库引用结束

    /// <summary>
    /// 系统操作员表
    /// </summary>
    public class OperatorDAO : IEntityDAO // Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Every method below runs its SQL through this handle. Nothing else in the class holds
        /// state between calls, so one instance can serve successive calls with the same handle.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null. Each method reads data, so on an instance built this way a call fails:
        /// inside the try blocks that comes out as a LogonException wrapping the null-reference
        /// error, and in FindAllOperator as the raw exception.
        /// </summary>
        public OperatorDAO()
        {
        }

        /// <summary>
        /// Stores the access object that executes all SQL below. The reference is kept as given and
        /// is not checked, so passing null behaves like the parameterless constructor.
        /// </summary>
        public OperatorDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region 数据库处理

        /// <summary>
        /// 发送数据到数据库新增一条记录对象
        /// </summary>
        /// <param name="entityData">基础类的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // Inserts only T_OPERATOR rows whose RowState is Added; Unchanged, Modified and
            // Deleted rows are skipped, and privilege rows are not written here (updateEntity's
            // Added case does that). If the DataSet has no T_OPERATOR table, the indexer yields
            // null and the loop fails, which the catch turns into a LogonException.
            try
            {
                // One SqlStruct is built before the loop and reused for every row, since the
                // statement and its parameter list are the same for each; only the row passed to
                // ExecuteNonQuery changes.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString =
                    "INSERT INTO T_OPERATOR (USERID,OPERATORNAME,OPERATORID,CODENO,CANWESTMED,WESTMEDSTORE,CHINESEMEDSTORE,PATENTMEDSTORE,MATERIALSTORE,PASSWORD,CANCHINESEMED,CANPATENTMED,CANMATERIAL,ROLEID,ACCEPTMSGTYPE) values (:USERID,:OPERATORNAME,:OPERATORID,:CODENO,:CANWESTMED,:WESTMEDSTORE,:CHINESEMEDSTORE,:PATENTMEDSTORE,:MATERIALSTORE,:PASSWORD,:CANCHINESEMED,:CANPATENTMED,:CANMATERIAL,:ROLEID,:ACCEPTMSGTYPE)";
                // Each ParamField pairs a placeholder of the INSERT text with a second name, here
                // always the same word without the colon. The fifteen entries are kept in step
                // with the fifteen placeholders, so a column added to the SQL needs an entry here
                // too.
                sqlStruct.ParamFields = new ParamField[]
                {                   
                    new ParamField(":USERID", "USERID"),			
                    new ParamField(":OPERATORNAME", "OPERATORNAME"),			
                    new ParamField(":OPERATORID", "OPERATORID"),			
                    new ParamField(":CODENO", "CODENO"),			
                    new ParamField(":CANWESTMED", "CANWESTMED"),			
                    new ParamField(":WESTMEDSTORE", "WESTMEDSTORE"),			
                    new ParamField(":CHINESEMEDSTORE", "CHINESEMEDSTORE"),			
                    new ParamField(":PATENTMEDSTORE", "PATENTMEDSTORE"),			
                    new ParamField(":MATERIALSTORE", "MATERIALSTORE"),			
                    new ParamField(":PASSWORD", "PASSWORD"),			
                    new ParamField(":CANCHINESEMED", "CANCHINESEMED"),			
                    new ParamField(":CANPATENTMED", "CANPATENTMED"),			
                    new ParamField(":CANMATERIAL", "CANMATERIAL"),			
                    new ParamField(":ROLEID", "ROLEID"),			
                    new ParamField(":ACCEPTMSGTYPE", "ACCEPTMSGTYPE")				
                };
                int nCount;
                //插入
                foreach (DataRow newdr in entityData.Tables["T_OPERATOR"].Rows)
                {
                    // The RowState test lets a DataSet that also holds loaded, unchanged operators
                    // be passed without those rows being inserted again.
                    if ((newdr.RowState == DataRowState.Added))
                    {
                        // The affected-row count is checked for each row. A zero count stops the
                        // loop by throwing, and rows inserted before it are not undone by this
                        // method.
                        nCount = data.ExecuteNonQuery(newdr, sqlStruct);
                        if (nCount == 0)
                        {
                            // This LogonException is caught by the method's own catch below and
                            // wrapped again, so the caller sees a LogonException with the same
                            // message whose inner exception is this one.
                            throw (new LogonException("记录没有新增成功！"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves as a LogonException carrying the original message, with the
                // original exception as inner. This covers the zero-count throw above, an absent
                // table and a database error.
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 发送数据到数据库更新一条记录对象
        /// </summary>
        /// <param name="entityData">基础类的DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            // Applies pending changes of the T_OPERATOR table row by row according to RowState;
            // Unchanged and Detached rows match no case and are skipped. The Added and Modified
            // cases also write the whole T_OPERATOR_PRIVILEGE table of the same DataSet against
            // the operator being handled. The Deleted case removes that operator's privileges
            // before the operator itself.
            try
            {
                string operatorIDString;
                QueryParameterCollection sqlParameters;
                // A single SqlStruct is shared by all cases and statements. Before every
                // ExecuteNonQuery that takes it, both SqlString and ParamFields are reassigned, so
                // a new step must set both or it runs with the previous statement's text or
                // bindings.
                SqlStruct sqlStruct = new SqlStruct();
                ParamField[] ParamFields;
                int nCount;
                DataRow dr;
                int count;
                //更新
                foreach (DataRow upddr in entityData.Tables["T_OPERATOR"].Rows)
                {
                    // A row that was added and then deleted before this call is already detached
                    // and not in Rows, so it never reaches this switch.
                    switch (upddr.RowState)
                    {
                        case DataRowState.Added:		//新增
                            // The operator's ID is captured first so it can be stamped onto every
                            // privilege row below. ToString turns a DBNull ID into an empty string
                            // rather than failing.
                            operatorIDString = upddr["OPERATORID"].ToString();
                            sqlStruct.SqlString = "INSERT INTO T_OPERATOR (USERID,OPERATORNAME,OPERATORID,CODENO,CANWESTMED,WESTMEDSTORE,CHINESEMEDSTORE,PATENTMEDSTORE,MATERIALSTORE,PASSWORD,CANCHINESEMED,CANPATENTMED,CANMATERIAL,ROLEID,ACCEPTMSGTYPE) values (:USERID,:OPERATORNAME,:OPERATORID,:CODENO,:CANWESTMED,:WESTMEDSTORE,:CHINESEMEDSTORE,:PATENTMEDSTORE,:MATERIALSTORE,:PASSWORD,:CANCHINESEMED,:CANPATENTMED,:CANMATERIAL,:ROLEID,:ACCEPTMSGTYPE)";
                            ParamFields = new ParamField[]{                   
								new ParamField(":USERID","USERID"),			
								new ParamField(":OPERATORNAME","OPERATORNAME"),			
								new ParamField(":OPERATORID","OPERATORID"),			
								new ParamField(":CODENO","CODENO"),			
								new ParamField(":CANWESTMED","CANWESTMED"),			
								new ParamField(":WESTMEDSTORE","WESTMEDSTORE"),		
								new ParamField(":CHINESEMEDSTORE","CHINESEMEDSTORE"),			
								new ParamField(":PATENTMEDSTORE","PATENTMEDSTORE"),			
								new ParamField(":MATERIALSTORE","MATERIALSTORE"),			
								new ParamField(":PASSWORD","PASSWORD"),			
								new ParamField(":CANCHINESEMED","CANCHINESEMED"),			
								new ParamField(":CANPATENTMED","CANPATENTMED"),			
								new ParamField(":CANMATERIAL","CANMATERIAL"),			
								new ParamField(":ROLEID","ROLEID"),			
								new ParamField(":ACCEPTMSGTYPE","ACCEPTMSGTYPE")			
								};
                            // The operator row goes in first, and privilege rows are inserted only
                            // after it succeeds, so a failed operator insert leaves no privileges
                            // written by this call.
                            sqlStruct.ParamFields = ParamFields;

                            //保存基础信息
                            nCount = data.ExecuteNonQuery(upddr, sqlStruct);
                            if (nCount == 0)
                            {
                                throw (new LogonException("记录没有新增成功！"));
                            }

                            //保存权限信息
                            sqlStruct.SqlString = "INSERT INTO T_OPERATOR_PRIVILEGE (OPERATORID,NODEID,PRIVID,PARENTNODE,ISENDNODE,ISTOOLBAR,BARCAPTION,BARORDER) values (:OPERATORID,:NODEID,:PRIVID,:PARENTNODE,:ISENDNODE,:ISTOOLBAR,:BARCAPTION,:BARORDER)";
                            // The eight privilege placeholders are bound from each privilege row,
                            // whose OPERATORID is overwritten just before its insert.
                            ParamFields = new ParamField[]{                   
								new ParamField(":OPERATORID","OPERATORID"),			
								new ParamField(":NODEID","NODEID"),			
								new ParamField(":PRIVID","PRIVID"),			
								new ParamField(":PARENTNODE","PARENTNODE"),			
								new ParamField(":ISENDNODE","ISENDNODE"),			
								new ParamField(":ISTOOLBAR","ISTOOLBAR"),			
								new ParamField(":BARCAPTION","BARCAPTION"),			
								new ParamField(":BARORDER","BARORDER")			
								};
                            sqlStruct.ParamFields = ParamFields;
                            // Every row of T_OPERATOR_PRIVILEGE is stamped with this operator's ID
                            // and inserted, whatever its own RowState or earlier OPERATORID.
                            // Example: with privilege rows for nodes A and B and two Added
                            // operators X and Y in one call, four inserts run (A and B for X, then
                            // A and B for Y), and the DataSet rows end up holding Y's ID.
                            foreach (DataRow updddr in entityData.Tables["T_OPERATOR_PRIVILEGE"].Rows)
                            {
                                dr = (DataRow)updddr;
                                // Writing the ID changes the DataSet row itself, so an Unchanged
                                // privilege row becomes Modified. A privilege row already marked
                                // Deleted cannot be written, and this assignment would throw for
                                // it.
                                dr["OPERATORID"] = operatorIDString;
                                count = data.ExecuteNonQuery(dr, sqlStruct);
                                // Both the operator insert and the privilege inserts raise the
                                // same not-added text, so the message alone does not tell which
                                // table returned zero rows.
                                if (count == 0)
                                {
                                    throw (new LogonException("记录没有新增成功！"));
                                }
                            }
                            break;
                        case DataRowState.Deleted:		//删除
                            // A Deleted row's current values cannot be read, so its change is
                            // rejected first; this restores the original values and makes
                            // OPERATORID readable. The row becomes Unchanged and stays in the
                            // table, so after this call the DataSet no longer shows it as pending
                            // deletion.
                            upddr.RejectChanges();
                            operatorIDString = upddr["OPERATORID"].ToString();

                            /////删除主表前先删除依赖于次表的数据/////////////	
                            sqlStruct.SqlString = "DELETE FROM T_OPERATOR_PRIVILEGE WHERE OPERATORID=:OPERATORID";
                            sqlParameters = new QueryParameterCollection(1);
                            sqlParameters.Add(":OPERATORID", operatorIDString);
                            // This overload takes the SQL text and an explicit parameter
                            // collection instead of a row, because the value is the ID captured
                            // above.
                            data.ExecuteNonQuery(sqlStruct.SqlString, sqlParameters);
                            sqlStruct.SqlString = "DELETE FROM T_OPERATOR WHERE OPERATORID=:OPERATORID";
                            ParamFields = new ParamField[]{new ParamField(":OPERATORID","OPERATORID")};
                            sqlStruct.ParamFields = ParamFields;
                            // The operator delete binds only OPERATORID from the restored row.
                            // Zero affected rows means no operator had that ID; it is raised as
                            // the not-deleted error after any privileges for that ID are already
                            // gone.
                            nCount = data.ExecuteNonQuery(upddr, sqlStruct);
                            if (nCount == 0)
                            {
                                throw (new LogonException("记录没有删除成功！"));
                            }
                            break;
                        case DataRowState.Modified:		//修改
                            // The ID serves as the WHERE key of the UPDATE and as the value
                            // stamped onto the replacement privilege rows. It is not among the SET
                            // columns, so this path never changes an operator's ID in the table.
                            operatorIDString = upddr["OPERATORID"].ToString();
                            sqlStruct.SqlString =
                                "UPDATE T_OPERATOR SET USERID=:USERID,OPERATORNAME=:OPERATORNAME,CODENO=:CODENO,CANWESTMED=:CANWESTMED,WESTMEDSTORE=:WESTMEDSTORE,CHINESEMEDSTORE=:CHINESEMEDSTORE,PATENTMEDSTORE=:PATENTMEDSTORE,MATERIALSTORE=:MATERIALSTORE,PASSWORD=:PASSWORD,"
                                + "CANCHINESEMED=:CANCHINESEMED,CANPATENTMED=:CANPATENTMED,CANMATERIAL=:CANMATERIAL,ROLEID =:ROLEID,ACCEPTMSGTYPE=:ACCEPTMSGTYPE "
                                + "WHERE OPERATORID=:OPERATORID";

                            // Fifteen entries: the fourteen SET columns plus OPERATORID for the
                            // WHERE clause.
                            ParamFields = new ParamField[]{                   
								new ParamField(":USERID", "USERID"),			
								new ParamField(":OPERATORNAME", "OPERATORNAME"),			
								new ParamField(":CODENO", "CODENO"),			
								new ParamField(":CANWESTMED", "CANWESTMED"),			
								new ParamField(":WESTMEDSTORE", "WESTMEDSTORE"),			
								new ParamField(":CHINESEMEDSTORE", "CHINESEMEDSTORE"),			
								new ParamField(":PATENTMEDSTORE", "PATENTMEDSTORE"),			
								new ParamField(":MATERIALSTORE", "MATERIALSTORE"),			
								new ParamField(":PASSWORD", "PASSWORD"),			
								new ParamField(":CANCHINESEMED", "CANCHINESEMED"),			
								new ParamField(":CANPATENTMED", "CANPATENTMED"),			
								new ParamField(":CANMATERIAL", "CANMATERIAL"),			
								new ParamField(":ROLEID", "ROLEID"),			
								new ParamField(":ACCEPTMSGTYPE", "ACCEPTMSGTYPE"),			
								new ParamField(":OPERATORID", "OPERATORID")         
								};
                            sqlStruct.ParamFields = ParamFields;

                            //修改基础信息
                            nCount = data.ExecuteNonQuery(upddr, sqlStruct);
                            if (nCount == 0)
                            {
                                throw (new LogonException("记录没有更新成功！"));
                            }

                            //先删除信息
                            if (entityData.Tables["T_OPERATOR_PRIVILEGE"].Rows.Count > 0)
                            {
                                // Stored privileges are cleared only when the DataSet supplies at
                                // least one privilege row. Example: a Modified operator sent with
                                // an empty privilege table keeps all its stored privileges, while
                                // one sent with three rows has its stored set replaced by exactly
                                // those three.
                                sqlStruct.SqlString = "DELETE FROM T_OPERATOR_PRIVILEGE WHERE OPERATORID=:OPERATORID";
                                sqlParameters = new QueryParameterCollection(1);
                                sqlParameters.Add(":OPERATORID", operatorIDString);
                                data.ExecuteNonQuery(sqlStruct.SqlString, sqlParameters);
                            }

                            //再新增信息
                            sqlStruct.SqlString = "INSERT INTO T_OPERATOR_PRIVILEGE (OPERATORID,NODEID,PRIVID,PARENTNODE,ISENDNODE,ISTOOLBAR,BARCAPTION,BARORDER) values (:OPERATORID,:NODEID,:PRIVID,:PARENTNODE,:ISENDNODE,:ISTOOLBAR,:BARCAPTION,:BARORDER)";
                            // The insert statement is prepared even when the privilege table is
                            // empty; the loop below then runs zero times and nothing more is
                            // executed for this operator.
                            ParamFields = new ParamField[]{                   
								new ParamField(":OPERATORID", "OPERATORID"),			
								new ParamField(":NODEID", "NODEID"),			
								new ParamField(":PRIVID", "PRIVID"),		
								new ParamField(":PARENTNODE", "PARENTNODE"),			
								new ParamField(":ISENDNODE", "ISENDNODE"),			
								new ParamField(":ISTOOLBAR", "ISTOOLBAR"),			
								new ParamField(":BARCAPTION", "BARCAPTION"),			
								new ParamField(":BARORDER", "BARORDER")		
								};
                            sqlStruct.ParamFields = ParamFields;
                            // Same stamping and inserting as in the Added case. Because the stored
                            // rows for this ID were deleted just above, the inserted rows start
                            // from an emptied set for this operator.
                            foreach (DataRow updddr in entityData.Tables["T_OPERATOR_PRIVILEGE"].Rows)
                            {
                                dr = (DataRow)updddr;
                                dr["OPERATORID"] = operatorIDString;
                                count = data.ExecuteNonQuery(dr, sqlStruct);
                                if (count == 0)
                                {
                                    throw (new LogonException("记录没有更新成功！"));
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error in any case stops processing of the remaining rows; statements already
                // run for earlier rows are not rolled back by this method.
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 发送数据到数据库删除一条记录对象
        /// </summary>
        /// <param name="entityData">基础类的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            // Issues a delete for every row in T_OPERATOR, whatever its RowState. Like the
            // Deleted case in updateEntity, it removes the operator's T_OPERATOR_PRIVILEGE
            // rows first.
            try
            {
                // Both structs are built once and reused for every operator row, each binding its
                // value from the row it is given.
                SqlStruct privStruct = new SqlStruct();
                privStruct.SqlString = "DELETE FROM T_OPERATOR_PRIVILEGE WHERE OPERATORID=:OPERATORID";
                privStruct.ParamFields = new ParamField[] { new ParamField(":OPERATORID", "OPERATORID") };
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM T_OPERATOR WHERE OPERATORID=:OPERATORID";
                sqlStruct.ParamFields = new ParamField[]{		
															new ParamField(":OPERATORID","OPERATORID"),
                                                            new ParamField(":ROLEID", "ROLEID")
						};
                int count;
                //删除
                foreach (DataRow newDr in entityData.Tables["T_OPERATOR"].Rows)
                {
                    // The privilege delete's count is not checked, since an operator without
                    // privileges deletes zero rows there and is still removed by the next
                    // statement.
                    data.ExecuteNonQuery(newDr, privStruct);
                    // A zero count on the operator delete throws and stops the loop. By then that
                    // row's privileges, and operators handled earlier, have already been deleted.
                    count = data.ExecuteNonQuery(newDr, sqlStruct);
                    if (count == 0)
                    {
                        throw (new LogonException("记录没有删除成功！"));
                    }
                }
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过主键舍取数据库中记录设置到基础类
        /// </summary>
        /// <param name="strKeyValue">要查询的主键</param>
        /// <returns>基础类的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Looks up one operator together with its role name. The comma join with T_ROLE is an
            // inner join, so an operator whose ROLEID has no T_ROLE row comes back as an empty
            // T_OPERATOR table rather than an error. Results go into a new OperatorData under the
            // table name T_OPERATOR, returned as a DataSet.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection sqlParameters;			//定义数据库查询参数数组
                OperatorData dsField = new OperatorData();		//定义结果数据集

                //(1).查询基础数据表T_Operator
                strSql = "SELECT T_ROLE.ROLE,T_ROLE.ROLEID,T_OPERATOR.USERID,T_OPERATOR.OPERATORNAME,T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.CANWESTMED,T_OPERATOR.WESTMEDSTORE,T_OPERATOR.CHINESEMEDSTORE,T_OPERATOR.PATENTMEDSTORE,T_OPERATOR.MATERIALSTORE,T_OPERATOR.PASSWORD,T_OPERATOR.CANCHINESEMED,T_OPERATOR.CANPATENTMED,T_OPERATOR.CANMATERIAL,T_OPERATOR.ACCEPTMSGTYPE FROM T_OPERATOR,T_ROLE WHERE OPERATORID=:OPERATORID AND T_OPERATOR.ROLEID=T_ROLE.ROLEID";
                sqlParameters = new QueryParameterCollection(1);
                sqlParameters.Add(":OPERATORID", strKeyValue);
                data.ExecuteDataset(strSql, sqlParameters, dsField, "T_OPERATOR");

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过主键舍取数据库中记录设置到基础类
        /// </summary>
        /// <param name="KeyValue">要查询的主键集合</param>
        /// <returns>基础类的DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Same query as the single-key overload, but only the first element of the list is
            // used as the operator ID and later elements are ignored. An empty or null list fails
            // on the index and comes back as a LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection sqlParameters;			//定义数据库查询参数数组
                OperatorData dsField = new OperatorData();		//定义结果数据集

                //(1).查询基础数据表T_Operator
                strSql = "SELECT T_ROLE.ROLE,T_ROLE.ROLEID,T_OPERATOR.USERID,T_OPERATOR.OPERATORNAME,T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.CANWESTMED,T_OPERATOR.WESTMEDSTORE,T_OPERATOR.CHINESEMEDSTORE,T_OPERATOR.PATENTMEDSTORE,T_OPERATOR.MATERIALSTORE,T_OPERATOR.PASSWORD,T_OPERATOR.CANCHINESEMED,T_OPERATOR.CANPATENTMED,T_OPERATOR.CANMATERIAL,T_OPERATOR.ACCEPTMSGTYPE FROM T_OPERATOR,T_ROLE WHERE OPERATORID=:OPERATORID AND T_OPERATOR.ROLEID=T_ROLE.ROLEID";
                sqlParameters = new QueryParameterCollection(1);
                sqlParameters.Add(":OPERATORID", KeyValue[0]);
                data.ExecuteDataset(strSql, sqlParameters, dsField, "T_OPERATOR");

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }
        #endregion

        /// <summary>
        /// 获取该门诊药房的管理员
        /// </summary>
        /// <param name="pharmacyName">药房名称</param>
        /// <returns>药房</returns>
        public DataSet GetPharmacyOperator(string pharmacyName)
        {
            // Lists operators whose user belongs to the office named pharmacyName, with user
            // codes, work kind and user name. T_OFFICE.OFFICE is matched by name, not by ID. All
            // joins are inner, so operators without a user row, and users whose office is not in
            // T_OFFICE, are left out; no match yields an empty table named T_OPERATOR.
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection sqlParameters = new QueryParameterCollection(1);
                string strSql = " SELECT OP.OPERATORID,OP.OPERATORNAME,U.CUSTOMNO,U.CODENO,U.SPELLNO,U.WORKKIND,u.USERID,U.USERNAME " +
                    " FROM T_USERS U,T_OPERATOR OP,T_OFFICE TF " +
                    " WHERE U.USERID = OP.USERID " +
                    " AND TF.OFFICEID = U.OFFICEID " +
                    " AND TF.OFFICE = :PHARMACYNAME ";
                sqlParameters.Add(":PHARMACYNAME", pharmacyName);
                data.ExecuteDataset(strSql, sqlParameters, ds, "T_OPERATOR");
                return ds;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 获取该门诊药房的管理员
        /// </summary>
        /// <param name="OperatorOfficeID">药房</param>
        /// <returns>药房</returns>
        public DataSet GetPharmacyOperator_a(string OperatorOfficeID)
        {
            // Finds operators through the T_OFFICEATTACH link table keyed by office ID, not
            // through the user's own OFFICEID as GetPharmacyOperatorByOfficeID does. An operator
            // linked to the office by more than one attach row appears once per row.
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection sqlParameters = new QueryParameterCollection(1);
                string strSql = " SELECT O.OPERATORID,O.OPERATORNAME,U.CUSTOMNO,U.CODENO,U.SPELLNO " +
                    " FROM T_OPERATOR O,T_OFFICEATTACH TT,T_USERS U " +
                    " WHERE TT.OPERATORID=O.OPERATORID " +
                    " AND O.USERID=U.USERID " +
                    " AND TT.OFFICEID=:OFFICEID ";
                sqlParameters.Add(":OFFICEID", OperatorOfficeID);
                data.ExecuteDataset(strSql, sqlParameters, ds, "T_OPERATOR");
                return ds;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过OFFICEID检索门诊操作员
        /// </summary>
        /// <param name="OperatorOfficeid">门诊药房ID</param>
        /// <returns>门诊药房ID对应的查询结果集</returns>
        public DataSet GetPharmacyOperatorByOfficeID(string OperatorOfficeid)
        {
            // Matches operators by the OFFICEID stored on their T_USERS row. For the same ID the
            // result can therefore differ from GetPharmacyOperator_a when the attach table and the
            // user's office disagree. Spell, stroke and custom codes are taken from T_USERS.
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection sqlParameters = new QueryParameterCollection(1);
                string strSql = " SELECT B.OPERATORID,B.OPERATORNAME,B.CODENO,A.SPELLNO,A.STROKENO,A.CUSTOMNO FROM T_USERS A,T_OPERATOR B " +
                    " WHERE A.OFFICEID =:OFFICEID AND A.USERID = B.USERID ";
                sqlParameters.Add(":OFFICEID", OperatorOfficeid);
                data.ExecuteDataset(strSql, sqlParameters, ds, "T_OPERATOR");
                return ds;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 检索操作员表
        /// </summary>
        /// <returns>操作员表对应的查询结果集</returns>
        public DataSet FindAll()
        {
            // Returns every operator with role and user fields in a new OperatorData. T_USERS is
            // left joined, so an operator without a user row still appears, with null WORKKIND,
            // SPELLNO, OFFICEID and the like. T_ROLE is joined through the WHERE clause, so an
            // operator whose ROLEID has no role is dropped.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                OperatorData dsField = new OperatorData();

                // T_USERS.ROLE is aliased USERROLE so it does not clash with T_ROLE.ROLE in the
                // same row, and STOPFLAG is read from T_USERS. Results are ordered by CODENO.
                strSql = " SELECT T_USERS.WORKKIND,T_USERS.ROLE AS USERROLE,T_ROLE.ROLE,T_ROLE.ROLEID,T_OPERATOR.USERID,T_OPERATOR.OPERATORNAME, " +
                    " T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.CANWESTMED,T_OPERATOR.WESTMEDSTORE, " +
                    " T_OPERATOR.CHINESEMEDSTORE,T_OPERATOR.PATENTMEDSTORE,T_OPERATOR.MATERIALSTORE, " +
                    " T_OPERATOR.PASSWORD,T_OPERATOR.CANCHINESEMED,T_OPERATOR.CANPATENTMED,T_OPERATOR.CANMATERIAL, " +
                    " T_OPERATOR.ACCEPTMSGTYPE,T_USERS.SPELLNO,T_USERS.OFFICEID,T_USERS.STOPFLAG AS STOPFLAG,T_USERS.STROKENO FROM T_OPERATOR LEFT JOIN T_USERS ON " +
                    " T_OPERATOR.USERID=T_USERS.USERID ,T_ROLE " +
                    " WHERE T_OPERATOR.ROLEID=T_ROLE.ROLEID " +
                    " ORDER BY T_OPERATOR.CODENO ";

                data.ExecuteDataset(strSql, dsField, "T_OPERATOR");
                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 操作员和药房整合
        /// </summary>
        public DataSet FindOperatorAndOffice()
        {
            // Stacks users and offices into one six-column list. Office rows put OFFICEID under
            // USERID and OFFICE under USERNAME, so the columns alone do not show which table a row
            // came from. UNION ALL keeps duplicates, so an ID used in both tables appears twice.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                DataSet dsField = new DataSet();
                strSql = "select USERID,CODENO,SPELLNO,CUSTOMNO,STROKENO,USERNAME FROM T_USERS UNION ALL "
                    + "SELECT OFFICEID AS USERID,CODENO AS CODENO,SPELLNO AS SPELLNO,CUSTOMNO AS CUSTOMNO,STROKENO AS STROKENO,OFFICE AS USERNAME FROM T_office";
                // The result table is named OPERATOROFFIEC, and callers reading it by name must
                // use that spelling.
                data.ExecuteDataset(strSql, dsField, "OPERATOROFFIEC");
                return dsField;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this rethrows a plain Exception with only the message,
                // so the original exception's type and stack are not passed on as an inner
                // exception.
                throw (new Exception(ex.Message));
            }
        }

        /// <summary>
        /// 通过操作员编号检索操作员姓名
        /// </summary>
        /// <param name="OperatorNO">操作员编号</param>
        /// <returns>操作员姓名</returns>
        public string FindOperatorNameByOperatorNO(string OperatorNO)
        {
            // Only the empty string is rejected. A null argument is not equal to string.Empty, so
            // it passes the check and is bound as the parameter. The rejection itself is caught
            // below and wrapped in a second LogonException.
            try
            {
                if (OperatorNO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = "SELECT OPERATORNAME FROM T_OPERATOR WHERE OPERATORID = :OPERATORID";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORID", OperatorNO);

                // Convert.ToString gives an empty string for both null and DBNull. Whether the
                // scalar call reports no row or the name column is null, the result is therefore
                // empty rather than an exception.
                string operatorName = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                // This branch returns the same value the final return would give; either way an
                // unknown operator yields an empty string.
                if (operatorName == string.Empty)
                {
                    return "";
                }
                return operatorName;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过操作员姓名检索操作员编号
        /// </summary>
        /// <param name="OperatorName">操作员姓名</param>
        /// <returns>操作员编号</returns>
        public string FindOperatorNO(string OperatorName)
        {
            // Reverse lookup from name to ID, with the same empty-string guard and empty-on-miss
            // behaviour as the lookups by ID. The argument is bound as given, without trimming.
            try
            {
                if (OperatorName == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = "SELECT OPERATORID FROM T_OPERATOR WHERE OPERATORNAME = :OPERATORNAME";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORNAME", OperatorName);

                string operatorNo = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                if (operatorNo == string.Empty)
                {
                    return "";
                }
                return operatorNo;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过操作员工号检索操作员姓名
        /// </summary>
        /// <param name="CODENO">操作员工号</param>
        /// <returns>操作员姓名</returns>
        public string FindOperatorNamebyCODENO(string CODENO)
        {
            // Looks up by the CODENO column instead of OPERATORID; the local named operatorNo
            // holds the returned OPERATORNAME.
            try
            {
                if (CODENO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = "SELECT OPERATORNAME FROM T_OPERATOR WHERE CODENO = :CODENO";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":CODENO", CODENO);

                string operatorNo = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                if (operatorNo == string.Empty)
                {
                    return "";
                }
                return operatorNo;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 检索操作员编号
        /// </summary>
        /// <returns>操作员编码</returns>
        public DataSet FindOPERATORNO()
        {
            // Returns just the OPERATORID column of every operator, unfiltered and unordered, in a
            // table named T_OPERATOR.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                DataSet dsField = new DataSet();

                strSql = "SELECT OPERATORID FROM T_OPERATOR";

                data.ExecuteDataset(strSql, dsField, "T_OPERATOR");
                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据操作员编号查找部门
        /// </summary>
        /// <param name="OperatorNO">操作员编号</param>
        /// <returns>部门</returns>
        public string FindOfficeByOperatorNO(string OperatorNO)
        {
            // Follows operator to user to office and returns the office name. All three joins are
            // inner, so each of these gives the same empty string as an unknown operator: an
            // absent user row, a null OFFICEID, or an office ID not present in T_OFFICE.
            try
            {
                if (OperatorNO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = " SELECT T_OFFICE.OFFICE FROM T_OPERATOR,T_USERS,T_OFFICE WHERE T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                                  "  and T_OPERATOR.USERID=T_USERS.USERID AND OPERATORID = :OPERATORID";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORID", OperatorNO);

                string operatorName = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                if (operatorName == string.Empty)
                {
                    return "";
                }
                return operatorName;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过操作员编码查找部门编码
        /// </summary>
        /// <param name="OperatorNO">操作员编码</param>
        /// <returns>部门编码</returns>
        public string FindOfficeIDByOperatorID(string OperatorNO)
        {
            // Same join path as FindOfficeByOperatorNO, but returns T_OFFICE.OFFICEID. Since the
            // ID is read from T_OFFICE, a user whose OFFICEID has no T_OFFICE row yields an empty
            // string even though T_USERS holds a value.
            try
            {
                if (OperatorNO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = " SELECT T_OFFICE.OFFICEID FROM T_OPERATOR,T_USERS,T_OFFICE WHERE T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                                  "  and T_OPERATOR.USERID=T_USERS.USERID AND OPERATORID = :OPERATORID";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORID", OperatorNO);

                string operatorName = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                if (operatorName == string.Empty)
                {
                    return "";
                }
                return operatorName;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据操作员编号查找操作员工号
        /// </summary>
        /// <param name="OperatorNO">操作员编号</param>
        /// <returns>操作员工号</returns>
        public string FindCODENOByOperatorNO(string OperatorNO)
        {
            // Reads CODENO straight from T_OPERATOR without joins, so only an unknown ID or a null
            // CODENO gives an empty string.
            try
            {
                if (OperatorNO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = "SELECT CODENO FROM T_OPERATOR WHERE OPERATORID = :OPERATORID";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORID", OperatorNO);

                string strCODENO = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                if (strCODENO == string.Empty)
                {
                    return "";
                }
                return strCODENO;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据操作员编号查找工作类型
        /// </summary>
        /// <param name="OperatorNO">操作员编号</param>
        /// <returns>工作类型</returns>
        public string FindWorkKindByOperatorNO(string OperatorNO)
        {
            // Work kind is stored on T_USERS, so the operator is joined to its user, and an
            // operator without a user row returns an empty string just like an unknown ID.
            // FindReportAccount filters on this same WORKKIND column.
            try
            {
                if (OperatorNO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = "SELECT T_USERS.WORKKIND FROM T_OPERATOR,T_USERS WHERE T_OPERATOR.USERID=T_USERS.USERID AND OPERATORID = :OPERATORID";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORID", OperatorNO);
                string workKind = Convert.ToString(data.ExecuteScalar(strSql, sqlParameter));
                if (workKind == string.Empty)
                {
                    return "";
                }
                return workKind;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据操作员编号查找用户编码
        /// </summary>
        /// <param name="OperatorNO">操作员编号</param>
        /// <returns>用户编码</returns>
        public DataSet FindUserIDByOperatorNO(string OperatorNO)
        {
            // Returns every column of the matching T_OPERATOR row, not just USERID. Unlike the
            // scalar lookups, a miss is an error here: a null DataSet, no tables or no rows all
            // raise an Exception, which the catch wraps in a LogonException with the same message.
            try
            {
                if (OperatorNO == string.Empty)
                {
                    throw (new LogonException("传入的参数不正确!"));
                }

                string strSql = " SELECT * FROM T_OPERATOR WHERE OPERATORID=:OPERATORID ";
                QueryParameterCollection sqlParameter = new QueryParameterCollection(1);
                sqlParameter.Add(":OPERATORID", OperatorNO);

                // This overload lets the data layer create the DataSet, so the table name inside
                // it is whatever that layer assigns; the check below reads it as Tables[0].
                DataSet OperatorDs = data.ExecuteDataset(strSql, sqlParameter);
                if (OperatorDs == null || OperatorDs.Tables.Count <= 0 || OperatorDs.Tables[0].Rows.Count <= 0)
                {
                    throw (new Exception("系统没有找到该操作员编号的任何信息！"));
                }

                return OperatorDs;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询报表权限的操作员
        /// </summary>
        public DataSet FindReportAccount(string ServiceObject)
        {
            // Chooses a query by the service string: 住院 (inpatient), 门诊 (outpatient), 挂号
            // (registration), 全部 (all), and the settlement cases 门诊结账 and 住院结账. Any other value
            // matches no case and leaves strSql empty, and that empty text is still passed to
            // ExecuteDataset.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                DataSet dsField = new DataSet();

                switch (ServiceObject)
                {
                    // Each charge case admits its own cashier kind, the two combined kinds that
                    // include it, and the hospital-wide kind 全院收费员, ordered by name. For example,
                    // 住院 admits 住院收费员, 门诊住院收费员, 住院挂号收费员 and 全院收费员, so a 门诊挂号收费员 does not appear in
                    // it.
                    case "住院":
                        strSql = "SELECT T_OPERATOR.* FROM T_OPERATOR,T_USERS WHERE T_OPERATOR.USERID = T_USERS.USERID "
                            + "AND (WORKKIND = '住院收费员' OR WORKKIND = '门诊住院收费员' OR WORKKIND = '住院挂号收费员' OR WORKKIND = '全院收费员') "
                            + "ORDER BY OPERATORNAME";
                        break;
                    case "门诊":
                        strSql = "SELECT T_OPERATOR.* FROM T_OPERATOR,T_USERS WHERE T_OPERATOR.USERID = T_USERS.USERID "
                            + "AND (WORKKIND = '门诊收费员' OR WORKKIND = '门诊住院收费员' OR WORKKIND = '门诊挂号收费员' OR WORKKIND = '全院收费员') "
                            + "ORDER BY OPERATORNAME";
                        break;
                    case "挂号":
                        strSql = "SELECT T_OPERATOR.* FROM T_OPERATOR,T_USERS WHERE T_OPERATOR.USERID = T_USERS.USERID "
                            + "AND (WORKKIND = '挂号收费员' OR WORKKIND = '住院挂号收费员' OR WORKKIND = '门诊挂号收费员' OR WORKKIND = '全院收费员') "
                            + "ORDER BY OPERATORNAME";
                        break;
                    // 全部 is the union of the three lists above: seven distinct work kinds in all.
                    case "全部":
                        strSql = "SELECT T_OPERATOR.* FROM T_OPERATOR,T_USERS WHERE T_OPERATOR.USERID = T_USERS.USERID "
                            + "AND (WORKKIND = '门诊收费员' OR WORKKIND = '门诊住院收费员' OR WORKKIND = '门诊挂号收费员' OR WORKKIND = '全院收费员' OR WORKKIND = '住院收费员' OR WORKKIND = '挂号收费员' OR WORKKIND = '住院挂号收费员') "
                            + "ORDER BY OPERATORNAME";
                        break;
                    case "门诊结账":
                        // The first half of the union gives each outpatient cashier with at least
                        // one 门诊 reckoning record the latest ENDTIME among those records; the
                        // second half adds cashiers with no 门诊 record, using a default end time.
                        // Example: operator A with 门诊 records ending on two days gets one row with
                        // the later day. Operator B with only 住院 records gets one row with the
                        // default, since NOT EXISTS checks 门诊 records only.
                        if (Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.SqlServer)
                        {
                            // SqlServer and Oracle take the default end time as the bound
                            // :ENDTIME. The union is wrapped in SELECT * FROM (...) T so that
                            // ORDER BY CODENO sorts the combined rows.
                            strSql = " SELECT * FROM ( "
                                   + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,MAX(T_RECKONACCOUNTS_TIME.ENDTIME) AS ENDTIME "
                                   + " FROM T_OPERATOR,T_USERS,T_RECKONACCOUNTS_TIME "
                                   + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='门诊收费员' OR WORKKIND='门诊住院收费员' "
                                   + " OR WORKKIND='门诊挂号收费员' OR WORKKIND='全院收费员') "
                                   + " AND T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                   + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '门诊' "
                                   + "  GROUP BY T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME"
                                   + " UNION ALL"
                                   + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME, :ENDTIME AS ENDTIME "
                                   + " FROM T_OPERATOR,T_USERS "
                                   + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='门诊收费员' OR WORKKIND='门诊住院收费员' "
                                   + " OR WORKKIND='门诊挂号收费员' OR WORKKIND='全院收费员') "
                                   + "  AND NOT EXISTS (SELECT DISTINCT OPERATORID FROM T_RECKONACCOUNTS_TIME "
                                   + " WHERE T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                   + "  AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '门诊')) T "
                                   + " ORDER BY CODENO ";
                        }
                        else if (Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
                        {
                            strSql = " SELECT * FROM ( "
                                  + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,MAX(T_RECKONACCOUNTS_TIME.ENDTIME) AS ENDTIME "
                                  + " FROM T_OPERATOR,T_USERS,T_RECKONACCOUNTS_TIME "
                                  + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='门诊收费员' OR WORKKIND='门诊住院收费员' "
                                  + " OR WORKKIND='门诊挂号收费员' OR WORKKIND='全院收费员') "
                                  + " AND T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                  + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '门诊' "
                                  + "  GROUP BY T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME"
                                  + " UNION ALL"
                                  + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,:ENDTIME AS ENDTIME "
                                  + " FROM T_OPERATOR,T_USERS "
                                  + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='门诊收费员' OR WORKKIND='门诊住院收费员' "
                                  + " OR WORKKIND='门诊挂号收费员' OR WORKKIND='全院收费员') "
                                  + "  AND NOT EXISTS (SELECT DISTINCT OPERATORID FROM T_RECKONACCOUNTS_TIME "
                                  + " WHERE T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                  + "  AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '门诊')) T "
                                  + " ORDER BY CODENO ";
                        }
                        else
                        {
                            // Other database types get the default end time as a string literal
                            // written into the SQL instead of :ENDTIME, so their default rows
                            // carry a different value from the 2000-01-01 bound for SqlServer and
                            // Oracle.
                            strSql = " SELECT * FROM ( "
                                  + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,MAX(T_RECKONACCOUNTS_TIME.ENDTIME) AS ENDTIME "
                                  + " FROM T_OPERATOR,T_USERS,T_RECKONACCOUNTS_TIME "
                                  + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='门诊收费员' OR WORKKIND='门诊住院收费员' "
                                  + " OR WORKKIND='门诊挂号收费员' OR WORKKIND='全院收费员') "
                                  + " AND T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                  + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '门诊' "
                                  + "  GROUP BY T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME"
                                  + " UNION ALL"
                                  + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,'1900-01-01-00.00.00' AS ENDTIME "
                                  + " FROM T_OPERATOR,T_USERS "
                                  + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='门诊收费员' OR WORKKIND='门诊住院收费员' "
                                  + " OR WORKKIND='门诊挂号收费员' OR WORKKIND='全院收费员') "
                                  + "  AND NOT EXISTS (SELECT DISTINCT OPERATORID FROM T_RECKONACCOUNTS_TIME "
                                  + " WHERE T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                  + "  AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '门诊')) T "
                                  + " ORDER BY CODENO ";
                        }

                        break;

                    case "住院结账":
                        // Inpatient settlement mirrors the outpatient case, using the 住院 cashier
                        // kinds and 住院 reckoning records for both the latest-time half and the NOT
                        // EXISTS half.
                        if (Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.SqlServer)
                        {
                            strSql = " SELECT * FROM ( "
                                  + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,MAX(T_RECKONACCOUNTS_TIME.ENDTIME) AS ENDTIME "
                                  + " FROM T_OPERATOR,T_USERS,T_RECKONACCOUNTS_TIME "
                                  + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='住院收费员' OR WORKKIND='门诊住院收费员' "
                                  + " OR WORKKIND='住院挂号收费员' OR WORKKIND='全院收费员') "
                                  + " AND T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                  + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '住院' "
                                  + "  GROUP BY T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME "
                                  + " UNION ALL "
                                  + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,:ENDTIME AS ENDTIME "
                                  + " FROM T_OPERATOR,T_USERS "
                                  + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='住院收费员' OR WORKKIND='门诊住院收费员' "
                                  + " OR WORKKIND='住院挂号收费员' OR WORKKIND='全院收费员') "
                                  + "  AND NOT EXISTS (SELECT DISTINCT OPERATORID FROM T_RECKONACCOUNTS_TIME "
                                  + " WHERE T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                  + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '住院')) T "
                                  + " ORDER BY CODENO ";
                        }
                        else if (Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
                        {
                            // Unlike the SqlServer text, this query has no outer SELECT * FROM
                            // (...) T wrapper; ORDER BY CODENO at the end sorts the whole UNION
                            // ALL result directly.
                            strSql = " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,MAX(T_RECKONACCOUNTS_TIME.ENDTIME) AS ENDTIME "
                                 + " FROM T_OPERATOR,T_USERS,T_RECKONACCOUNTS_TIME "
                                 + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='住院收费员' OR WORKKIND='门诊住院收费员' "
                                 + " OR WORKKIND='住院挂号收费员' OR WORKKIND='全院收费员') "
                                 + " AND T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                 + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '住院' "
                                 + "  GROUP BY T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME "
                                 + " UNION ALL "
                                 + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,:ENDTIME AS ENDTIME "
                                 + " FROM T_OPERATOR,T_USERS "
                                 + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='住院收费员' OR WORKKIND='门诊住院收费员' "
                                 + " OR WORKKIND='住院挂号收费员' OR WORKKIND='全院收费员') "
                                 + "  AND NOT EXISTS (SELECT DISTINCT OPERATORID FROM T_RECKONACCOUNTS_TIME "
                                 + " WHERE T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                 + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '住院')"
                                 + " ORDER BY CODENO ";
                        }
                        else
                        {
                            // Other database types again use the literal default end time in place
                            // of :ENDTIME, with no outer wrapper.
                            strSql = " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,MAX(T_RECKONACCOUNTS_TIME.ENDTIME) AS ENDTIME "
                                 + " FROM T_OPERATOR,T_USERS,T_RECKONACCOUNTS_TIME "
                                 + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='住院收费员' OR WORKKIND='门诊住院收费员' "
                                 + " OR WORKKIND='住院挂号收费员' OR WORKKIND='全院收费员') "
                                 + " AND T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                 + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '住院' "
                                 + "  GROUP BY T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME "
                                 + " UNION ALL "
                                 + " SELECT DISTINCT T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.OPERATORNAME,'1900-01-01-00.00.00' AS ENDTIME "
                                 + " FROM T_OPERATOR,T_USERS "
                                 + " WHERE T_OPERATOR.USERID=T_USERS.USERID AND (WORKKIND='住院收费员' OR WORKKIND='门诊住院收费员' "
                                 + " OR WORKKIND='住院挂号收费员' OR WORKKIND='全院收费员') "
                                 + "  AND NOT EXISTS (SELECT DISTINCT OPERATORID FROM T_RECKONACCOUNTS_TIME "
                                 + " WHERE T_OPERATOR.OPERATORID = T_RECKONACCOUNTS_TIME.OPERATORID "
                                 + " AND T_RECKONACCOUNTS_TIME.RECKONACCOUNTSTYPE = '住院')"
                                 + " ORDER BY CODENO ";
                        }

                        break;
                }
                // The :ENDTIME parameter, fixed at 2000-01-01 00:00:00, is added for every case,
                // though only the settlement queries for SqlServer and Oracle contain that
                // placeholder.
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":ENDTIME", Convert.ToDateTime("2000-01-01 00:00:00"));
                data.ExecuteDataset(strSql, parameters, dsField, "T_OPERATOR");

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据工作类型查询操作员
        /// </summary>
        public DataSet FindOperatorByWorkKind(string workKind)
        {
            // Returns the ID and name of operators whose user work kind is one of four
            // inpatient-related cashier kinds, the same set as the 住院 case of FindReportAccount,
            // with no ordering.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                DataSet dsField = new DataSet();

                strSql = "SELECT OPERATORID,OPERATORNAME FROM T_OPERATOR,T_USERS WHERE T_OPERATOR.USERID = T_USERS.USERID "
                    + "AND (WORKKIND = '住院收费员' OR WORKKIND = '门诊住院收费员' OR WORKKIND = '住院挂号收费员' OR WORKKIND = '全院收费员')";

                data.ExecuteDataset(strSql, dsField, "T_OPERATOR");
                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }


        /// <summary>
        /// 查询医生接单
        /// </summary>
        /// <returns>结果集</returns>
        public DataSet FindRoleDoctor()
        {
            // Lists every operator whose user ROLE matches an E_TECHNICALPOST row by its
            // TECHNICALPOST value, with the user's ID, office ID, work kind and office name. Users
            // without an office row, or whose role is not in E_TECHNICALPOST, are left out by the
            // inner joins.
            try
            {
                string strSql = string.Empty;
                DataSet dsField = new DataSet();

                strSql = "SELECT T_OPERATOR.*,E_TECHNICALPOST.*,T_USERS.USERID,T_USERS.OFFICEID,T_USERS.WORKKIND ,T_OFFICE.OFFICE FROM T_OPERATOR,T_USERS,E_TECHNICALPOST,T_OFFICE where T_OPERATOR.USERID=T_USERS.USERID and T_USERS.ROLE=E_TECHNICALPOST.TECHNICALPOST AND T_OFFICE.OFFICEID=T_USERS.OFFICEID";
                // No table name is given, so the returned table is named by the data layer;
                // callers reach it by index.
                data.ExecuteDataset(strSql, dsField);

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 通过操作员编号获取用户编号
        /// </summary>
        /// <param name="operatorId">操作员编号</param>
        /// <returns>结果集</returns>
        public DataSet FindUserIdByOperatorId(string operatorId)
        {
            // Returns the USERID column for one operator in a new DataSet. An unknown ID yields an
            // empty table rather than the exception FindUserIDByOperatorNO raises.
            try
            {
                string strSql = string.Empty;
                DataSet dsField = new DataSet();
                QueryParameterCollection Sqlparameters = new QueryParameterCollection(1);

                strSql = "SELECT USERID FROM T_OPERATOR WHERE OPERATORID = :OPERATORID";
                Sqlparameters.Add(":OPERATORID", operatorId);
                data.ExecuteDataset(strSql, Sqlparameters, dsField);

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据操作员ID查找医生
        /// </summary>
        public DataSet FindRoleByOperatorID(string operatorID)
        {
            // Same joins as FindRoleDoctor, restricted to one OPERATORID and without
            // T_USERS.USERID in the select list. An operator whose role is not in E_TECHNICALPOST
            // returns no rows.
            try
            {
                string strSql = string.Empty;
                DataSet dsField = new DataSet();

                strSql = "SELECT T_OPERATOR.*,E_TECHNICALPOST.*,T_USERS.OFFICEID, T_USERS.WORKKIND ,T_OFFICE.OFFICE FROM T_OPERATOR,T_USERS,E_TECHNICALPOST,T_OFFICE where T_OPERATOR.USERID=T_USERS.USERID and T_USERS.ROLE=E_TECHNICALPOST.TECHNICALPOST AND T_OFFICE.OFFICEID=T_USERS.OFFICEID AND T_OPERATOR.OPERATORID=:OPERATORID";
                QueryParameterCollection paramary = new QueryParameterCollection(1);
                paramary.Add(":OPERATORID", operatorID);

                data.ExecuteDataset(strSql, paramary, dsField);

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询医护人员的帐号及编码
        /// </summary>
        /// <param name="codeNo">工号</param>
        /// <returns>结果集</returns>
        public DataSet FindOperatorInfo(string codeNo)
        {
            // Returns all T_OPERATOR columns for every operator with this CODENO;
            // FindOperatorbyCodeNo runs the same query.
            try
            {
                string strSql = string.Empty;
                DataSet dsField = new DataSet();
                QueryParameterCollection sqlParameters = new QueryParameterCollection(1);

                strSql = "SELECT * FROM T_OPERATOR WHERE CODENO = :CODENO";
                sqlParameters.Add(":CODENO", codeNo);
                data.ExecuteDataset(strSql, sqlParameters, dsField);

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询医护人员的帐号及编码
        /// </summary>
        /// <param name="UserID">UserID</param>
        /// <returns>结果集</returns>
        public DataSet FindOperatorInfobyUserID(string UserID)
        {
            // Matches on USERID, so every operator account linked to the same user is returned; an
            // empty table means the user has no operator row.
            try
            {
                string strSql = string.Empty;
                DataSet dsField = new DataSet();
                QueryParameterCollection sqlParameters = new QueryParameterCollection(1);

                strSql = "SELECT * FROM T_OPERATOR WHERE UserID = :UserID";
                sqlParameters.Add(":UserID", UserID);
                data.ExecuteDataset(strSql, sqlParameters, dsField);

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// Finds the operatorby code no.
        /// </summary>
        /// <param name="codeNo">The code no.</param>
        /// <returns></returns>
        public DataSet FindOperatorbyCodeNo(string codeNo)
        {
            // The locals are created before the try, so only the query itself is wrapped. The
            // parameter collection uses the parameterless constructor here, not a size of one.
            string strSql = string.Empty;
            DataSet dsField = new DataSet();
            QueryParameterCollection sqlParameters = new QueryParameterCollection();
            try
            {
                strSql = "SELECT * FROM T_OPERATOR WHERE CODENO = :CODENO";
                sqlParameters.Add(":CODENO", codeNo);
                data.ExecuteDataset(strSql, sqlParameters, dsField);

                return dsField;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }

        }

        #region 全局医嘱执行相关

        /// <summary>
        /// 查询移动执行器
        /// </summary>
        /// <returns>移动执行器设置信息的结果集</returns>
        public DataSet FindIdiograph()
        {
            // Returns every E_PADIDIOGRAPH row with two independent left joins to T_OPERATOR. O,
            // matched by USERID, supplies USERNAME (that operator's name), OPERATORID and CODENO;
            // O1, matched by the row's own OPERATORID, supplies OPERATORNAME. Rows without a match
            // keep null in those columns, and a USERID shared by several operators repeats the row
            // once per operator.
            try
            {
                DataSet dsField = new DataSet();
                string strSql = "";
                strSql = @" SELECT E.*,O.OPERATORNAME AS USERNAME,O.OPERATORID,O.CODENO,O1.OPERATORNAME FROM E_PADIDIOGRAPH E 
 LEFT JOIN T_OPERATOR O ON E.USERID = O.USERID 
 LEFT JOIN T_OPERATOR O1 ON E.OPERATORID = O1.OPERATORID ";

                data.ExecuteDataset(strSql, dsField);
                return dsField;

            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询移动执行器
        /// </summary>
        /// <returns>移动执行器设置信息的结果集</returns>
        public DataSet FindIdiograph(string codeNo)
        {
            // Filtering on O.CODENO makes the first left join act as an inner one: rows whose
            // USERID matches no operator have a null CODENO, which never equals the bound value.
            // Only settings tied to an operator with that code come back.
            try
            {
                DataSet dsField = new DataSet();
                string strSql = "";
                strSql = @" SELECT E.*,O.OPERATORNAME AS USERNAME,O.OPERATORID,O.CODENO,O1.OPERATORNAME FROM E_PADIDIOGRAPH E 
 LEFT JOIN T_OPERATOR O ON E.USERID = O.USERID 
 LEFT JOIN T_OPERATOR O1 ON E.OPERATORID = O1.OPERATORID WHERE O.CODENO = :CODENO";

                QueryParameterCollection sqlParameters = new QueryParameterCollection();
                sqlParameters.Add(":CODENO", codeNo);
                
                data.ExecuteDataset(strSql, sqlParameters, dsField);
                return dsField;

            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }
        #endregion

        /// <summary>
        /// 检索操作员表
        /// </summary>
        /// <returns>操作员表对应的查询结果集</returns>
        public DataSet FindAllOperator()
        {
            // Has no try/catch, so errors reach the caller as whatever the data layer throws
            // rather than as a LogonException. Returns every column of every operator, unordered.
            string strSql = "select * from T_OPERATOR";
            DataSet operatordata = new DataSet();
            data.ExecuteDataset(strSql, operatordata);
            return operatordata;
        }

        /// <summary>
        /// 检索操作员表关联用户表
        /// </summary>
        /// <returns>操作员名称</returns>
        public DataSet FindAllOperatorAndUser()
        {
            try
            {
                // The inner join keeps only operators with a matching T_USERS row. USERID is read
                // from T_USERS, and by the join condition it equals the operator's own USERID.
                string strSql = "SELECT TR.OPERATORNAME AS OPERATORNAME,TR.CODENO AS CODENO,TR.OPERATORID AS OPERATORID,TU.USERID AS USERID FROM T_OPERATOR TR,T_USERS TU WHERE TR.USERID=TU.USERID";
                DataSet operatordata = new DataSet();
                data.ExecuteDataset(strSql, operatordata);
                return operatordata;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }

        }

    }
}
