/*
 * Copies the rows of the E_PATHOLOGICALFIRSTPAGE table in a caller's DataSet into the database
 * table E_P_COST, with one parameterised statement per row, through the data-access object given
 * to the constructor. A row can be written in three ways. It can be inserted outright. It can be
 * replayed as an INSERT, DELETE or UPDATE chosen by its RowState. Or it can be upserted after a
 * count query that checks whether its INHOSID and CURRENTINHOSMARK pair is already stored. That
 * key pair identifies a cost record in every WHERE clause. A write that affects zero rows raises a
 * LogonException, and the insert, update and delete methods rewrap every failure in a new
 * LogonException with the same message and the original as inner exception.
 */
using System;
using System.Data;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 病案首页费用信息基本属性数据访问类
    /// </summary>
    public class EPCostDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor and used for every statement and count query this
        /// class runs, so a DAO built with the parameterless constructor has nothing to execute
        /// against.
        /// </summary>
        private Sylatro.Data.IDataAccess data;//数据访问对象
        /// <summary>
        /// Target table for every statement; the source rows always come from the DataSet table
        /// named E_PATHOLOGICALFIRSTPAGE, so the two names differ on purpose and must not be
        /// swapped.
        /// </summary>
        private string _tableName = "E_P_COST";//表名

        public EPCostDAO()
        {
        }

        /// <summary>
        /// 数据访问对象
        /// </summary>
        public EPCostDAO(Sylatro.Data.IDataAccess data)
        {
            // The object is kept as given and shared by all calls on this instance, so any
            // connection or transaction state it holds spans them.
            this.data = data;
        }

        /// <summary>
        /// 新增病案首页费用信息数据
        /// </summary>
        /// <param name="entityData">病案首页费用信息数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Failures inside, including the zero-row checks below, are caught at the end of the
            // method and rethrown as a LogonException wrapping the first error.
            try
            {
                //初始化SQL语句参数
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                // The 29 column names and the 29 placeholders are in the same order; adding a
                // column means adding it here, in the values list and in ParamFields below.
                sqlStruct.SqlString = "INSERT INTO " + _tableName + " (INHOSID,CURRENTINHOSMARK,MONEY1,MONEY2,MONEY3,MONEY4,MONEY5,MONEY6,MONEY7,MONEY8,MONEY9,MONEY9_1,MONEY10_1,MONEY10_2,MONEY11,MONEY12,MONEY13,MONEY13_1,MONEY14,MONEY15,MONEY16,MONEY17,MONEY18,MONEY19,MONEY20,MONEY21,MONEY22,MONEY23,MONEY24)" + " "
                                       + " values( @INHOSID,@CURRENTINHOSMARK,@MONEY1,@MONEY2,@MONEY3,@MONEY4,@MONEY5,@MONEY6,@MONEY7,@MONEY8,@MONEY9,@MONEY9_1,@MONEY10_1,@MONEY10_2,@MONEY11,@MONEY12,@MONEY13,@MONEY13_1,@MONEY14,@MONEY15,@MONEY16,@MONEY17,@MONEY18,@MONEY19,@MONEY20,@MONEY21,@MONEY22,@MONEY23,@MONEY24)";

                // Each ParamField pairs a placeholder with the source-row column of the same name.
                // The one SqlStruct built here is reused unchanged for every row in the loop.
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@INHOSID", "INHOSID"),
                                                                           new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                                           new Sylatro.Data.ParamField("@MONEY1", "MONEY1"),
                                                                           new Sylatro.Data.ParamField("@MONEY2", "MONEY2"),
                                                                           new Sylatro.Data.ParamField("@MONEY3", "MONEY3"),
                                                                           new Sylatro.Data.ParamField("@MONEY4", "MONEY4"),
                                                                           new Sylatro.Data.ParamField("@MONEY5", "MONEY5"),
                                                                           new Sylatro.Data.ParamField("@MONEY6", "MONEY6"),
                                                                           new Sylatro.Data.ParamField("@MONEY7", "MONEY7"),
                                                                           new Sylatro.Data.ParamField("@MONEY8", "MONEY8"),
                                                                           new Sylatro.Data.ParamField("@MONEY9", "MONEY9"),
                                                                           new Sylatro.Data.ParamField("@MONEY9_1", "MONEY9_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_1", "MONEY10_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_2", "MONEY10_2"),
                                                                           new Sylatro.Data.ParamField("@MONEY11", "MONEY11"),
                                                                           new Sylatro.Data.ParamField("@MONEY12", "MONEY12"),
                                                                           new Sylatro.Data.ParamField("@MONEY13", "MONEY13"),
                                                                           new Sylatro.Data.ParamField("@MONEY13_1", "MONEY13_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY14", "MONEY14"),
                                                                           new Sylatro.Data.ParamField("@MONEY15", "MONEY15"),
                                                                           new Sylatro.Data.ParamField("@MONEY16", "MONEY16"),
                                                                           new Sylatro.Data.ParamField("@MONEY17", "MONEY17"),
                                                                           new Sylatro.Data.ParamField("@MONEY18", "MONEY18"),
                                                                           new Sylatro.Data.ParamField("@MONEY19", "MONEY19"),
                                                                           new Sylatro.Data.ParamField("@MONEY20", "MONEY20"),
                                                                           new Sylatro.Data.ParamField("@MONEY21", "MONEY21"),
                                                                           new Sylatro.Data.ParamField("@MONEY22", "MONEY22"),
                                                                           new Sylatro.Data.ParamField("@MONEY23", "MONEY23"),
                                                                           new Sylatro.Data.ParamField("@MONEY24", "MONEY24")};

                //保存病案首页费用信息
                foreach (DataRow dataRow in entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // Runs the INSERT once per row, so a table with N rows issues N statements; an
                    // empty table issues none and the method returns normally.
                    int res = data.ExecuteNonQuery(dataRow, sqlStruct);
                    // A zero affected-row count is treated as failure, and rows already inserted
                    // earlier in the loop are not undone by this method.
                    if (res == 0)
                    {
                        // Caught by the method's own catch block, which wraps it again, so callers
                        // see an outer LogonException whose inner exception carries this same
                        // message.
                        throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, whether from the database, a missing E_PATHOLOGICALFIRSTPAGE
                // table (indexer returns null, then Rows throws) or the zero-row check, leaves
                // this method as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新病案首页费用信息数据
        /// </summary>
        /// <param name="entityData">病案首页费用数据集</param>
        public void updateEntity(DataSet entityData)
        {
            // If the DataSet has no pending changes, GetChanges returns null and dereferencing it
            // throws; the catch below turns that into a LogonException too.
            try
            {
                //初始化SQL语句参数
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();

                //保存病案首页费用信息
                foreach (DataRow dataRow in entityData.GetChanges().Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // GetChanges works on a copy, so state changes made to rows in this loop, such
                    // as the RejectChanges call below, do not affect the caller's DataSet, and
                    // AcceptChanges is never called on it here. Rows in any state other than the
                    // three cases fall through the switch and are skipped.
                    switch (dataRow.RowState)
                    {
                        // A new row becomes an INSERT with the same column list and parameter
                        // mapping as insertEntity.
                        case DataRowState.Added:
                            // SqlString and ParamFields are both reassigned in every case, because
                            // the single SqlStruct is shared across loop iterations and still
                            // holds the previous row's statement.
                            sqlStruct.SqlString = "INSERT INTO " + _tableName + " (INHOSID,CURRENTINHOSMARK,MONEY1,MONEY2,MONEY3,MONEY4,MONEY5,MONEY6,MONEY7,MONEY8,MONEY9,MONEY9_1,MONEY10_1,MONEY10_2,MONEY11,MONEY12,MONEY13,MONEY13_1,MONEY14,MONEY15,MONEY16,MONEY17,MONEY18,MONEY19,MONEY20,MONEY21,MONEY22,MONEY23,MONEY24)" + " "
                                                   + " values( @INHOSID,@CURRENTINHOSMARK,@MONEY1,@MONEY2,@MONEY3,@MONEY4,@MONEY5,@MONEY6,@MONEY7,@MONEY8,@MONEY9,@MONEY9_1,@MONEY10_1,@MONEY10_2,@MONEY11,@MONEY12,@MONEY13,@MONEY13_1,@MONEY14,@MONEY15,@MONEY16,@MONEY17,@MONEY18,@MONEY19,@MONEY20,@MONEY21,@MONEY22,@MONEY23,@MONEY24)";

                            // Key columns come first here, matching their position in the INSERT
                            // placeholder list above.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@INHOSID", "INHOSID"),
                                                                           new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                                           new Sylatro.Data.ParamField("@MONEY1", "MONEY1"),
                                                                           new Sylatro.Data.ParamField("@MONEY2", "MONEY2"),
                                                                           new Sylatro.Data.ParamField("@MONEY3", "MONEY3"),
                                                                           new Sylatro.Data.ParamField("@MONEY4", "MONEY4"),
                                                                           new Sylatro.Data.ParamField("@MONEY5", "MONEY5"),
                                                                           new Sylatro.Data.ParamField("@MONEY6", "MONEY6"),
                                                                           new Sylatro.Data.ParamField("@MONEY7", "MONEY7"),
                                                                           new Sylatro.Data.ParamField("@MONEY8", "MONEY8"),
                                                                           new Sylatro.Data.ParamField("@MONEY9", "MONEY9"),
                                                                           new Sylatro.Data.ParamField("@MONEY9_1", "MONEY9_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_1", "MONEY10_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_2", "MONEY10_2"),
                                                                           new Sylatro.Data.ParamField("@MONEY11", "MONEY11"),
                                                                           new Sylatro.Data.ParamField("@MONEY12", "MONEY12"),
                                                                           new Sylatro.Data.ParamField("@MONEY13", "MONEY13"),
                                                                           new Sylatro.Data.ParamField("@MONEY13_1", "MONEY13_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY14", "MONEY14"),
                                                                           new Sylatro.Data.ParamField("@MONEY15", "MONEY15"),
                                                                           new Sylatro.Data.ParamField("@MONEY16", "MONEY16"),
                                                                           new Sylatro.Data.ParamField("@MONEY17", "MONEY17"),
                                                                           new Sylatro.Data.ParamField("@MONEY18", "MONEY18"),
                                                                           new Sylatro.Data.ParamField("@MONEY19", "MONEY19"),
                                                                           new Sylatro.Data.ParamField("@MONEY20", "MONEY20"),
                                                                           new Sylatro.Data.ParamField("@MONEY21", "MONEY21"),
                                                                           new Sylatro.Data.ParamField("@MONEY22", "MONEY22"),
                                                                           new Sylatro.Data.ParamField("@MONEY23", "MONEY23"),
                                                                           new Sylatro.Data.ParamField("@MONEY24", "MONEY24")};
                            // Exactly as in insertEntity, zero affected rows aborts the whole loop
                            // with rows before it already written.
                            int res1 = data.ExecuteNonQuery(dataRow, sqlStruct);
                            if (res1 == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
                            }
                            break;
                        // A deleted row is removed from E_P_COST by its key pair.
                        case DataRowState.Deleted:
                            // Only the two key columns are bound, so money values in the deleted
                            // row play no part in choosing what to remove.
                            sqlStruct.SqlString = @"DELETE " + _tableName + " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                            // The second parameter is filled from the row's CURRENTINHOSMARK column.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@INHOSID", "INHOSID"), new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                            // The values of a Deleted row cannot be read, so reading its key would
                            // throw. RejectChanges restores this copied row to Unchanged with its
                            // original values so the data layer can read INHOSID and
                            // CURRENTINHOSMARK. It must come before ExecuteNonQuery.
                            dataRow.RejectChanges();
                            // If no E_P_COST row matches the key, the count is zero and the method
                            // stops with an error rather than ignoring the missing record.
                            int res2 = data.ExecuteNonQuery(dataRow, sqlStruct);
                            if (res2 == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
                            }
                            break;
                        // A modified row overwrites all 27 money columns of the matching record.
                        case DataRowState.Modified:
                            // INHOSID and CURRENTINHOSMARK appear only in the WHERE clause, so
                            // this statement never changes a record's key; it only finds the
                            // record by it.
                            sqlStruct.SqlString = "UPDATE " + _tableName + " SET " + " MONEY1=@MONEY1,MONEY2=@MONEY2,MONEY3=@MONEY3,MONEY4=@MONEY4,MONEY5=@MONEY5,MONEY6=@MONEY6,MONEY7=@MONEY7,MONEY8=@MONEY8,MONEY9=@MONEY9,MONEY9_1=@MONEY9_1,MONEY10_1=@MONEY10_1,MONEY10_2=@MONEY10_2,MONEY11=@MONEY11,MONEY12=@MONEY12,MONEY13=@MONEY13,MONEY13_1=@MONEY13_1,MONEY14=@MONEY14,MONEY15=@MONEY15,MONEY16=@MONEY16,MONEY17=@MONEY17,MONEY18=@MONEY18,MONEY19=@MONEY19,MONEY20=@MONEY20,MONEY21=@MONEY21,MONEY22=@MONEY22,MONEY23=@MONEY23,MONEY24=@MONEY24 "
                                                 + " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                            // The parameters are listed in the order their placeholders appear in
                            // the statement: the money columns first, the two key columns last.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@MONEY1", "MONEY1"),
                                                                           new Sylatro.Data.ParamField("@MONEY2", "MONEY2"),
                                                                           new Sylatro.Data.ParamField("@MONEY3", "MONEY3"),
                                                                           new Sylatro.Data.ParamField("@MONEY4", "MONEY4"),
                                                                           new Sylatro.Data.ParamField("@MONEY5", "MONEY5"),
                                                                           new Sylatro.Data.ParamField("@MONEY6", "MONEY6"),
                                                                           new Sylatro.Data.ParamField("@MONEY7", "MONEY7"),
                                                                           new Sylatro.Data.ParamField("@MONEY8", "MONEY8"),
                                                                           new Sylatro.Data.ParamField("@MONEY9", "MONEY9"),
                                                                           new Sylatro.Data.ParamField("@MONEY9_1", "MONEY9_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_1", "MONEY10_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_2", "MONEY10_2"),
                                                                           new Sylatro.Data.ParamField("@MONEY11", "MONEY11"),
                                                                           new Sylatro.Data.ParamField("@MONEY12", "MONEY12"),
                                                                           new Sylatro.Data.ParamField("@MONEY13", "MONEY13"),
                                                                           new Sylatro.Data.ParamField("@MONEY13_1", "MONEY13_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY14", "MONEY14"),
                                                                           new Sylatro.Data.ParamField("@MONEY15", "MONEY15"),
                                                                           new Sylatro.Data.ParamField("@MONEY16", "MONEY16"),
                                                                           new Sylatro.Data.ParamField("@MONEY17", "MONEY17"),
                                                                           new Sylatro.Data.ParamField("@MONEY18", "MONEY18"),
                                                                           new Sylatro.Data.ParamField("@MONEY19", "MONEY19"),
                                                                           new Sylatro.Data.ParamField("@MONEY20", "MONEY20"),
                                                                           new Sylatro.Data.ParamField("@MONEY21", "MONEY21"),
                                                                           new Sylatro.Data.ParamField("@MONEY22", "MONEY22"),
                                                                           new Sylatro.Data.ParamField("@MONEY23", "MONEY23"),
                                                                           new Sylatro.Data.ParamField("@MONEY24", "MONEY24"),
                                                                           new Sylatro.Data.ParamField("@INHOSID", "INHOSID"),
                                                                           new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")};
                            // Zero means no record has this key, so the update is reported as
                            // failed instead of inserting a new record.
                            int res3 = data.ExecuteNonQuery(dataRow, sqlStruct);
                            if (res3 == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Same wrapping as the other write methods. A failure partway through leaves the
                // earlier rows' statements applied by this method.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Upserts each changed row while ignoring its RowState. IsHasCost runs a count query for
        /// the row's key. A count above zero leads to an UPDATE and zero leads to an INSERT, so
        /// both Added and Modified rows end in the same stored result. Each row is checked against
        /// the database at the moment it is reached, so if two changed rows share key A/1 and none
        /// is stored, the first is inserted and the second sees a count of 1 and updates it.
        /// </summary>
        public void updateEntity1(DataSet entityData)
        {
            try
            {
                //初始化SQL语句参数
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                //保存病案首页费用信息
                foreach (DataRow dataRow in entityData.GetChanges().Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // Each row takes its own branch, chosen by its own key.
                    if (IsHasCost(dataRow))
                    {
                            // Same UPDATE as the Modified case of updateEntity: the money columns
                            // are set and the key pair selects the record.
                            sqlStruct.SqlString = "UPDATE " + _tableName + " SET " + " MONEY1=@MONEY1,MONEY2=@MONEY2,MONEY3=@MONEY3,MONEY4=@MONEY4,MONEY5=@MONEY5,MONEY6=@MONEY6,MONEY7=@MONEY7,MONEY8=@MONEY8,MONEY9=@MONEY9,MONEY9_1=@MONEY9_1,MONEY10_1=@MONEY10_1,MONEY10_2=@MONEY10_2,MONEY11=@MONEY11,MONEY12=@MONEY12,MONEY13=@MONEY13,MONEY13_1=@MONEY13_1,MONEY14=@MONEY14,MONEY15=@MONEY15,MONEY16=@MONEY16,MONEY17=@MONEY17,MONEY18=@MONEY18,MONEY19=@MONEY19,MONEY20=@MONEY20,MONEY21=@MONEY21,MONEY22=@MONEY22,MONEY23=@MONEY23,MONEY24=@MONEY24 "
                                              + " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                            // Parameter order again follows placeholder order, with the key pair
                            // last to match the WHERE clause.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@MONEY1", "MONEY1"),
                                                                           new Sylatro.Data.ParamField("@MONEY2", "MONEY2"),
                                                                           new Sylatro.Data.ParamField("@MONEY3", "MONEY3"),
                                                                           new Sylatro.Data.ParamField("@MONEY4", "MONEY4"),
                                                                           new Sylatro.Data.ParamField("@MONEY5", "MONEY5"),
                                                                           new Sylatro.Data.ParamField("@MONEY6", "MONEY6"),
                                                                           new Sylatro.Data.ParamField("@MONEY7", "MONEY7"),
                                                                           new Sylatro.Data.ParamField("@MONEY8", "MONEY8"),
                                                                           new Sylatro.Data.ParamField("@MONEY9", "MONEY9"),
                                                                           new Sylatro.Data.ParamField("@MONEY9_1", "MONEY9_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_1", "MONEY10_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_2", "MONEY10_2"),
                                                                           new Sylatro.Data.ParamField("@MONEY11", "MONEY11"),
                                                                           new Sylatro.Data.ParamField("@MONEY12", "MONEY12"),
                                                                           new Sylatro.Data.ParamField("@MONEY13", "MONEY13"),
                                                                           new Sylatro.Data.ParamField("@MONEY13_1", "MONEY13_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY14", "MONEY14"),
                                                                           new Sylatro.Data.ParamField("@MONEY15", "MONEY15"),
                                                                           new Sylatro.Data.ParamField("@MONEY16", "MONEY16"),
                                                                           new Sylatro.Data.ParamField("@MONEY17", "MONEY17"),
                                                                           new Sylatro.Data.ParamField("@MONEY18", "MONEY18"),
                                                                           new Sylatro.Data.ParamField("@MONEY19", "MONEY19"),
                                                                           new Sylatro.Data.ParamField("@MONEY20", "MONEY20"),
                                                                           new Sylatro.Data.ParamField("@MONEY21", "MONEY21"),
                                                                           new Sylatro.Data.ParamField("@MONEY22", "MONEY22"),
                                                                           new Sylatro.Data.ParamField("@MONEY23", "MONEY23"),
                                                                           new Sylatro.Data.ParamField("@MONEY24", "MONEY24"),
                                                                           new Sylatro.Data.ParamField("@INHOSID", "INHOSID"),
                                                                           new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")};
                            // The count just returned at least one match, so zero here means the
                            // record vanished between the count query and this statement.
                            int res3 = data.ExecuteNonQuery(dataRow, sqlStruct);
                            if (res3 == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有更新成功！");
                            }
                        }
                        else
                        {
                            // Reached when the count is zero or empty, so the key is not yet
                            // stored and a full row is inserted.
                            sqlStruct.SqlString = "INSERT INTO " + _tableName + " (INHOSID,CURRENTINHOSMARK,MONEY1,MONEY2,MONEY3,MONEY4,MONEY5,MONEY6,MONEY7,MONEY8,MONEY9,MONEY9_1,MONEY10_1,MONEY10_2,MONEY11,MONEY12,MONEY13,MONEY13_1,MONEY14,MONEY15,MONEY16,MONEY17,MONEY18,MONEY19,MONEY20,MONEY21,MONEY22,MONEY23,MONEY24)" + " "
                                      + " values( @INHOSID,@CURRENTINHOSMARK,@MONEY1,@MONEY2,@MONEY3,@MONEY4,@MONEY5,@MONEY6,@MONEY7,@MONEY8,@MONEY9,@MONEY9_1,@MONEY10_1,@MONEY10_2,@MONEY11,@MONEY12,@MONEY13,@MONEY13_1,@MONEY14,@MONEY15,@MONEY16,@MONEY17,@MONEY18,@MONEY19,@MONEY20,@MONEY21,@MONEY22,@MONEY23,@MONEY24)";

                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] { new Sylatro.Data.ParamField("@INHOSID", "INHOSID"),
                                                                           new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                                           new Sylatro.Data.ParamField("@MONEY1", "MONEY1"),
                                                                           new Sylatro.Data.ParamField("@MONEY2", "MONEY2"),
                                                                           new Sylatro.Data.ParamField("@MONEY3", "MONEY3"),
                                                                           new Sylatro.Data.ParamField("@MONEY4", "MONEY4"),
                                                                           new Sylatro.Data.ParamField("@MONEY5", "MONEY5"),
                                                                           new Sylatro.Data.ParamField("@MONEY6", "MONEY6"),
                                                                           new Sylatro.Data.ParamField("@MONEY7", "MONEY7"),
                                                                           new Sylatro.Data.ParamField("@MONEY8", "MONEY8"),
                                                                           new Sylatro.Data.ParamField("@MONEY9", "MONEY9"),
                                                                           new Sylatro.Data.ParamField("@MONEY9_1", "MONEY9_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_1", "MONEY10_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY10_2", "MONEY10_2"),
                                                                           new Sylatro.Data.ParamField("@MONEY11", "MONEY11"),
                                                                           new Sylatro.Data.ParamField("@MONEY12", "MONEY12"),
                                                                           new Sylatro.Data.ParamField("@MONEY13", "MONEY13"),
                                                                           new Sylatro.Data.ParamField("@MONEY13_1", "MONEY13_1"),
                                                                           new Sylatro.Data.ParamField("@MONEY14", "MONEY14"),
                                                                           new Sylatro.Data.ParamField("@MONEY15", "MONEY15"),
                                                                           new Sylatro.Data.ParamField("@MONEY16", "MONEY16"),
                                                                           new Sylatro.Data.ParamField("@MONEY17", "MONEY17"),
                                                                           new Sylatro.Data.ParamField("@MONEY18", "MONEY18"),
                                                                           new Sylatro.Data.ParamField("@MONEY19", "MONEY19"),
                                                                           new Sylatro.Data.ParamField("@MONEY20", "MONEY20"),
                                                                           new Sylatro.Data.ParamField("@MONEY21", "MONEY21"),
                                                                           new Sylatro.Data.ParamField("@MONEY22", "MONEY22"),
                                                                           new Sylatro.Data.ParamField("@MONEY23", "MONEY23"),
                                                                           new Sylatro.Data.ParamField("@MONEY24", "MONEY24")};

                            // If another writer inserts the same key after the count query, this
                            // INSERT either adds a second record or fails on a database
                            // constraint; either way no retry is made here.
                            int res1 = data.ExecuteNonQuery(dataRow, sqlStruct);
                            if (res1 == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
                            }
                        }
            }
        }
        catch (Exception ex)
        {
            // A null result from GetChanges, a failure inside IsHasCost, or a zero-row write all
            // arrive here and are rethrown as a LogonException with the same message.
            throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
        }
    }
        /// <summary>
        /// Deletes by the key of the first E_PATHOLOGICALFIRSTPAGE row only; any further rows in
        /// the table are ignored. Unlike the row-based overload used elsewhere, it binds values
        /// through an explicit parameter collection.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // An empty table makes Rows[0] throw, which the catch turns into a LogonException.
                string inhosid = entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["INHOSID"].ToString();
                // The mark is converted to int before binding; a DBNull or non-numeric value
                // throws here and is rewrapped.
                int currinhosmark = Convert.ToInt32(entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["CURRENTINHOSMARK"]);
                Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
                // Removes every E_P_COST record with this key pair, so if duplicates exist they
                // all go in one statement.
                sqlStruct.SqlString = "DELETE FROM " + _tableName + " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                Sylatro.Data.QueryParameterCollection queryParam = new Sylatro.Data.QueryParameterCollection(2);
                queryParam.Add("@INHOSID", inhosid);
                queryParam.Add("@CURRENTINHOSMARK", currinhosmark);
                // Uses the overload that takes SQL text and a parameter collection instead of a
                // DataRow, since the values were read out above.
                int res = data.ExecuteNonQuery( sqlStruct.SqlString, queryParam);
                // Zero affected rows, for example when the key was never stored, is reported as a
                // failed delete.
                if (res == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("记录删除失败！");
                }
            }
            catch (Exception ex)
            {
                // Same wrapping as the other write methods, so callers handle only LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            return null;
        }
        /// <summary>
        /// Returns true when E_P_COST already holds at least one row for the INHOSID and
        /// CURRENTINHOSMARK of the given E_PATHOLOGICALFIRSTPAGE row.
        /// </summary>
        private Boolean IsHasCost(DataRow dataRow)
        {
            try
            {
                // Holds the count statement. The DataSet created on the next line is never filled
                // or read.
                string sqlText;
                DataSet ds = new DataSet();

                // A deleted row's values cannot be read, so this throws and the failure is
                // reported as a LogonException.
                string inhosid = dataRow["INHOSID"].ToString();
                int currinhosmark = Convert.ToInt32(dataRow["CURRENTINHOSMARK"]);
                // The count is taken over the target table for the row's key pair, the same pair
                // used in every WHERE clause of this class.
                sqlText = "SELECT  count(*) FROM " + _tableName + " WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
                Sylatro.Data.QueryParameterCollection queryParam = new Sylatro.Data.QueryParameterCollection(2);
                queryParam.Add("@INHOSID", inhosid);
                queryParam.Add("@CURRENTINHOSMARK", currinhosmark);
                // ExecuteScalar returns the first column of the first result row, here the count,
                // as an object.
                object res = data.ExecuteScalar(sqlText, queryParam);

                // Concatenating with an empty string turns a null result into an empty string, so
                // a missing result skips the conversion and falls through to false instead of
                // failing.
                if (!string.IsNullOrEmpty("" + res))
                {
                    // Example: a stored count of 2 converts to 2, which is above 0, so the caller
                    // updates; a count of 0 returns false and the caller inserts.
                    if (Convert.ToInt32(res) > 0)
                    {
                        return true;
                    }
                }
                // Reached both for a count of zero and for an empty or null scalar result.
                return false;
            }
            catch (Exception ex)
            {
                // Wrapping here means updateEntity1's catch wraps this a second time, so the
                // original error sits two inner exceptions deep.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
