/*
 * Stores and looks up office-to-group pairs in H_OFFICEGROUP through the IDataAccess passed to the
 * constructor. The write methods bind @OFFICEID and @GROUPID to the columns of the same name in
 * each row of a table named H_OFFICEGROUP. updateEntity rewrites pairs by running deleteEntity and
 * then insertEntity over the same rows. The finders return either raw H_OFFICEGROUP rows or rows
 * joined to T_OFFICE for office name, type or spelling code, mostly in an OfficeGroupData under
 * the table name H_OFFICEGROUP.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    public class OfficeGroupDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Only the one-argument constructor sets this; after the parameterless constructor it
        /// stays null and every database call fails.
        /// </summary>
        IDataAccess data;
        public OfficeGroupDAO()
        {

        }
        public OfficeGroupDAO(IDataAccess data)
        {
            this.data = data;
           
        }
        #region IEntityDAO 成员

        /// <summary>
        /// 插入科室医生组合关系信息
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                //插入SQL语句定义
                SqlStruct insertSqlstruct = new SqlStruct();
                // Every row of the H_OFFICEGROUP table is inserted whatever its RowState, with
                // both placeholders bound from that row's columns.
                insertSqlstruct.SqlString = "INSERT INTO H_OFFICEGROUP (OFFICEID,GROUPID) values (@OFFICEID,@GROUPID)";  //添加新的SQL语句

                //参数对应
                insertSqlstruct.ParamFields = new ParamField[] {new ParamField("@OFFICEID", "OFFICEID"),
                                                              new ParamField("@GROUPID", "GROUPID")
                                                            };
                //批量插入
                foreach (DataRow row in entityData.Tables["H_OFFICEGROUP"].Rows)
                {
                    data.ExecuteNonQuery(row, insertSqlstruct);  //根据传入参数执行SQL语句
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新科室医生组合关系信息
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Deletes each row's exact pair and then inserts the same rows, so these pairs end up
            // written afresh and pairs not present as rows stay untouched. The two steps run one
            // after the other with no transaction in this method. There is no try block here, but
            // each called method already wraps its own errors as LogonException.
            this.deleteEntity(entityData);
            this.insertEntity(entityData);
        }

        /// <summary>
        /// 删除科室医生组合关系信息
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //删除SQL语句定义
                SqlStruct deleteSqlstruct = new SqlStruct();
                // Matching both columns removes only that exact pair; the office's other groups
                // remain.
                deleteSqlstruct.SqlString = "DELETE FROM H_OFFICEGROUP WHERE OFFICEID=@OFFICEID AND GROUPID=@GROUPID";  //添加新的SQL语句，

                //参数对应
                deleteSqlstruct.ParamFields = new ParamField[] {new ParamField("@OFFICEID", "OFFICEID"),
                                                              new ParamField("@GROUPID", "GROUPID")
                                                            };
                //批量删除
                foreach (DataRow row in entityData.Tables["H_OFFICEGROUP"].Rows)
                {
                    data.ExecuteNonQuery(row, deleteSqlstruct);  //根据传入参数执行SQL语句
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string sqlstr = "";
                QueryParameterCollection Params;
                OfficeGroupData ds = new OfficeGroupData();
                // Returns every group of the given office with that office's name and type. The
                // implicit join drops pairs whose office has no T_OFFICE row.
                sqlstr = "SELECT H_OFFICEGROUP.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,H_OFFICEGROUP.GROUPID " +
                        " from H_OFFICEGROUP,T_OFFICE " +
                        " WHERE H_OFFICEGROUP.OFFICEID=@OFFICEID" +
                        " AND H_OFFICEGROUP.OFFICEID=T_OFFICE.OFFICEID";  //添加新的SQL语句，
                Params = new QueryParameterCollection(1);//参数对应
                Params.Add("@OFFICEID", strKeyValue);
                data.ExecuteDataset(sqlstr, Params, ds, "H_OFFICEGROUP");  //根据传入参数执行SQL语句
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 根据主键组合查询
        /// </summary>
        /// <param name="KeyValue">带主键组合的数组</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string sqlstr = "";
                QueryParameterCollection Params;
                OfficeGroupData ds = new OfficeGroupData();
                sqlstr = "SELECT H_OFFICEGROUP.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,H_OFFICEGROUP.GROUPID" +
                        " FROM H_OFFICEGROUP,T_OFFICE WHERE H_OFFICEGROUP.OFFICEID=@OFFICEID AND GROUPID=@GROUPID" +
                        " AND H_OFFICEGROUP.OFFICEID=T_OFFICE.OFFICEID";  //添加新的SQL语句，
                Params = new QueryParameterCollection(2);//参数对应
                // KeyValue must hold the office id at index 0 and the group id at index 1. A
                // shorter list throws, and the error is rethrown as LogonException.
                Params.Add("@OFFICEID", KeyValue[0]);
                Params.Add("@GROUPID", KeyValue[1]);
                data.ExecuteDataset(sqlstr, Params, ds, "H_OFFICEGROUP");  //根据传入参数执行SQL语句
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据OFFICEID查找对应组合
        /// </summary>
        public DataSet FindOfficeGroup(string officeid)
        {

            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string sqlstr = "";
                QueryParameterCollection Params;
                OfficeGroupData ds = new OfficeGroupData();
                // Raw rows with no T_OFFICE join, so pairs whose office has no T_OFFICE row are
                // still returned.
                sqlstr = "SELECT * FROM H_OFFICEGROUP WHERE OFFICEID = @OFFICEID";  //添加新的SQL语句，
                Params = new QueryParameterCollection(1);//参数对应
                Params.Add("@OFFICEID", officeid);
                data.ExecuteDataset(sqlstr, Params, ds, "H_OFFICEGROUP");  //根据传入参数执行SQL语句
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询全部科室组合相关信息
        /// </summary>
        public DataSet FindOfficeGroup()
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string sqlstr = "";
                OfficeGroupData ds = new OfficeGroupData();
                sqlstr = "SELECT * FROM H_OFFICEGROUP";  //添加新的SQL语句，
                data.ExecuteDataset(sqlstr, ds, "H_OFFICEGROUP");  //根据传入参数执行SQL语句
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据OFFICEID查找单个科室相关信息
        /// </summary>
        public DataSet FindOfficeInfoByOfficeID(string strofficeid)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string sqlstr = "";
                QueryParameterCollection Params;
                OfficeGroupData ds = new OfficeGroupData();
                // Same query and result shape as FindByPrimaryKey(object), taking the office id as
                // a string.
                sqlstr = "SELECT H_OFFICEGROUP.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,H_OFFICEGROUP.GROUPID FROM H_OFFICEGROUP,T_OFFICE " +
                    " WHERE H_OFFICEGROUP.OFFICEID=@OFFICEID AND H_OFFICEGROUP.OFFICEID=T_OFFICE.OFFICEID";  //添加新的SQL语句，
                Params = new QueryParameterCollection(1);//参数对应
                Params.Add("@OFFICEID", strofficeid);
                data.ExecuteDataset(sqlstr, Params, ds, "H_OFFICEGROUP");  //根据传入参数执行SQL语句
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询科室组合相关信息
        /// </summary>
        public DataSet FindOfficeGroupInfo()
        {
            try
            {
                string sqlstr = "";
                DataSet ds=new DataSet ();
                // DISTINCT gives one row per office that has at least one group, with its spelling
                // code and name. The result is a plain DataSet rather than OfficeGroupData.
                sqlstr = "SELECT distinct H_OFFICEGROUP.OFFICEID,T_OFFICE.SPELLNO,T_OFFICE.OFFICE " +
                         "FROM H_OFFICEGROUP,T_OFFICE WHERE H_OFFICEGROUP.OFFICEID=T_OFFICE.OFFICEID";  //添加新的SQL语句，
                data.ExecuteDataset(sqlstr, ds);  //根据传入参数执行SQL语句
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
