/*
 * Writes and reads rows of the R_NERVENURSE table through an IDataAccess, working with DataSets
 * instead of entity objects. The insert and update methods build one SqlStruct whose ParamFields
 * tie each @parameter to a DataRow column. They then pass every row of the DataSet's R_NERVENURSE
 * table, one at a time, to ExecuteNonQuery(row, sql). deleteEntity instead walks the DataSet's
 * changes and acts only on rows marked Deleted. The read methods fill a new NerveNurseData with
 * matching rows under the table name R_NERVENURSE. Any failure is rethrown as a LogonException
 * that wraps the original.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using SystemFramework.NewCommon;
using EntityData.His.Doctor;
using EntityData.His.Common;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 病情护理表主表操作
    /// </summary>
    public class NerveNurseDAO : IEntityDAO
    {
        /// <summary>
        /// dataccess对象
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data unassigned; every method here works through data, so they need the
        /// constructor that takes an access object.
        /// </summary>
        public NerveNurseDAO()
        { }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="data">dataccess对象</param>
        public NerveNurseDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 自动插入病情护理
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //实例化SqlStruct对象
                SqlStruct sql = new SqlStruct();
                //Sql语句
                sql.SqlString = @"INSERT INTO R_NERVENURSE (ANIMALHEAT,BLOODPRESSURE,BREATH,CONSCIOUSNESS,DRUGNAME,ILLNESSOBEVER,INHOSID,INMEASURE,NERVEID,NURSEEFFECT,NURSENAME,OUTMEASURE,OUTNAME,PULSE,PUPILSHINELEFT,PUPILSHINERIGHT,PUPILSIZEFIGHT,PUPILSIZELEFT,RECORDDATE,SPO) values (@ANIMALHEAT,@BLOODPRESSURE,@BREATH,@CONSCIOUSNESS,@DRUGNAME,@ILLNESSOBEVER,@INHOSID,@INMEASURE,@NERVEID,@NURSEEFFECT,@NURSENAME,@OUTMEASURE,@OUTNAME,@PULSE,@PUPILSHINELEFT,@PUPILSHINERIGHT,@PUPILSIZEFIGHT,@PUPILSIZELEFT,@RECORDDATE,@SPO)";

                // Each ParamField pairs an SQL parameter with the DataRow column its value comes
                // from; all twenty columns, NERVEID included, are inserted, so each row must
                // already carry its key.
                sql.ParamFields = new ParamField[] {
				new ParamField("@ANIMALHEAT", "ANIMALHEAT"),
                new ParamField("@BLOODPRESSURE", "BLOODPRESSURE"),
				new ParamField("@BREATH", "BREATH"),
				new ParamField("@CONSCIOUSNESS", "CONSCIOUSNESS"),
				new ParamField("@DRUGNAME", "DRUGNAME"),
				new ParamField("@ILLNESSOBEVER", "ILLNESSOBEVER"),
				new ParamField("@INHOSID", "INHOSID"),
				new ParamField("@INMEASURE", "INMEASURE"),
				new ParamField("@NERVEID", "NERVEID"),
				new ParamField("@NURSEEFFECT", "NURSEEFFECT"),
				new ParamField("@NURSENAME", "NURSENAME"),
				new ParamField("@OUTMEASURE", "OUTMEASURE"),
				new ParamField("@OUTNAME", "OUTNAME"),
				new ParamField("@PULSE", "PULSE"),
				new ParamField("@PUPILSHINELEFT", "PUPILSHINELEFT"),
				new ParamField("@PUPILSHINERIGHT", "PUPILSHINERIGHT"),
				new ParamField("@PUPILSIZEFIGHT", "PUPILSIZEFIGHT"),
				new ParamField("@PUPILSIZELEFT", "PUPILSIZELEFT"),
				new ParamField("@RECORDDATE", "RECORDDATE"),
				new ParamField("@SPO", "SPO")
							  };

                // Every row in the table is inserted whatever its RowState, so the DataSet is
                // expected to hold only new rows. Rows are sent one statement at a time, and an
                // exception on one row stops the loop after earlier rows have already been
                // executed, unless a transaction held by the caller undoes them.
                foreach (DataRow dr in entityData.Tables["R_NERVENURSE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sql);
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 自动更新病情护理
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                //实例化SqlStruct对象
                SqlStruct sql = new SqlStruct();
                //Sql语句
                sql.SqlString = @"UPDATE R_NERVENURSE SET ANIMALHEAT=@ANIMALHEAT,BLOODPRESSURE=@BLOODPRESSURE,BREATH=@BREATH,CONSCIOUSNESS=@CONSCIOUSNESS,DRUGNAME=@DRUGNAME,ILLNESSOBEVER=@ILLNESSOBEVER,INHOSID=@INHOSID,INMEASURE=@INMEASURE,NURSEEFFECT=@NURSEEFFECT,NURSENAME=@NURSENAME,OUTMEASURE=@OUTMEASURE,OUTNAME=@OUTNAME,PULSE=@PULSE,PUPILSHINELEFT=@PUPILSHINELEFT,PUPILSHINERIGHT=@PUPILSHINERIGHT,PUPILSIZEFIGHT=@PUPILSIZEFIGHT,PUPILSIZELEFT=@PUPILSIZELEFT,RECORDDATE=@RECORDDATE,SPO=@SPO WHERE NERVEID=@NERVEID";

                // NERVEID appears only in the WHERE clause, so it selects the row to overwrite and
                // is never itself changed; the other nineteen columns are all rewritten.
                sql.ParamFields = new ParamField[] {
				new ParamField("@ANIMALHEAT", "ANIMALHEAT"),
                new ParamField("@BLOODPRESSURE", "BLOODPRESSURE"),
				new ParamField("@BREATH", "BREATH"),
				new ParamField("@CONSCIOUSNESS", "CONSCIOUSNESS"),
				new ParamField("@DRUGNAME", "DRUGNAME"),
				new ParamField("@ILLNESSOBEVER", "ILLNESSOBEVER"),
				new ParamField("@INHOSID", "INHOSID"),
				new ParamField("@INMEASURE", "INMEASURE"),
				new ParamField("@NURSEEFFECT", "NURSEEFFECT"),
				new ParamField("@NURSENAME", "NURSENAME"),
				new ParamField("@OUTMEASURE", "OUTMEASURE"),
				new ParamField("@OUTNAME", "OUTNAME"),
				new ParamField("@PULSE", "PULSE"),
				new ParamField("@PUPILSHINELEFT", "PUPILSHINELEFT"),
				new ParamField("@PUPILSHINERIGHT", "PUPILSHINERIGHT"),
				new ParamField("@PUPILSIZEFIGHT", "PUPILSIZEFIGHT"),
				new ParamField("@PUPILSIZELEFT", "PUPILSIZELEFT"),
				new ParamField("@RECORDDATE", "RECORDDATE"),
				new ParamField("@SPO", "SPO"),
				new ParamField("@NERVEID", "NERVEID")								
							  };

                // As with insert, every row in the table is sent regardless of RowState, so
                // unchanged rows are rewritten with the values they already hold.
                foreach (DataRow dr in entityData.Tables["R_NERVENURSE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sql);
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }


        }


        /// <summary>
        /// 删除病情护理
        /// </summary>
        /// <param name="entityData">表示内存中数据集的修改的快照</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //实例化SqlStruct对象
                SqlStruct sql;

                ParamField[] param;

                // GetChanges returns a copy that holds only the changed rows, so unchanged rows
                // never reach the loop, and the RejectChanges below alters the copy, not the
                // caller's DataSet.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_NERVENURSE"].Rows)
                {
                    // Only rows marked Deleted are acted on; added and modified rows in the change
                    // set are skipped.
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // A new SqlStruct and parameter array, each with the single NERVEID
                        // parameter, are built for each deleted row.
                        sql = new SqlStruct();
                        //Sql语句
                        sql.SqlString = @"DELETE FROM R_NERVENURSE WHERE NERVEID=@NERVEID";

                        param = new ParamField[] {
				new ParamField("@NERVEID", "NERVEID")			
							  };
                        sql.ParamFields = param;

                        // The current version of a Deleted row cannot be read. RejectChanges first
                        // restores the row in the change copy to its original values, which makes
                        // NERVEID readable for the @NERVEID parameter.
                        dr.RejectChanges();
                        data.ExecuteNonQuery(dr, sql);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过主键查询病情护理DataSet
        /// </summary>
        /// <param name="strKeyValue">病情护理主键</param>
        /// <returns>病情护理DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //实例化SqlStruct对象
                SqlStruct sql = new SqlStruct();
                //Sql语句
                string strSql = "";
                QueryParameterCollection queryParamterCollection;
                NerveNurseData result = new NerveNurseData();

                strSql = @"SELECT R_NERVENURSE.ANIMALHEAT,R_NERVENURSE.BLOODPRESSURE,R_NERVENURSE.BREATH,R_NERVENURSE.CONSCIOUSNESS,R_NERVENURSE.DRUGNAME,R_NERVENURSE.ILLNESSOBEVER,R_NERVENURSE.INHOSID,R_NERVENURSE.INMEASURE,R_NERVENURSE.NERVEID,R_NERVENURSE.NURSEEFFECT,R_NERVENURSE.NURSENAME,R_NERVENURSE.OUTMEASURE,R_NERVENURSE.OUTNAME,R_NERVENURSE.PULSE,R_NERVENURSE.PUPILSHINELEFT,R_NERVENURSE.PUPILSHINERIGHT,R_NERVENURSE.PUPILSIZEFIGHT,R_NERVENURSE.PUPILSIZELEFT,R_NERVENURSE.RECORDDATE,R_NERVENURSE.SPO from R_NERVENURSE WHERE NERVEID=@NERVEID";

                queryParamterCollection = new QueryParameterCollection(1);
                queryParamterCollection.Add("@NERVEID", strKeyValue);

                // Loads the matching rows into the new NerveNurseData under the table name
                // R_NERVENURSE; when no NERVEID matches, that table comes back with no rows.
                data.ExecuteDataset(strSql, queryParamterCollection, result, "R_NERVENURSE");
                return result;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过主键查询病情护理DataSet
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns>病情护理DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                //实例化SqlStruct对象
                SqlStruct sql = new SqlStruct();
                //Sql语句
                string strSql = "";
                QueryParameterCollection queryParamterCollection;
                NerveNurseData result = new NerveNurseData();

                strSql = @"SELECT R_NERVENURSE.ANIMALHEAT,R_NERVENURSE.BLOODPRESSURE,R_NERVENURSE.BREATH,R_NERVENURSE.CONSCIOUSNESS,R_NERVENURSE.DRUGNAME,R_NERVENURSE.ILLNESSOBEVER,R_NERVENURSE.INHOSID,R_NERVENURSE.INMEASURE,R_NERVENURSE.NERVEID,R_NERVENURSE.NURSEEFFECT,R_NERVENURSE.NURSENAME,R_NERVENURSE.OUTMEASURE,R_NERVENURSE.OUTNAME,R_NERVENURSE.PULSE,R_NERVENURSE.PUPILSHINELEFT,R_NERVENURSE.PUPILSHINERIGHT,R_NERVENURSE.PUPILSIZEFIGHT,R_NERVENURSE.PUPILSIZELEFT,R_NERVENURSE.RECORDDATE,R_NERVENURSE.SPO from R_NERVENURSE WHERE NERVEID=@NERVEID";

                queryParamterCollection = new QueryParameterCollection(1);
                // Only the first list element is used as the key and any further elements are
                // ignored; an empty list throws on this index, and that exception surfaces as a
                // LogonException.
                queryParamterCollection.Add("@NERVEID", KeyValue[0]);

                data.ExecuteDataset(strSql, queryParamterCollection, result, "R_NERVENURSE");
                return result;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过入住记录查询病情护理DataSet
        /// </summary>
        /// <param name="InhosID">入住记录</param>
        /// <returns>病情护理DataSet</returns>
        public DataSet FindSickInfo(string InhosID)
        {
            try
            {
                //实例化SqlStruct对象
                SqlStruct sql = new SqlStruct();
                //Sql语句
                string strSql = "";
                QueryParameterCollection queryParamterCollection;
                NerveNurseData result = new NerveNurseData();

                // SELECT * returns whatever columns the table has, unlike the fixed column lists
                // in the key lookups, and collects every row that shares the given INHOSID rather
                // than a single record.
                strSql = "SELECT * from R_NERVENURSE WHERE INHOSID=@INHOSID";

                queryParamterCollection = new QueryParameterCollection(1);
                queryParamterCollection.Add("@INHOSID",InhosID);

                data.ExecuteDataset(strSql, queryParamterCollection, result, "R_NERVENURSE");
                return result;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
