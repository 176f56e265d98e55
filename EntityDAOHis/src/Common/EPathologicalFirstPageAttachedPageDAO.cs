/*
 * Writes the attached-page columns of a pathological first page from the DataSet table
 * "E_PATHOLOGICALFIRSTPAGE" into E_P_ATTACHEDPAGE through the IDataAccess given at construction.
 * insertEntity writes every row it finds. updateEntity picks an insert, a delete or an update for
 * each changed row by its RowState. updateEntity1 asks the private IsHasAttachedPage count query
 * first, then updates or inserts. deleteEntity removes the one stay named by the table's first
 * row. The only shared state is the data object and the fixed table name, and every write that
 * affects zero rows is turned into a thrown LogonException.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;	
using Sylatro.Framework;	
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
   /// <summary>
   /// Data-access object for table E_P_ATTACHEDPAGE, one row per stay keyed by INHOSID plus
   /// CURRENTINHOSMARK. Every method reads its input rows from the DataSet table named
   /// "E_PATHOLOGICALFIRSTPAGE", not from a table named after E_P_ATTACHEDPAGE, so callers must
   /// fill that table. Every failure reaches the caller as a LogonException.
   /// </summary>
   public class EPathologicalFirstPageAttachedPageDAO : IEntityDAO
    {
        #region 构造函数，属性
        /// <summary>
        /// Stays null when the parameterless constructor is used. Any write or lookup then fails
        /// with a NullReferenceException, which the method's catch wraps in a LogonException.
        /// </summary>
        private IDataAccess data = null;
        /// <summary>
        /// Target table for every statement in this class. The DataSet table these methods read
        /// from is always "E_PATHOLOGICALFIRSTPAGE", a different name.
        /// </summary>
        private string _tableName = "E_P_ATTACHEDPAGE";
        /// <summary>
        /// Leaves the data field null. Only the IEntityDAO shape is usable until a data access
        /// object is supplied through the other constructor.
        /// </summary>
        public EPathologicalFirstPageAttachedPageDAO()
        { }
        /// <summary>
        /// The data access object is stored as given and used for every statement. Whether those
        /// statements share a transaction depends on that object.
        /// </summary>
        public EPathologicalFirstPageAttachedPageDAO(IDataAccess data)
        {
            // The same instance serves all four write methods and the existence query. In
            // updateEntity1 the count query and the write that follows it therefore go through
            // this one object, one after the other. Nothing here checks the argument, so passing
            // null gives the same later failures as the parameterless constructor.
            this.data = data;
        }
        #endregion
        #region 事务接口
        #region 新增

         /// <summary>
         /// Inserts one E_P_ATTACHEDPAGE row for every row of the "E_PATHOLOGICALFIRSTPAGE" table,
         /// whatever the row states are. An empty table inserts nothing and does not throw. A
         /// missing table fails on the null Rows access. Rows already written stay in place when a
         /// later row fails, unless the data object wraps the calls in a transaction.
         /// </summary>
         public void insertEntity(DataSet entityData)
        {
            // The try covers the whole loop. With three rows, if the second breaks a database
            // constraint, the first insert has already run, the second raises, and the third is
            // never sent. The caller sees only the one LogonException, with no count of how many
            // rows went through before it.
            try
            {
                // Each row must carry a column named after every ParamField source below. The
                // row's INHOSID and CURRENTINHOSMARK become the key of the new attached-page row.
                foreach (DataRow dr in entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)//病理首页附页表
                {
                    // A new SqlStruct for each row, so no statement or parameter list carries over
                    // from an earlier row.
                    SqlStruct sqlstruct = new SqlStruct();
                    // Slots 9 to 24 of each repeated field group, plus four birth weights and
                    // ISPATH. That is 2 + 16×5 + 4 + 1 = 87 columns. The column list, the values
                    // list and the ParamField array must stay the same length and use the same
                    // names.
                    sqlstruct.SqlString = "INSERT INTO " + this._tableName + " (" +
                                          "INHOSID," +
                                          "CURRENTINHOSMARK," +
                                          "LEAVEHOSDIAGNOSE_9," +
                                          "LEAVEHOSDIAGNOSE_10," +
                                          "LEAVEHOSDIAGNOSE_11," +
                                          "LEAVEHOSDIAGNOSE_12," +
                                          "LEAVEHOSDIAGNOSE_13," +
                                          "LEAVEHOSDIAGNOSE_14," +
                                          "LEAVEHOSDIAGNOSE_15," +
                                          "LEAVEHOSDIAGNOSE_16," +
                                          "LEAVEHOSDIAGNOSE_17," +
                                          "LEAVEHOSDIAGNOSE_18," +
                                          "LEAVEHOSDIAGNOSE_19," +
                                          "LEAVEHOSDIAGNOSE_20," +
                                          "LEAVEHOSDIAGNOSE_21," +
                                          "LEAVEHOSDIAGNOSE_22," +
                                          "LEAVEHOSDIAGNOSE_23," +
                                          "LEAVEHOSDIAGNOSE_24," +
                                          "INHOSCIRCS_9," +
                                          "INHOSCIRCS_10," +
                                          "INHOSCIRCS_11," +
                                          "INHOSCIRCS_12," +
                                          "INHOSCIRCS_13," +
                                          "INHOSCIRCS_14," +
                                          "INHOSCIRCS_15," +
                                          "INHOSCIRCS_16," +
                                          "INHOSCIRCS_17," +
                                          "INHOSCIRCS_18," +
                                          "INHOSCIRCS_19," +
                                          "INHOSCIRCS_20," +
                                          "INHOSCIRCS_21," +
                                          "INHOSCIRCS_22," +
                                          "INHOSCIRCS_23," +
                                          "INHOSCIRCS_24," +
                                          "LEAVEHOSSCENE_9," +
                                          "LEAVEHOSSCENE_10," +
                                          "LEAVEHOSSCENE_11," +
                                          "LEAVEHOSSCENE_12," +
                                          "LEAVEHOSSCENE_13," +
                                          "LEAVEHOSSCENE_14," +
                                          "LEAVEHOSSCENE_15," +
                                          "LEAVEHOSSCENE_16," +
                                          "LEAVEHOSSCENE_17," +
                                          "LEAVEHOSSCENE_18," +
                                          "LEAVEHOSSCENE_19," +
                                          "LEAVEHOSSCENE_20," +
                                          "LEAVEHOSSCENE_21," +
                                          "LEAVEHOSSCENE_22," +
                                          "LEAVEHOSSCENE_23," +
                                          "LEAVEHOSSCENE_24," +
                                          "ICD_10CODE_9," +
                                          "ICD_10CODE_10," +
                                          "ICD_10CODE_11," +
                                          "ICD_10CODE_12," +
                                          "ICD_10CODE_13," +
                                          "ICD_10CODE_14," +
                                          "ICD_10CODE_15," +
                                          "ICD_10CODE_16," +
                                          "ICD_10CODE_17," +
                                          "ICD_10CODE_18," +
                                          "ICD_10CODE_19," +
                                          "ICD_10CODE_20," +
                                          "ICD_10CODE_21," +
                                          "ICD_10CODE_22," +
                                          "ICD_10CODE_23," +
                                          "ICD_10CODE_24," +
                                          "STARCODE_9," +
                                          "STARCODE_10," +
                                          "STARCODE_11," +
                                          "STARCODE_12," +
                                          "STARCODE_13," +
                                          "STARCODE_14," +
                                          "STARCODE_15," +
                                          "STARCODE_16," +
                                          "STARCODE_17," +
                                          "STARCODE_18," +
                                          "STARCODE_19," +
                                          "STARCODE_20," +
                                          "STARCODE_21," +
                                          "STARCODE_22," +
                                          "STARCODE_23," +
                                          "STARCODE_24," +
                                          "BIRTHWEIGHT1," +
                                          "BIRTHWEIGHT2," +
                                          "BIRTHWEIGHT3," +
                                          "BIRTHWEIGHT4," +
                                          "ISPATH" +
                                         ") values(" +
                                         "@INHOSID," +
                                         "@CURRENTINHOSMARK," +
                                         "@LEAVEHOSDIAGNOSE_9," +
                                         "@LEAVEHOSDIAGNOSE_10," +
                                         "@LEAVEHOSDIAGNOSE_11," +
                                         "@LEAVEHOSDIAGNOSE_12," +
                                         "@LEAVEHOSDIAGNOSE_13," +
                                         "@LEAVEHOSDIAGNOSE_14," +
                                         "@LEAVEHOSDIAGNOSE_15," +
                                         "@LEAVEHOSDIAGNOSE_16," +
                                         "@LEAVEHOSDIAGNOSE_17," +
                                         "@LEAVEHOSDIAGNOSE_18," +
                                         "@LEAVEHOSDIAGNOSE_19," +
                                         "@LEAVEHOSDIAGNOSE_20," +
                                         "@LEAVEHOSDIAGNOSE_21," +
                                         "@LEAVEHOSDIAGNOSE_22," +
                                         "@LEAVEHOSDIAGNOSE_23," +
                                         "@LEAVEHOSDIAGNOSE_24," +
                                         "@INHOSCIRCS_9," +
                                         "@INHOSCIRCS_10," +
                                         "@INHOSCIRCS_11," +
                                         "@INHOSCIRCS_12," +
                                         "@INHOSCIRCS_13," +
                                         "@INHOSCIRCS_14," +
                                         "@INHOSCIRCS_15," +
                                         "@INHOSCIRCS_16," +
                                         "@INHOSCIRCS_17," +
                                         "@INHOSCIRCS_18," +
                                         "@INHOSCIRCS_19," +
                                         "@INHOSCIRCS_20," +
                                         "@INHOSCIRCS_21," +
                                         "@INHOSCIRCS_22," +
                                         "@INHOSCIRCS_23," +
                                         "@INHOSCIRCS_24," +
                                         "@LEAVEHOSSCENE_9," +
                                         "@LEAVEHOSSCENE_10," +
                                         "@LEAVEHOSSCENE_11," +
                                         "@LEAVEHOSSCENE_12," +
                                         "@LEAVEHOSSCENE_13," +
                                         "@LEAVEHOSSCENE_14," +
                                         "@LEAVEHOSSCENE_15," +
                                         "@LEAVEHOSSCENE_16," +
                                         "@LEAVEHOSSCENE_17," +
                                         "@LEAVEHOSSCENE_18," +
                                         "@LEAVEHOSSCENE_19," +
                                         "@LEAVEHOSSCENE_20," +
                                         "@LEAVEHOSSCENE_21," +
                                         "@LEAVEHOSSCENE_22," +
                                         "@LEAVEHOSSCENE_23," +
                                         "@LEAVEHOSSCENE_24," +
                                         "@ICD_10CODE_9," +
                                         "@ICD_10CODE_10," +
                                         "@ICD_10CODE_11," +
                                         "@ICD_10CODE_12," +
                                         "@ICD_10CODE_13," +
                                         "@ICD_10CODE_14," +
                                         "@ICD_10CODE_15," +
                                         "@ICD_10CODE_16," +
                                         "@ICD_10CODE_17," +
                                         "@ICD_10CODE_18," +
                                         "@ICD_10CODE_19," +
                                         "@ICD_10CODE_20," +
                                         "@ICD_10CODE_21," +
                                         "@ICD_10CODE_22," +
                                         "@ICD_10CODE_23," +
                                         "@ICD_10CODE_24," +
                                         "@STARCODE_9," +
                                         "@STARCODE_10," +
                                         "@STARCODE_11," +
                                         "@STARCODE_12," +
                                         "@STARCODE_13," +
                                         "@STARCODE_14," +
                                         "@STARCODE_15," +
                                         "@STARCODE_16," +
                                         "@STARCODE_17," +
                                         "@STARCODE_18," +
                                         "@STARCODE_19," +
                                         "@STARCODE_20," +
                                         "@STARCODE_21," +
                                         "@STARCODE_22," +
                                         "@STARCODE_23," +
                                         "@STARCODE_24," +
                                         "@BIRTHWEIGHT1," +
                                         "@BIRTHWEIGHT2," +
                                         "@BIRTHWEIGHT3," +
                                         "@BIRTHWEIGHT4," +
                                         "@ISPATH" +
                                         ")";

                    // Each pair binds a SQL placeholder to the DataRow column of the same name. A
                    // column renamed in the DataSet but not here makes the parameter lookup fail
                    // for that row.
                    sqlstruct.ParamFields = new ParamField[] {
                                                            new ParamField("@INHOSID","INHOSID"),
                                                            new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_9","LEAVEHOSDIAGNOSE_9"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_10","LEAVEHOSDIAGNOSE_10"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_11","LEAVEHOSDIAGNOSE_11"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_12","LEAVEHOSDIAGNOSE_12"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_13","LEAVEHOSDIAGNOSE_13"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_14","LEAVEHOSDIAGNOSE_14"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_15","LEAVEHOSDIAGNOSE_15"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_16","LEAVEHOSDIAGNOSE_16"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_17","LEAVEHOSDIAGNOSE_17"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_18","LEAVEHOSDIAGNOSE_18"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_19","LEAVEHOSDIAGNOSE_19"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_20","LEAVEHOSDIAGNOSE_20"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_21","LEAVEHOSDIAGNOSE_21"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_22","LEAVEHOSDIAGNOSE_22"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_23","LEAVEHOSDIAGNOSE_23"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_24","LEAVEHOSDIAGNOSE_24"),
                                                            new ParamField("@INHOSCIRCS_9","INHOSCIRCS_9"),
                                                            new ParamField("@INHOSCIRCS_10","INHOSCIRCS_10"),
                                                            new ParamField("@INHOSCIRCS_11","INHOSCIRCS_11"),
                                                            new ParamField("@INHOSCIRCS_12","INHOSCIRCS_12"),
                                                            new ParamField("@INHOSCIRCS_13","INHOSCIRCS_13"),
                                                            new ParamField("@INHOSCIRCS_14","INHOSCIRCS_14"),
                                                            new ParamField("@INHOSCIRCS_15","INHOSCIRCS_15"),
                                                            new ParamField("@INHOSCIRCS_16","INHOSCIRCS_16"),
                                                            new ParamField("@INHOSCIRCS_17","INHOSCIRCS_17"),
                                                            new ParamField("@INHOSCIRCS_18","INHOSCIRCS_18"),
                                                            new ParamField("@INHOSCIRCS_19","INHOSCIRCS_19"),
                                                            new ParamField("@INHOSCIRCS_20","INHOSCIRCS_20"),
                                                            new ParamField("@INHOSCIRCS_21","INHOSCIRCS_21"),
                                                            new ParamField("@INHOSCIRCS_22","INHOSCIRCS_22"),
                                                            new ParamField("@INHOSCIRCS_23","INHOSCIRCS_23"),
                                                            new ParamField("@INHOSCIRCS_24","INHOSCIRCS_24"),
                                                            new ParamField("@LEAVEHOSSCENE_9","LEAVEHOSSCENE_9"),
                                                            new ParamField("@LEAVEHOSSCENE_10","LEAVEHOSSCENE_10"),
                                                            new ParamField("@LEAVEHOSSCENE_11","LEAVEHOSSCENE_11"),
                                                            new ParamField("@LEAVEHOSSCENE_12","LEAVEHOSSCENE_12"),
                                                            new ParamField("@LEAVEHOSSCENE_13","LEAVEHOSSCENE_13"),
                                                            new ParamField("@LEAVEHOSSCENE_14","LEAVEHOSSCENE_14"),
                                                            new ParamField("@LEAVEHOSSCENE_15","LEAVEHOSSCENE_15"),
                                                            new ParamField("@LEAVEHOSSCENE_16","LEAVEHOSSCENE_16"),
                                                            new ParamField("@LEAVEHOSSCENE_17","LEAVEHOSSCENE_17"),
                                                            new ParamField("@LEAVEHOSSCENE_18","LEAVEHOSSCENE_18"),
                                                            new ParamField("@LEAVEHOSSCENE_19","LEAVEHOSSCENE_19"),
                                                            new ParamField("@LEAVEHOSSCENE_20","LEAVEHOSSCENE_20"),
                                                            new ParamField("@LEAVEHOSSCENE_21","LEAVEHOSSCENE_21"),
                                                            new ParamField("@LEAVEHOSSCENE_22","LEAVEHOSSCENE_22"),
                                                            new ParamField("@LEAVEHOSSCENE_23","LEAVEHOSSCENE_23"),
                                                            new ParamField("@LEAVEHOSSCENE_24","LEAVEHOSSCENE_24"),
                                                            new ParamField("@ICD_10CODE_9","ICD_10CODE_9"),
                                                            new ParamField("@ICD_10CODE_10","ICD_10CODE_10"),
                                                            new ParamField("@ICD_10CODE_11","ICD_10CODE_11"),
                                                            new ParamField("@ICD_10CODE_12","ICD_10CODE_12"),
                                                            new ParamField("@ICD_10CODE_13","ICD_10CODE_13"),
                                                            new ParamField("@ICD_10CODE_14","ICD_10CODE_14"),
                                                            new ParamField("@ICD_10CODE_15","ICD_10CODE_15"),
                                                            new ParamField("@ICD_10CODE_16","ICD_10CODE_16"),
                                                            new ParamField("@ICD_10CODE_17","ICD_10CODE_17"),
                                                            new ParamField("@ICD_10CODE_18","ICD_10CODE_18"),
                                                            new ParamField("@ICD_10CODE_19","ICD_10CODE_19"),
                                                            new ParamField("@ICD_10CODE_20","ICD_10CODE_20"),
                                                            new ParamField("@ICD_10CODE_21","ICD_10CODE_21"),
                                                            new ParamField("@ICD_10CODE_22","ICD_10CODE_22"),
                                                            new ParamField("@ICD_10CODE_23","ICD_10CODE_23"),
                                                            new ParamField("@ICD_10CODE_24","ICD_10CODE_24"),
                                                            new ParamField("@STARCODE_9","STARCODE_9"),
                                                            new ParamField("@STARCODE_10","STARCODE_10"),
                                                            new ParamField("@STARCODE_11","STARCODE_11"),
                                                            new ParamField("@STARCODE_12","STARCODE_12"),
                                                            new ParamField("@STARCODE_13","STARCODE_13"),
                                                            new ParamField("@STARCODE_14","STARCODE_14"),
                                                            new ParamField("@STARCODE_15","STARCODE_15"),
                                                            new ParamField("@STARCODE_16","STARCODE_16"),
                                                            new ParamField("@STARCODE_17","STARCODE_17"),
                                                            new ParamField("@STARCODE_18","STARCODE_18"),
                                                            new ParamField("@STARCODE_19","STARCODE_19"),
                                                            new ParamField("@STARCODE_20","STARCODE_20"),
                                                            new ParamField("@STARCODE_21","STARCODE_21"),
                                                            new ParamField("@STARCODE_22","STARCODE_22"),
                                                            new ParamField("@STARCODE_23","STARCODE_23"),
                                                            new ParamField("@STARCODE_24","STARCODE_24"),
                                                            new ParamField("@BIRTHWEIGHT1","BIRTHWEIGHT1"),
                                                            new ParamField("@BIRTHWEIGHT2","BIRTHWEIGHT2"),
                                                            new ParamField("@BIRTHWEIGHT3","BIRTHWEIGHT3"),
                                                            new ParamField("@BIRTHWEIGHT4","BIRTHWEIGHT4"),
                                                            new ParamField("@ISPATH","ISPATH")
                                                        };
                    // Zero affected rows counts as failure even without a database error. This
                    // keeps a silent no-op from looking like a successful save.
                    int iRows = this.data.ExecuteNonQuery(dr, sqlstruct);
                    // Only exactly zero is rejected. Any positive count goes on to the next row,
                    // and so would a negative value, if the data object ever returned one, because
                    // the test is an equality with zero and not "less than one".
                    if (iRows == 0)
                    {
                        // This throw is inside the try, so the catch below wraps it again. The
                        // caller gets a LogonException whose inner exception is this one, and both
                        // carry the same message.
                        throw new LogonException("记录没有新增成功！");
                    }
   
                }

                
            }
            catch (Exception err)
            {
                // Every exception is rewrapped as a LogonException that keeps the original
                // message, with the original exception set as its inner exception.
                throw new LogonException(err.Message, err);
            }
        }

        #endregion
       

        #region 修改
        /// <summary>
        /// Applies only the pending changes of "E_PATHOLOGICALFIRSTPAGE": added rows are inserted,
        /// deleted rows are deleted by key, and modified rows are updated by key. Unchanged rows
        /// are skipped. The cases update nothing in the caller's DataSet itself, because GetChanges
        /// works on a copy, so the caller decides when to call AcceptChanges.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // The rows are walked in the order the GetChanges copy holds them, not grouped by
            // state. With an Added, a Deleted and a Modified row, three different statements run
            // in table order. A delete and an insert for the same key can each succeed or fail
            // depending on which of the two rows comes first.
            try
            {
            	                 
                // One SqlStruct is reused across all rows. Every case sets both SqlString and
                // ParamFields before it executes, so nothing from the previous row's case leaks
                // in. A new case must also set both fields.
                SqlStruct sqlstruct = new SqlStruct();


                // GetChanges returns null when the DataSet has no pending changes. The Tables
                // access then throws, and the caller sees that as a LogonException rather than a
                // silent no-op. Changed rows of other tables in the copy are not touched.
                foreach (DataRow dr in entityData.GetChanges().Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // Detached and Unchanged rows match no case and are skipped.
                    switch (dr.RowState)
                    {
                        // Same 87-column insert as insertEntity, for rows added since the last
                        // AcceptChanges.
                        case DataRowState.Added:
                            // The statement text is built again for every Added row even though it
                            // never changes. The shared sqlstruct may still hold the delete or
                            // update text from the row handled just before this one, so skipping
                            // this assignment would run the wrong statement.
                            sqlstruct.SqlString = "INSERT INTO " + this._tableName + " (" +
                                                      "INHOSID," +
                                                      "CURRENTINHOSMARK," +
                                                      "LEAVEHOSDIAGNOSE_9," +
                                                      "LEAVEHOSDIAGNOSE_10," +
                                                      "LEAVEHOSDIAGNOSE_11," +
                                                      "LEAVEHOSDIAGNOSE_12," +
                                                      "LEAVEHOSDIAGNOSE_13," +
                                                      "LEAVEHOSDIAGNOSE_14," +
                                                      "LEAVEHOSDIAGNOSE_15," +
                                                      "LEAVEHOSDIAGNOSE_16," +
                                                      "LEAVEHOSDIAGNOSE_17," +
                                                      "LEAVEHOSDIAGNOSE_18," +
                                                      "LEAVEHOSDIAGNOSE_19," +
                                                      "LEAVEHOSDIAGNOSE_20," +
                                                      "LEAVEHOSDIAGNOSE_21," +
                                                      "LEAVEHOSDIAGNOSE_22," +
                                                      "LEAVEHOSDIAGNOSE_23," +
                                                      "LEAVEHOSDIAGNOSE_24," +
                                                      "INHOSCIRCS_9," +
                                                      "INHOSCIRCS_10," +
                                                      "INHOSCIRCS_11," +
                                                      "INHOSCIRCS_12," +
                                                      "INHOSCIRCS_13," +
                                                      "INHOSCIRCS_14," +
                                                      "INHOSCIRCS_15," +
                                                      "INHOSCIRCS_16," +
                                                      "INHOSCIRCS_17," +
                                                      "INHOSCIRCS_18," +
                                                      "INHOSCIRCS_19," +
                                                      "INHOSCIRCS_20," +
                                                      "INHOSCIRCS_21," +
                                                      "INHOSCIRCS_22," +
                                                      "INHOSCIRCS_23," +
                                                      "INHOSCIRCS_24," +
                                                      "LEAVEHOSSCENE_9," +
                                                      "LEAVEHOSSCENE_10," +
                                                      "LEAVEHOSSCENE_11," +
                                                      "LEAVEHOSSCENE_12," +
                                                      "LEAVEHOSSCENE_13," +
                                                      "LEAVEHOSSCENE_14," +
                                                      "LEAVEHOSSCENE_15," +
                                                      "LEAVEHOSSCENE_16," +
                                                      "LEAVEHOSSCENE_17," +
                                                      "LEAVEHOSSCENE_18," +
                                                      "LEAVEHOSSCENE_19," +
                                                      "LEAVEHOSSCENE_20," +
                                                      "LEAVEHOSSCENE_21," +
                                                      "LEAVEHOSSCENE_22," +
                                                      "LEAVEHOSSCENE_23," +
                                                      "LEAVEHOSSCENE_24," +
                                                      "ICD_10CODE_9," +
                                                      "ICD_10CODE_10," +
                                                      "ICD_10CODE_11," +
                                                      "ICD_10CODE_12," +
                                                      "ICD_10CODE_13," +
                                                      "ICD_10CODE_14," +
                                                      "ICD_10CODE_15," +
                                                      "ICD_10CODE_16," +
                                                      "ICD_10CODE_17," +
                                                      "ICD_10CODE_18," +
                                                      "ICD_10CODE_19," +
                                                      "ICD_10CODE_20," +
                                                      "ICD_10CODE_21," +
                                                      "ICD_10CODE_22," +
                                                      "ICD_10CODE_23," +
                                                      "ICD_10CODE_24," +
                                                      "STARCODE_9," +
                                                      "STARCODE_10," +
                                                      "STARCODE_11," +
                                                      "STARCODE_12," +
                                                      "STARCODE_13," +
                                                      "STARCODE_14," +
                                                      "STARCODE_15," +
                                                      "STARCODE_16," +
                                                      "STARCODE_17," +
                                                      "STARCODE_18," +
                                                      "STARCODE_19," +
                                                      "STARCODE_20," +
                                                      "STARCODE_21," +
                                                      "STARCODE_22," +
                                                      "STARCODE_23," +
                                                      "STARCODE_24," +
                                                      "BIRTHWEIGHT1," +
                                                      "BIRTHWEIGHT2," +
                                                      "BIRTHWEIGHT3," +
                                                      "BIRTHWEIGHT4," +
                                                      "ISPATH" +
                                                     ") values(" +
                                                     "@INHOSID," +
                                                     "@CURRENTINHOSMARK," +
                                                     "@LEAVEHOSDIAGNOSE_9," +
                                                     "@LEAVEHOSDIAGNOSE_10," +
                                                     "@LEAVEHOSDIAGNOSE_11," +
                                                     "@LEAVEHOSDIAGNOSE_12," +
                                                     "@LEAVEHOSDIAGNOSE_13," +
                                                     "@LEAVEHOSDIAGNOSE_14," +
                                                     "@LEAVEHOSDIAGNOSE_15," +
                                                     "@LEAVEHOSDIAGNOSE_16," +
                                                     "@LEAVEHOSDIAGNOSE_17," +
                                                     "@LEAVEHOSDIAGNOSE_18," +
                                                     "@LEAVEHOSDIAGNOSE_19," +
                                                     "@LEAVEHOSDIAGNOSE_20," +
                                                     "@LEAVEHOSDIAGNOSE_21," +
                                                     "@LEAVEHOSDIAGNOSE_22," +
                                                     "@LEAVEHOSDIAGNOSE_23," +
                                                     "@LEAVEHOSDIAGNOSE_24," +
                                                     "@INHOSCIRCS_9," +
                                                     "@INHOSCIRCS_10," +
                                                     "@INHOSCIRCS_11," +
                                                     "@INHOSCIRCS_12," +
                                                     "@INHOSCIRCS_13," +
                                                     "@INHOSCIRCS_14," +
                                                     "@INHOSCIRCS_15," +
                                                     "@INHOSCIRCS_16," +
                                                     "@INHOSCIRCS_17," +
                                                     "@INHOSCIRCS_18," +
                                                     "@INHOSCIRCS_19," +
                                                     "@INHOSCIRCS_20," +
                                                     "@INHOSCIRCS_21," +
                                                     "@INHOSCIRCS_22," +
                                                     "@INHOSCIRCS_23," +
                                                     "@INHOSCIRCS_24," +
                                                     "@LEAVEHOSSCENE_9," +
                                                     "@LEAVEHOSSCENE_10," +
                                                     "@LEAVEHOSSCENE_11," +
                                                     "@LEAVEHOSSCENE_12," +
                                                     "@LEAVEHOSSCENE_13," +
                                                     "@LEAVEHOSSCENE_14," +
                                                     "@LEAVEHOSSCENE_15," +
                                                     "@LEAVEHOSSCENE_16," +
                                                     "@LEAVEHOSSCENE_17," +
                                                     "@LEAVEHOSSCENE_18," +
                                                     "@LEAVEHOSSCENE_19," +
                                                     "@LEAVEHOSSCENE_20," +
                                                     "@LEAVEHOSSCENE_21," +
                                                     "@LEAVEHOSSCENE_22," +
                                                     "@LEAVEHOSSCENE_23," +
                                                     "@LEAVEHOSSCENE_24," +
                                                     "@ICD_10CODE_9," +
                                                     "@ICD_10CODE_10," +
                                                     "@ICD_10CODE_11," +
                                                     "@ICD_10CODE_12," +
                                                     "@ICD_10CODE_13," +
                                                     "@ICD_10CODE_14," +
                                                     "@ICD_10CODE_15," +
                                                     "@ICD_10CODE_16," +
                                                     "@ICD_10CODE_17," +
                                                     "@ICD_10CODE_18," +
                                                     "@ICD_10CODE_19," +
                                                     "@ICD_10CODE_20," +
                                                     "@ICD_10CODE_21," +
                                                     "@ICD_10CODE_22," +
                                                     "@ICD_10CODE_23," +
                                                     "@ICD_10CODE_24," +
                                                     "@STARCODE_9," +
                                                     "@STARCODE_10," +
                                                     "@STARCODE_11," +
                                                     "@STARCODE_12," +
                                                     "@STARCODE_13," +
                                                     "@STARCODE_14," +
                                                     "@STARCODE_15," +
                                                     "@STARCODE_16," +
                                                     "@STARCODE_17," +
                                                     "@STARCODE_18," +
                                                     "@STARCODE_19," +
                                                     "@STARCODE_20," +
                                                     "@STARCODE_21," +
                                                     "@STARCODE_22," +
                                                     "@STARCODE_23," +
                                                     "@STARCODE_24," +
                                                     "@BIRTHWEIGHT1," +
                                                     "@BIRTHWEIGHT2," +
                                                     "@BIRTHWEIGHT3," +
                                                     "@BIRTHWEIGHT4," +
                                                     "@ISPATH" +
                                                     ")";
                            // The placeholder names must match the column list above one for one.
                            // Values come from the row's current version.
                            sqlstruct.ParamFields = new ParamField[] {
                                                                        new ParamField("@INHOSID","INHOSID"),
                                                                        new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_9","LEAVEHOSDIAGNOSE_9"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_10","LEAVEHOSDIAGNOSE_10"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_11","LEAVEHOSDIAGNOSE_11"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_12","LEAVEHOSDIAGNOSE_12"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_13","LEAVEHOSDIAGNOSE_13"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_14","LEAVEHOSDIAGNOSE_14"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_15","LEAVEHOSDIAGNOSE_15"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_16","LEAVEHOSDIAGNOSE_16"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_17","LEAVEHOSDIAGNOSE_17"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_18","LEAVEHOSDIAGNOSE_18"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_19","LEAVEHOSDIAGNOSE_19"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_20","LEAVEHOSDIAGNOSE_20"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_21","LEAVEHOSDIAGNOSE_21"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_22","LEAVEHOSDIAGNOSE_22"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_23","LEAVEHOSDIAGNOSE_23"),
                                                                        new ParamField("@LEAVEHOSDIAGNOSE_24","LEAVEHOSDIAGNOSE_24"),
                                                                        new ParamField("@INHOSCIRCS_9","INHOSCIRCS_9"),
                                                                        new ParamField("@INHOSCIRCS_10","INHOSCIRCS_10"),
                                                                        new ParamField("@INHOSCIRCS_11","INHOSCIRCS_11"),
                                                                        new ParamField("@INHOSCIRCS_12","INHOSCIRCS_12"),
                                                                        new ParamField("@INHOSCIRCS_13","INHOSCIRCS_13"),
                                                                        new ParamField("@INHOSCIRCS_14","INHOSCIRCS_14"),
                                                                        new ParamField("@INHOSCIRCS_15","INHOSCIRCS_15"),
                                                                        new ParamField("@INHOSCIRCS_16","INHOSCIRCS_16"),
                                                                        new ParamField("@INHOSCIRCS_17","INHOSCIRCS_17"),
                                                                        new ParamField("@INHOSCIRCS_18","INHOSCIRCS_18"),
                                                                        new ParamField("@INHOSCIRCS_19","INHOSCIRCS_19"),
                                                                        new ParamField("@INHOSCIRCS_20","INHOSCIRCS_20"),
                                                                        new ParamField("@INHOSCIRCS_21","INHOSCIRCS_21"),
                                                                        new ParamField("@INHOSCIRCS_22","INHOSCIRCS_22"),
                                                                        new ParamField("@INHOSCIRCS_23","INHOSCIRCS_23"),
                                                                        new ParamField("@INHOSCIRCS_24","INHOSCIRCS_24"),
                                                                        new ParamField("@LEAVEHOSSCENE_9","LEAVEHOSSCENE_9"),
                                                                        new ParamField("@LEAVEHOSSCENE_10","LEAVEHOSSCENE_10"),
                                                                        new ParamField("@LEAVEHOSSCENE_11","LEAVEHOSSCENE_11"),
                                                                        new ParamField("@LEAVEHOSSCENE_12","LEAVEHOSSCENE_12"),
                                                                        new ParamField("@LEAVEHOSSCENE_13","LEAVEHOSSCENE_13"),
                                                                        new ParamField("@LEAVEHOSSCENE_14","LEAVEHOSSCENE_14"),
                                                                        new ParamField("@LEAVEHOSSCENE_15","LEAVEHOSSCENE_15"),
                                                                        new ParamField("@LEAVEHOSSCENE_16","LEAVEHOSSCENE_16"),
                                                                        new ParamField("@LEAVEHOSSCENE_17","LEAVEHOSSCENE_17"),
                                                                        new ParamField("@LEAVEHOSSCENE_18","LEAVEHOSSCENE_18"),
                                                                        new ParamField("@LEAVEHOSSCENE_19","LEAVEHOSSCENE_19"),
                                                                        new ParamField("@LEAVEHOSSCENE_20","LEAVEHOSSCENE_20"),
                                                                        new ParamField("@LEAVEHOSSCENE_21","LEAVEHOSSCENE_21"),
                                                                        new ParamField("@LEAVEHOSSCENE_22","LEAVEHOSSCENE_22"),
                                                                        new ParamField("@LEAVEHOSSCENE_23","LEAVEHOSSCENE_23"),
                                                                        new ParamField("@LEAVEHOSSCENE_24","LEAVEHOSSCENE_24"),
                                                                        new ParamField("@ICD_10CODE_9","ICD_10CODE_9"),
                                                                        new ParamField("@ICD_10CODE_10","ICD_10CODE_10"),
                                                                        new ParamField("@ICD_10CODE_11","ICD_10CODE_11"),
                                                                        new ParamField("@ICD_10CODE_12","ICD_10CODE_12"),
                                                                        new ParamField("@ICD_10CODE_13","ICD_10CODE_13"),
                                                                        new ParamField("@ICD_10CODE_14","ICD_10CODE_14"),
                                                                        new ParamField("@ICD_10CODE_15","ICD_10CODE_15"),
                                                                        new ParamField("@ICD_10CODE_16","ICD_10CODE_16"),
                                                                        new ParamField("@ICD_10CODE_17","ICD_10CODE_17"),
                                                                        new ParamField("@ICD_10CODE_18","ICD_10CODE_18"),
                                                                        new ParamField("@ICD_10CODE_19","ICD_10CODE_19"),
                                                                        new ParamField("@ICD_10CODE_20","ICD_10CODE_20"),
                                                                        new ParamField("@ICD_10CODE_21","ICD_10CODE_21"),
                                                                        new ParamField("@ICD_10CODE_22","ICD_10CODE_22"),
                                                                        new ParamField("@ICD_10CODE_23","ICD_10CODE_23"),
                                                                        new ParamField("@ICD_10CODE_24","ICD_10CODE_24"),
                                                                        new ParamField("@STARCODE_9","STARCODE_9"),
                                                                        new ParamField("@STARCODE_10","STARCODE_10"),
                                                                        new ParamField("@STARCODE_11","STARCODE_11"),
                                                                        new ParamField("@STARCODE_12","STARCODE_12"),
                                                                        new ParamField("@STARCODE_13","STARCODE_13"),
                                                                        new ParamField("@STARCODE_14","STARCODE_14"),
                                                                        new ParamField("@STARCODE_15","STARCODE_15"),
                                                                        new ParamField("@STARCODE_16","STARCODE_16"),
                                                                        new ParamField("@STARCODE_17","STARCODE_17"),
                                                                        new ParamField("@STARCODE_18","STARCODE_18"),
                                                                        new ParamField("@STARCODE_19","STARCODE_19"),
                                                                        new ParamField("@STARCODE_20","STARCODE_20"),
                                                                        new ParamField("@STARCODE_21","STARCODE_21"),
                                                                        new ParamField("@STARCODE_22","STARCODE_22"),
                                                                        new ParamField("@STARCODE_23","STARCODE_23"),
                                                                        new ParamField("@STARCODE_24","STARCODE_24"),
                                                                        new ParamField("@BIRTHWEIGHT1","BIRTHWEIGHT1"),
                                                                        new ParamField("@BIRTHWEIGHT2","BIRTHWEIGHT2"),
                                                                        new ParamField("@BIRTHWEIGHT3","BIRTHWEIGHT3"),
                                                                        new ParamField("@BIRTHWEIGHT4","BIRTHWEIGHT4"),
                                                                        new ParamField("@ISPATH","ISPATH")
                                                        };
                            // Zero affected rows throws here, and the catch wraps it again, so an
                            // insert that writes nothing aborts the remaining rows.
                            int intAddRows = this.data.ExecuteNonQuery(dr, sqlstruct);
                            // A positive count goes on to the break. The caller's own DataSet is
                            // not touched either way, so after a successful save the caller still
                            // sees this row as Added until it calls AcceptChanges itself.
                            if (intAddRows == 0)
                            {
                                // The text of this message differs from the delete and update
                                // messages below. The caller can tell from the exception text
                                // which of the three statement kinds wrote nothing, even though
                                // all three throw the same exception type.
                                throw new LogonException("记录没有新增成功！");
                            }
                            // Ends the Added section. C# does not let a non-empty switch section
                            // fall into the next one, so each section here ends in a break, and
                            // each may also leave early through a throw.
                            break;
                        // The delete is keyed on INHOSID and CURRENTINHOSMARK only. It removes
                        // every attached-page row for that stay.
                        case DataRowState.Deleted:
                            // This uses the "DELETE table" form, without FROM. deleteEntity below
                            // writes "DELETE FROM".
                            sqlstruct.SqlString = "DELETE " + this._tableName +
                                     " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                            // The @CURRENTINHOSMARK value is taken from the row column
                            // "CURRENTINHOSMARK", as in every other statement of this class.
                            sqlstruct.ParamFields = new ParamField[] {
												new ParamField("@INHOSID","INHOSID"),
												new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")
                                                };
                            // A row in Deleted state cannot be read through its current version.
                            // Rejecting the change turns it back into a readable row, so the
                            // parameter lookup can get the key values. This only affects the
                            // GetChanges copy, not the caller's DataSet.
                            dr.RejectChanges();
                            // This must run after RejectChanges. If it ran before, reading the
                            // row's values would throw DeletedRowInaccessibleException.
                            int intDelRows = this.data.ExecuteNonQuery(dr, sqlstruct);
                            // Zero rows means no attached page existed for that key. That is
                            // treated as an error, not as "already deleted".
                            if (intDelRows == 0)
                            {
                                // RejectChanges has already run on the copy, but that copy is
                                // thrown away. The caller's row stays marked Deleted, so calling
                                // updateEntity again sends the same delete. That delete finds
                                // nothing the second time and throws again.
                                throw new LogonException("记录没有删除成功！");
                            }
                            // After a successful delete the loop goes on to the next changed row.
                            // The restored copy row is not read again, and the caller's row keeps
                            // its Deleted state until the caller accepts the changes.
                            break;
                        // Overwrites all 85 data columns from the row's current values, including
                        // ones that did not change. The key columns themselves are never updated.
                        case DataRowState.Modified:
                            // INHOSID and CURRENTINHOSMARK appear only in the WHERE clause. To
                            // change a stay's key, delete the row and insert a new one.
                            sqlstruct.SqlString = "UPDATE " + this._tableName + " SET " +
                                        " LEAVEHOSDIAGNOSE_9=@LEAVEHOSDIAGNOSE_9," +
                                        " LEAVEHOSDIAGNOSE_10=@LEAVEHOSDIAGNOSE_10," +
                                        " LEAVEHOSDIAGNOSE_11=@LEAVEHOSDIAGNOSE_11," +
                                        " LEAVEHOSDIAGNOSE_12=@LEAVEHOSDIAGNOSE_12," +
                                        " LEAVEHOSDIAGNOSE_13=@LEAVEHOSDIAGNOSE_13," +
                                        " LEAVEHOSDIAGNOSE_14=@LEAVEHOSDIAGNOSE_14," +
                                        " LEAVEHOSDIAGNOSE_15=@LEAVEHOSDIAGNOSE_15," +
                                        " LEAVEHOSDIAGNOSE_16=@LEAVEHOSDIAGNOSE_16," +
                                        " LEAVEHOSDIAGNOSE_17=@LEAVEHOSDIAGNOSE_17," +
                                        " LEAVEHOSDIAGNOSE_18=@LEAVEHOSDIAGNOSE_18," +
                                        " LEAVEHOSDIAGNOSE_19=@LEAVEHOSDIAGNOSE_19," +
                                        " LEAVEHOSDIAGNOSE_20=@LEAVEHOSDIAGNOSE_20," +
                                        " LEAVEHOSDIAGNOSE_21=@LEAVEHOSDIAGNOSE_21," +
                                        " LEAVEHOSDIAGNOSE_22=@LEAVEHOSDIAGNOSE_22," +
                                        " LEAVEHOSDIAGNOSE_23=@LEAVEHOSDIAGNOSE_23," +
                                        " LEAVEHOSDIAGNOSE_24=@LEAVEHOSDIAGNOSE_24," +
                                        " INHOSCIRCS_9=@INHOSCIRCS_9," +
                                        " INHOSCIRCS_10=@INHOSCIRCS_10," +
                                        " INHOSCIRCS_11=@INHOSCIRCS_11," +
                                        " INHOSCIRCS_12=@INHOSCIRCS_12," +
                                        " INHOSCIRCS_13=@INHOSCIRCS_13," +
                                        " INHOSCIRCS_14=@INHOSCIRCS_14," +
                                        " INHOSCIRCS_15=@INHOSCIRCS_15," +
                                        " INHOSCIRCS_16=@INHOSCIRCS_16," +
                                        " INHOSCIRCS_17=@INHOSCIRCS_17," +
                                        " INHOSCIRCS_18=@INHOSCIRCS_18," +
                                        " INHOSCIRCS_19=@INHOSCIRCS_19," +
                                        " INHOSCIRCS_20=@INHOSCIRCS_20," +
                                        " INHOSCIRCS_21=@INHOSCIRCS_21," +
                                        " INHOSCIRCS_22=@INHOSCIRCS_22," +
                                        " INHOSCIRCS_23=@INHOSCIRCS_23," +
                                        " INHOSCIRCS_24=@INHOSCIRCS_24," +
                                        " LEAVEHOSSCENE_9=@LEAVEHOSSCENE_9," +
                                        " LEAVEHOSSCENE_10=@LEAVEHOSSCENE_10," +
                                        " LEAVEHOSSCENE_11=@LEAVEHOSSCENE_11," +
                                        " LEAVEHOSSCENE_12=@LEAVEHOSSCENE_12," +
                                        " LEAVEHOSSCENE_13=@LEAVEHOSSCENE_13," +
                                        " LEAVEHOSSCENE_14=@LEAVEHOSSCENE_14," +
                                        " LEAVEHOSSCENE_15=@LEAVEHOSSCENE_15," +
                                        " LEAVEHOSSCENE_16=@LEAVEHOSSCENE_16," +
                                        " LEAVEHOSSCENE_17=@LEAVEHOSSCENE_17," +
                                        " LEAVEHOSSCENE_18=@LEAVEHOSSCENE_18," +
                                        " LEAVEHOSSCENE_19=@LEAVEHOSSCENE_19," +
                                        " LEAVEHOSSCENE_20=@LEAVEHOSSCENE_20," +
                                        " LEAVEHOSSCENE_21=@LEAVEHOSSCENE_21," +
                                        " LEAVEHOSSCENE_22=@LEAVEHOSSCENE_22," +
                                        " LEAVEHOSSCENE_23=@LEAVEHOSSCENE_23," +
                                        " LEAVEHOSSCENE_24=@LEAVEHOSSCENE_24," +
                                        " ICD_10CODE_9=@ICD_10CODE_9," +
                                        " ICD_10CODE_10=@ICD_10CODE_10," +
                                        " ICD_10CODE_11=@ICD_10CODE_11," +
                                        " ICD_10CODE_12=@ICD_10CODE_12," +
                                        " ICD_10CODE_13=@ICD_10CODE_13," +
                                        " ICD_10CODE_14=@ICD_10CODE_14," +
                                        " ICD_10CODE_15=@ICD_10CODE_15," +
                                        " ICD_10CODE_16=@ICD_10CODE_16," +
                                        " ICD_10CODE_17=@ICD_10CODE_17," +
                                        " ICD_10CODE_18=@ICD_10CODE_18," +
                                        " ICD_10CODE_19=@ICD_10CODE_19," +
                                        " ICD_10CODE_20=@ICD_10CODE_20," +
                                        " ICD_10CODE_21=@ICD_10CODE_21," +
                                        " ICD_10CODE_22=@ICD_10CODE_22," +
                                        " ICD_10CODE_23=@ICD_10CODE_23," +
                                        " ICD_10CODE_24=@ICD_10CODE_24," +
                                        " STARCODE_9=@STARCODE_9," +
                                        " STARCODE_10=@STARCODE_10," +
                                        " STARCODE_11=@STARCODE_11," +
                                        " STARCODE_12=@STARCODE_12," +
                                        " STARCODE_13=@STARCODE_13," +
                                        " STARCODE_14=@STARCODE_14," +
                                        " STARCODE_15=@STARCODE_15," +
                                        " STARCODE_16=@STARCODE_16," +
                                        " STARCODE_17=@STARCODE_17," +
                                        " STARCODE_18=@STARCODE_18," +
                                        " STARCODE_19=@STARCODE_19," +
                                        " STARCODE_20=@STARCODE_20," +
                                        " STARCODE_21=@STARCODE_21," +
                                        " STARCODE_22=@STARCODE_22," +
                                        " STARCODE_23=@STARCODE_23," +
                                        " STARCODE_24=@STARCODE_24," +
                                        " BIRTHWEIGHT1=@BIRTHWEIGHT1," +
                                        " BIRTHWEIGHT2=@BIRTHWEIGHT2," +
                                        " BIRTHWEIGHT3=@BIRTHWEIGHT3," +
                                        " BIRTHWEIGHT4=@BIRTHWEIGHT4, " +
                                        " ISPATH=@ISPATH " +
                                        " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";

                            // The last two entries bind the WHERE key. The 85 SET parameters come
                            // before them. Keep every placeholder in the SQL present here under
                            // the same name.
                            sqlstruct.ParamFields = new ParamField[] {
                                                            new ParamField("@LEAVEHOSDIAGNOSE_9","LEAVEHOSDIAGNOSE_9"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_10","LEAVEHOSDIAGNOSE_10"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_11","LEAVEHOSDIAGNOSE_11"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_12","LEAVEHOSDIAGNOSE_12"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_13","LEAVEHOSDIAGNOSE_13"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_14","LEAVEHOSDIAGNOSE_14"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_15","LEAVEHOSDIAGNOSE_15"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_16","LEAVEHOSDIAGNOSE_16"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_17","LEAVEHOSDIAGNOSE_17"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_18","LEAVEHOSDIAGNOSE_18"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_19","LEAVEHOSDIAGNOSE_19"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_20","LEAVEHOSDIAGNOSE_20"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_21","LEAVEHOSDIAGNOSE_21"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_22","LEAVEHOSDIAGNOSE_22"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_23","LEAVEHOSDIAGNOSE_23"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_24","LEAVEHOSDIAGNOSE_24"),
                                                            new ParamField("@INHOSCIRCS_9","INHOSCIRCS_9"),
                                                            new ParamField("@INHOSCIRCS_10","INHOSCIRCS_10"),
                                                            new ParamField("@INHOSCIRCS_11","INHOSCIRCS_11"),
                                                            new ParamField("@INHOSCIRCS_12","INHOSCIRCS_12"),
                                                            new ParamField("@INHOSCIRCS_13","INHOSCIRCS_13"),
                                                            new ParamField("@INHOSCIRCS_14","INHOSCIRCS_14"),
                                                            new ParamField("@INHOSCIRCS_15","INHOSCIRCS_15"),
                                                            new ParamField("@INHOSCIRCS_16","INHOSCIRCS_16"),
                                                            new ParamField("@INHOSCIRCS_17","INHOSCIRCS_17"),
                                                            new ParamField("@INHOSCIRCS_18","INHOSCIRCS_18"),
                                                            new ParamField("@INHOSCIRCS_19","INHOSCIRCS_19"),
                                                            new ParamField("@INHOSCIRCS_20","INHOSCIRCS_20"),
                                                            new ParamField("@INHOSCIRCS_21","INHOSCIRCS_21"),
                                                            new ParamField("@INHOSCIRCS_22","INHOSCIRCS_22"),
                                                            new ParamField("@INHOSCIRCS_23","INHOSCIRCS_23"),
                                                            new ParamField("@INHOSCIRCS_24","INHOSCIRCS_24"),
                                                            new ParamField("@LEAVEHOSSCENE_9","LEAVEHOSSCENE_9"),
                                                            new ParamField("@LEAVEHOSSCENE_10","LEAVEHOSSCENE_10"),
                                                            new ParamField("@LEAVEHOSSCENE_11","LEAVEHOSSCENE_11"),
                                                            new ParamField("@LEAVEHOSSCENE_12","LEAVEHOSSCENE_12"),
                                                            new ParamField("@LEAVEHOSSCENE_13","LEAVEHOSSCENE_13"),
                                                            new ParamField("@LEAVEHOSSCENE_14","LEAVEHOSSCENE_14"),
                                                            new ParamField("@LEAVEHOSSCENE_15","LEAVEHOSSCENE_15"),
                                                            new ParamField("@LEAVEHOSSCENE_16","LEAVEHOSSCENE_16"),
                                                            new ParamField("@LEAVEHOSSCENE_17","LEAVEHOSSCENE_17"),
                                                            new ParamField("@LEAVEHOSSCENE_18","LEAVEHOSSCENE_18"),
                                                            new ParamField("@LEAVEHOSSCENE_19","LEAVEHOSSCENE_19"),
                                                            new ParamField("@LEAVEHOSSCENE_20","LEAVEHOSSCENE_20"),
                                                            new ParamField("@LEAVEHOSSCENE_21","LEAVEHOSSCENE_21"),
                                                            new ParamField("@LEAVEHOSSCENE_22","LEAVEHOSSCENE_22"),
                                                            new ParamField("@LEAVEHOSSCENE_23","LEAVEHOSSCENE_23"),
                                                            new ParamField("@LEAVEHOSSCENE_24","LEAVEHOSSCENE_24"),
                                                            new ParamField("@ICD_10CODE_9","ICD_10CODE_9"),
                                                            new ParamField("@ICD_10CODE_10","ICD_10CODE_10"),
                                                            new ParamField("@ICD_10CODE_11","ICD_10CODE_11"),
                                                            new ParamField("@ICD_10CODE_12","ICD_10CODE_12"),
                                                            new ParamField("@ICD_10CODE_13","ICD_10CODE_13"),
                                                            new ParamField("@ICD_10CODE_14","ICD_10CODE_14"),
                                                            new ParamField("@ICD_10CODE_15","ICD_10CODE_15"),
                                                            new ParamField("@ICD_10CODE_16","ICD_10CODE_16"),
                                                            new ParamField("@ICD_10CODE_17","ICD_10CODE_17"),
                                                            new ParamField("@ICD_10CODE_18","ICD_10CODE_18"),
                                                            new ParamField("@ICD_10CODE_19","ICD_10CODE_19"),
                                                            new ParamField("@ICD_10CODE_20","ICD_10CODE_20"),
                                                            new ParamField("@ICD_10CODE_21","ICD_10CODE_21"),
                                                            new ParamField("@ICD_10CODE_22","ICD_10CODE_22"),
                                                            new ParamField("@ICD_10CODE_23","ICD_10CODE_23"),
                                                            new ParamField("@ICD_10CODE_24","ICD_10CODE_24"),
                                                            new ParamField("@STARCODE_9","STARCODE_9"),
                                                            new ParamField("@STARCODE_10","STARCODE_10"),
                                                            new ParamField("@STARCODE_11","STARCODE_11"),
                                                            new ParamField("@STARCODE_12","STARCODE_12"),
                                                            new ParamField("@STARCODE_13","STARCODE_13"),
                                                            new ParamField("@STARCODE_14","STARCODE_14"),
                                                            new ParamField("@STARCODE_15","STARCODE_15"),
                                                            new ParamField("@STARCODE_16","STARCODE_16"),
                                                            new ParamField("@STARCODE_17","STARCODE_17"),
                                                            new ParamField("@STARCODE_18","STARCODE_18"),
                                                            new ParamField("@STARCODE_19","STARCODE_19"),
                                                            new ParamField("@STARCODE_20","STARCODE_20"),
                                                            new ParamField("@STARCODE_21","STARCODE_21"),
                                                            new ParamField("@STARCODE_22","STARCODE_22"),
                                                            new ParamField("@STARCODE_23","STARCODE_23"),
                                                            new ParamField("@STARCODE_24","STARCODE_24"),
                                                            new ParamField("@BIRTHWEIGHT1","BIRTHWEIGHT1"),
                                                            new ParamField("@BIRTHWEIGHT2","BIRTHWEIGHT2"),
                                                            new ParamField("@BIRTHWEIGHT3","BIRTHWEIGHT3"),
                                                            new ParamField("@BIRTHWEIGHT4","BIRTHWEIGHT4"),
                                                            new ParamField("@ISPATH","ISPATH"),
                                                            new ParamField("@INHOSID","INHOSID"),
                                                            new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")
                                                        };

                            // Zero affected rows means no stored row matched the key. That throws
                            // instead of falling back to an insert; updateEntity1 is the upsert
                            // variant.
                            int intModRows = this.data.ExecuteNonQuery(dr, sqlstruct);
                            // If another caller deletes the stored row for a stay between load and
                            // save, this update matches nothing. The count comes back as 0, this
                            // branch throws, and the rest of the changed rows are never sent.
                            if (intModRows == 0)
                            {
                                // Throwing inside the loop stops at the first failing row. Rows
                                // already written remain, unless the data object runs them in a
                                // transaction.
                                throw new LogonException("记录没有更新成功！");
                            }
                            // Ends the Modified section. Rows whose state matched no section reach
                            // the end of the loop body without running any statement, and the loop
                            // moves on.
                            break;

                    }
                }

            }
            catch (Exception err)
            {
                // A database error arrives here and is passed on with the provider exception as
                // its InnerException. A zero-rows failure from inside the switch is already a
                // LogonException, so the caller receives a LogonException wrapped around another
                // one that carries the same message.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Upsert variant of updateEntity. For each changed row of "E_PATHOLOGICALFIRSTPAGE" it
        /// updates the stored attached page if one exists, and inserts one otherwise. Added,
        /// Modified and Deleted rows are all handled this way: none is deleted here.
        /// </summary>
        public void updateEntity1(DataSet entityData)
        {
            // Each changed row costs two round trips, one COUNT query and one write, so n rows run
            // 2n statements in sequence. The row's RowState is never read. An Added row whose key
            // already exists in the table is therefore updated instead of being rejected, and a
            // Modified row with no stored match is inserted.
            try
            {

                // Shared by both branches. Each branch sets SqlString and ParamFields before it
                // runs, so an update on one row followed by an insert on the next carries nothing
                // over. The existence check does not use this struct; it builds its own SQL text
                // and parameter collection.
                SqlStruct sqlstruct = new SqlStruct();


                // GetChanges returning null (no pending changes) makes this throw, and the throw
                // surfaces as a LogonException.
                foreach (DataRow dr in entityData.GetChanges().Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {

                    // Each row takes its own branch, chosen by its own key.
                    if (this.IsHasAttachedPage(dr))
                    {
                        // Same key-preserving full-column update as the Modified case in
                        // updateEntity.
                        sqlstruct.SqlString = "UPDATE " + this._tableName + " SET " +
                                    " LEAVEHOSDIAGNOSE_9=@LEAVEHOSDIAGNOSE_9," +
                                    " LEAVEHOSDIAGNOSE_10=@LEAVEHOSDIAGNOSE_10," +
                                    " LEAVEHOSDIAGNOSE_11=@LEAVEHOSDIAGNOSE_11," +
                                    " LEAVEHOSDIAGNOSE_12=@LEAVEHOSDIAGNOSE_12," +
                                    " LEAVEHOSDIAGNOSE_13=@LEAVEHOSDIAGNOSE_13," +
                                    " LEAVEHOSDIAGNOSE_14=@LEAVEHOSDIAGNOSE_14," +
                                    " LEAVEHOSDIAGNOSE_15=@LEAVEHOSDIAGNOSE_15," +
                                    " LEAVEHOSDIAGNOSE_16=@LEAVEHOSDIAGNOSE_16," +
                                    " LEAVEHOSDIAGNOSE_17=@LEAVEHOSDIAGNOSE_17," +
                                    " LEAVEHOSDIAGNOSE_18=@LEAVEHOSDIAGNOSE_18," +
                                    " LEAVEHOSDIAGNOSE_19=@LEAVEHOSDIAGNOSE_19," +
                                    " LEAVEHOSDIAGNOSE_20=@LEAVEHOSDIAGNOSE_20," +
                                    " LEAVEHOSDIAGNOSE_21=@LEAVEHOSDIAGNOSE_21," +
                                    " LEAVEHOSDIAGNOSE_22=@LEAVEHOSDIAGNOSE_22," +
                                    " LEAVEHOSDIAGNOSE_23=@LEAVEHOSDIAGNOSE_23," +
                                    " LEAVEHOSDIAGNOSE_24=@LEAVEHOSDIAGNOSE_24," +
                                    " INHOSCIRCS_9=@INHOSCIRCS_9," +
                                    " INHOSCIRCS_10=@INHOSCIRCS_10," +
                                    " INHOSCIRCS_11=@INHOSCIRCS_11," +
                                    " INHOSCIRCS_12=@INHOSCIRCS_12," +
                                    " INHOSCIRCS_13=@INHOSCIRCS_13," +
                                    " INHOSCIRCS_14=@INHOSCIRCS_14," +
                                    " INHOSCIRCS_15=@INHOSCIRCS_15," +
                                    " INHOSCIRCS_16=@INHOSCIRCS_16," +
                                    " INHOSCIRCS_17=@INHOSCIRCS_17," +
                                    " INHOSCIRCS_18=@INHOSCIRCS_18," +
                                    " INHOSCIRCS_19=@INHOSCIRCS_19," +
                                    " INHOSCIRCS_20=@INHOSCIRCS_20," +
                                    " INHOSCIRCS_21=@INHOSCIRCS_21," +
                                    " INHOSCIRCS_22=@INHOSCIRCS_22," +
                                    " INHOSCIRCS_23=@INHOSCIRCS_23," +
                                    " INHOSCIRCS_24=@INHOSCIRCS_24," +
                                    " LEAVEHOSSCENE_9=@LEAVEHOSSCENE_9," +
                                    " LEAVEHOSSCENE_10=@LEAVEHOSSCENE_10," +
                                    " LEAVEHOSSCENE_11=@LEAVEHOSSCENE_11," +
                                    " LEAVEHOSSCENE_12=@LEAVEHOSSCENE_12," +
                                    " LEAVEHOSSCENE_13=@LEAVEHOSSCENE_13," +
                                    " LEAVEHOSSCENE_14=@LEAVEHOSSCENE_14," +
                                    " LEAVEHOSSCENE_15=@LEAVEHOSSCENE_15," +
                                    " LEAVEHOSSCENE_16=@LEAVEHOSSCENE_16," +
                                    " LEAVEHOSSCENE_17=@LEAVEHOSSCENE_17," +
                                    " LEAVEHOSSCENE_18=@LEAVEHOSSCENE_18," +
                                    " LEAVEHOSSCENE_19=@LEAVEHOSSCENE_19," +
                                    " LEAVEHOSSCENE_20=@LEAVEHOSSCENE_20," +
                                    " LEAVEHOSSCENE_21=@LEAVEHOSSCENE_21," +
                                    " LEAVEHOSSCENE_22=@LEAVEHOSSCENE_22," +
                                    " LEAVEHOSSCENE_23=@LEAVEHOSSCENE_23," +
                                    " LEAVEHOSSCENE_24=@LEAVEHOSSCENE_24," +
                                    " ICD_10CODE_9=@ICD_10CODE_9," +
                                    " ICD_10CODE_10=@ICD_10CODE_10," +
                                    " ICD_10CODE_11=@ICD_10CODE_11," +
                                    " ICD_10CODE_12=@ICD_10CODE_12," +
                                    " ICD_10CODE_13=@ICD_10CODE_13," +
                                    " ICD_10CODE_14=@ICD_10CODE_14," +
                                    " ICD_10CODE_15=@ICD_10CODE_15," +
                                    " ICD_10CODE_16=@ICD_10CODE_16," +
                                    " ICD_10CODE_17=@ICD_10CODE_17," +
                                    " ICD_10CODE_18=@ICD_10CODE_18," +
                                    " ICD_10CODE_19=@ICD_10CODE_19," +
                                    " ICD_10CODE_20=@ICD_10CODE_20," +
                                    " ICD_10CODE_21=@ICD_10CODE_21," +
                                    " ICD_10CODE_22=@ICD_10CODE_22," +
                                    " ICD_10CODE_23=@ICD_10CODE_23," +
                                    " ICD_10CODE_24=@ICD_10CODE_24," +
                                    " STARCODE_9=@STARCODE_9," +
                                    " STARCODE_10=@STARCODE_10," +
                                    " STARCODE_11=@STARCODE_11," +
                                    " STARCODE_12=@STARCODE_12," +
                                    " STARCODE_13=@STARCODE_13," +
                                    " STARCODE_14=@STARCODE_14," +
                                    " STARCODE_15=@STARCODE_15," +
                                    " STARCODE_16=@STARCODE_16," +
                                    " STARCODE_17=@STARCODE_17," +
                                    " STARCODE_18=@STARCODE_18," +
                                    " STARCODE_19=@STARCODE_19," +
                                    " STARCODE_20=@STARCODE_20," +
                                    " STARCODE_21=@STARCODE_21," +
                                    " STARCODE_22=@STARCODE_22," +
                                    " STARCODE_23=@STARCODE_23," +
                                    " STARCODE_24=@STARCODE_24," +
                                    " BIRTHWEIGHT1=@BIRTHWEIGHT1," +
                                    " BIRTHWEIGHT2=@BIRTHWEIGHT2," +
                                    " BIRTHWEIGHT3=@BIRTHWEIGHT3," +
                                    " BIRTHWEIGHT4=@BIRTHWEIGHT4, " +
                                    " ISPATH=@ISPATH " +
                                    " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";

                        // The SET parameters come first, then the two key parameters for the WHERE
                        // clause.
                        sqlstruct.ParamFields = new ParamField[] {
                                                            new ParamField("@LEAVEHOSDIAGNOSE_9","LEAVEHOSDIAGNOSE_9"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_10","LEAVEHOSDIAGNOSE_10"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_11","LEAVEHOSDIAGNOSE_11"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_12","LEAVEHOSDIAGNOSE_12"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_13","LEAVEHOSDIAGNOSE_13"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_14","LEAVEHOSDIAGNOSE_14"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_15","LEAVEHOSDIAGNOSE_15"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_16","LEAVEHOSDIAGNOSE_16"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_17","LEAVEHOSDIAGNOSE_17"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_18","LEAVEHOSDIAGNOSE_18"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_19","LEAVEHOSDIAGNOSE_19"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_20","LEAVEHOSDIAGNOSE_20"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_21","LEAVEHOSDIAGNOSE_21"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_22","LEAVEHOSDIAGNOSE_22"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_23","LEAVEHOSDIAGNOSE_23"),
                                                            new ParamField("@LEAVEHOSDIAGNOSE_24","LEAVEHOSDIAGNOSE_24"),
                                                            new ParamField("@INHOSCIRCS_9","INHOSCIRCS_9"),
                                                            new ParamField("@INHOSCIRCS_10","INHOSCIRCS_10"),
                                                            new ParamField("@INHOSCIRCS_11","INHOSCIRCS_11"),
                                                            new ParamField("@INHOSCIRCS_12","INHOSCIRCS_12"),
                                                            new ParamField("@INHOSCIRCS_13","INHOSCIRCS_13"),
                                                            new ParamField("@INHOSCIRCS_14","INHOSCIRCS_14"),
                                                            new ParamField("@INHOSCIRCS_15","INHOSCIRCS_15"),
                                                            new ParamField("@INHOSCIRCS_16","INHOSCIRCS_16"),
                                                            new ParamField("@INHOSCIRCS_17","INHOSCIRCS_17"),
                                                            new ParamField("@INHOSCIRCS_18","INHOSCIRCS_18"),
                                                            new ParamField("@INHOSCIRCS_19","INHOSCIRCS_19"),
                                                            new ParamField("@INHOSCIRCS_20","INHOSCIRCS_20"),
                                                            new ParamField("@INHOSCIRCS_21","INHOSCIRCS_21"),
                                                            new ParamField("@INHOSCIRCS_22","INHOSCIRCS_22"),
                                                            new ParamField("@INHOSCIRCS_23","INHOSCIRCS_23"),
                                                            new ParamField("@INHOSCIRCS_24","INHOSCIRCS_24"),
                                                            new ParamField("@LEAVEHOSSCENE_9","LEAVEHOSSCENE_9"),
                                                            new ParamField("@LEAVEHOSSCENE_10","LEAVEHOSSCENE_10"),
                                                            new ParamField("@LEAVEHOSSCENE_11","LEAVEHOSSCENE_11"),
                                                            new ParamField("@LEAVEHOSSCENE_12","LEAVEHOSSCENE_12"),
                                                            new ParamField("@LEAVEHOSSCENE_13","LEAVEHOSSCENE_13"),
                                                            new ParamField("@LEAVEHOSSCENE_14","LEAVEHOSSCENE_14"),
                                                            new ParamField("@LEAVEHOSSCENE_15","LEAVEHOSSCENE_15"),
                                                            new ParamField("@LEAVEHOSSCENE_16","LEAVEHOSSCENE_16"),
                                                            new ParamField("@LEAVEHOSSCENE_17","LEAVEHOSSCENE_17"),
                                                            new ParamField("@LEAVEHOSSCENE_18","LEAVEHOSSCENE_18"),
                                                            new ParamField("@LEAVEHOSSCENE_19","LEAVEHOSSCENE_19"),
                                                            new ParamField("@LEAVEHOSSCENE_20","LEAVEHOSSCENE_20"),
                                                            new ParamField("@LEAVEHOSSCENE_21","LEAVEHOSSCENE_21"),
                                                            new ParamField("@LEAVEHOSSCENE_22","LEAVEHOSSCENE_22"),
                                                            new ParamField("@LEAVEHOSSCENE_23","LEAVEHOSSCENE_23"),
                                                            new ParamField("@LEAVEHOSSCENE_24","LEAVEHOSSCENE_24"),
                                                            new ParamField("@ICD_10CODE_9","ICD_10CODE_9"),
                                                            new ParamField("@ICD_10CODE_10","ICD_10CODE_10"),
                                                            new ParamField("@ICD_10CODE_11","ICD_10CODE_11"),
                                                            new ParamField("@ICD_10CODE_12","ICD_10CODE_12"),
                                                            new ParamField("@ICD_10CODE_13","ICD_10CODE_13"),
                                                            new ParamField("@ICD_10CODE_14","ICD_10CODE_14"),
                                                            new ParamField("@ICD_10CODE_15","ICD_10CODE_15"),
                                                            new ParamField("@ICD_10CODE_16","ICD_10CODE_16"),
                                                            new ParamField("@ICD_10CODE_17","ICD_10CODE_17"),
                                                            new ParamField("@ICD_10CODE_18","ICD_10CODE_18"),
                                                            new ParamField("@ICD_10CODE_19","ICD_10CODE_19"),
                                                            new ParamField("@ICD_10CODE_20","ICD_10CODE_20"),
                                                            new ParamField("@ICD_10CODE_21","ICD_10CODE_21"),
                                                            new ParamField("@ICD_10CODE_22","ICD_10CODE_22"),
                                                            new ParamField("@ICD_10CODE_23","ICD_10CODE_23"),
                                                            new ParamField("@ICD_10CODE_24","ICD_10CODE_24"),
                                                            new ParamField("@STARCODE_9","STARCODE_9"),
                                                            new ParamField("@STARCODE_10","STARCODE_10"),
                                                            new ParamField("@STARCODE_11","STARCODE_11"),
                                                            new ParamField("@STARCODE_12","STARCODE_12"),
                                                            new ParamField("@STARCODE_13","STARCODE_13"),
                                                            new ParamField("@STARCODE_14","STARCODE_14"),
                                                            new ParamField("@STARCODE_15","STARCODE_15"),
                                                            new ParamField("@STARCODE_16","STARCODE_16"),
                                                            new ParamField("@STARCODE_17","STARCODE_17"),
                                                            new ParamField("@STARCODE_18","STARCODE_18"),
                                                            new ParamField("@STARCODE_19","STARCODE_19"),
                                                            new ParamField("@STARCODE_20","STARCODE_20"),
                                                            new ParamField("@STARCODE_21","STARCODE_21"),
                                                            new ParamField("@STARCODE_22","STARCODE_22"),
                                                            new ParamField("@STARCODE_23","STARCODE_23"),
                                                            new ParamField("@STARCODE_24","STARCODE_24"),
                                                            new ParamField("@BIRTHWEIGHT1","BIRTHWEIGHT1"),
                                                            new ParamField("@BIRTHWEIGHT2","BIRTHWEIGHT2"),
                                                            new ParamField("@BIRTHWEIGHT3","BIRTHWEIGHT3"),
                                                            new ParamField("@BIRTHWEIGHT4","BIRTHWEIGHT4"),
                                                            new ParamField("@ISPATH","ISPATH"),
                                                            new ParamField("@INHOSID","INHOSID"),
                                                            new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")
                                                        };

                        // A row in Deleted state would fail the value lookup here. Callers should
                        // pass only added or modified rows.
                        int intModRows = this.data.ExecuteNonQuery(dr, sqlstruct);
                        // IsHasAttachedPage has just counted at least one row for this key, so
                        // zero here means the stored row disappeared between the count and the
                        // update. For example, another caller may have deleted it in that gap.
                        // That case throws instead of falling back to an insert.
                        if (intModRows == 0)
                        {
                            // This throw is caught below and rewrapped with the same message.
                            throw new LogonException("记录没有更新成功！");
                        }
                    }
                    else
                    {
                        // Reached when no stored row exists for this row's key. Inserting a
                        // second row for a key that already exists depends on table constraints
                        // that cannot be seen here.
                        sqlstruct.SqlString = "INSERT INTO " + this._tableName + " (" +
                                                  "INHOSID," +
                                                  "CURRENTINHOSMARK," +
                                                  "LEAVEHOSDIAGNOSE_9," +
                                                  "LEAVEHOSDIAGNOSE_10," +
                                                  "LEAVEHOSDIAGNOSE_11," +
                                                  "LEAVEHOSDIAGNOSE_12," +
                                                  "LEAVEHOSDIAGNOSE_13," +
                                                  "LEAVEHOSDIAGNOSE_14," +
                                                  "LEAVEHOSDIAGNOSE_15," +
                                                  "LEAVEHOSDIAGNOSE_16," +
                                                  "LEAVEHOSDIAGNOSE_17," +
                                                  "LEAVEHOSDIAGNOSE_18," +
                                                  "LEAVEHOSDIAGNOSE_19," +
                                                  "LEAVEHOSDIAGNOSE_20," +
                                                  "LEAVEHOSDIAGNOSE_21," +
                                                  "LEAVEHOSDIAGNOSE_22," +
                                                  "LEAVEHOSDIAGNOSE_23," +
                                                  "LEAVEHOSDIAGNOSE_24," +
                                                  "INHOSCIRCS_9," +
                                                  "INHOSCIRCS_10," +
                                                  "INHOSCIRCS_11," +
                                                  "INHOSCIRCS_12," +
                                                  "INHOSCIRCS_13," +
                                                  "INHOSCIRCS_14," +
                                                  "INHOSCIRCS_15," +
                                                  "INHOSCIRCS_16," +
                                                  "INHOSCIRCS_17," +
                                                  "INHOSCIRCS_18," +
                                                  "INHOSCIRCS_19," +
                                                  "INHOSCIRCS_20," +
                                                  "INHOSCIRCS_21," +
                                                  "INHOSCIRCS_22," +
                                                  "INHOSCIRCS_23," +
                                                  "INHOSCIRCS_24," +
                                                  "LEAVEHOSSCENE_9," +
                                                  "LEAVEHOSSCENE_10," +
                                                  "LEAVEHOSSCENE_11," +
                                                  "LEAVEHOSSCENE_12," +
                                                  "LEAVEHOSSCENE_13," +
                                                  "LEAVEHOSSCENE_14," +
                                                  "LEAVEHOSSCENE_15," +
                                                  "LEAVEHOSSCENE_16," +
                                                  "LEAVEHOSSCENE_17," +
                                                  "LEAVEHOSSCENE_18," +
                                                  "LEAVEHOSSCENE_19," +
                                                  "LEAVEHOSSCENE_20," +
                                                  "LEAVEHOSSCENE_21," +
                                                  "LEAVEHOSSCENE_22," +
                                                  "LEAVEHOSSCENE_23," +
                                                  "LEAVEHOSSCENE_24," +
                                                  "ICD_10CODE_9," +
                                                  "ICD_10CODE_10," +
                                                  "ICD_10CODE_11," +
                                                  "ICD_10CODE_12," +
                                                  "ICD_10CODE_13," +
                                                  "ICD_10CODE_14," +
                                                  "ICD_10CODE_15," +
                                                  "ICD_10CODE_16," +
                                                  "ICD_10CODE_17," +
                                                  "ICD_10CODE_18," +
                                                  "ICD_10CODE_19," +
                                                  "ICD_10CODE_20," +
                                                  "ICD_10CODE_21," +
                                                  "ICD_10CODE_22," +
                                                  "ICD_10CODE_23," +
                                                  "ICD_10CODE_24," +
                                                  "STARCODE_9," +
                                                  "STARCODE_10," +
                                                  "STARCODE_11," +
                                                  "STARCODE_12," +
                                                  "STARCODE_13," +
                                                  "STARCODE_14," +
                                                  "STARCODE_15," +
                                                  "STARCODE_16," +
                                                  "STARCODE_17," +
                                                  "STARCODE_18," +
                                                  "STARCODE_19," +
                                                  "STARCODE_20," +
                                                  "STARCODE_21," +
                                                  "STARCODE_22," +
                                                  "STARCODE_23," +
                                                  "STARCODE_24," +
                                                  "BIRTHWEIGHT1," +
                                                  "BIRTHWEIGHT2," +
                                                  "BIRTHWEIGHT3," +
                                                  "BIRTHWEIGHT4," +
                                                  "ISPATH" +
                                                 ") values(" +
                                                 "@INHOSID," +
                                                 "@CURRENTINHOSMARK," +
                                                 "@LEAVEHOSDIAGNOSE_9," +
                                                 "@LEAVEHOSDIAGNOSE_10," +
                                                 "@LEAVEHOSDIAGNOSE_11," +
                                                 "@LEAVEHOSDIAGNOSE_12," +
                                                 "@LEAVEHOSDIAGNOSE_13," +
                                                 "@LEAVEHOSDIAGNOSE_14," +
                                                 "@LEAVEHOSDIAGNOSE_15," +
                                                 "@LEAVEHOSDIAGNOSE_16," +
                                                 "@LEAVEHOSDIAGNOSE_17," +
                                                 "@LEAVEHOSDIAGNOSE_18," +
                                                 "@LEAVEHOSDIAGNOSE_19," +
                                                 "@LEAVEHOSDIAGNOSE_20," +
                                                 "@LEAVEHOSDIAGNOSE_21," +
                                                 "@LEAVEHOSDIAGNOSE_22," +
                                                 "@LEAVEHOSDIAGNOSE_23," +
                                                 "@LEAVEHOSDIAGNOSE_24," +
                                                 "@INHOSCIRCS_9," +
                                                 "@INHOSCIRCS_10," +
                                                 "@INHOSCIRCS_11," +
                                                 "@INHOSCIRCS_12," +
                                                 "@INHOSCIRCS_13," +
                                                 "@INHOSCIRCS_14," +
                                                 "@INHOSCIRCS_15," +
                                                 "@INHOSCIRCS_16," +
                                                 "@INHOSCIRCS_17," +
                                                 "@INHOSCIRCS_18," +
                                                 "@INHOSCIRCS_19," +
                                                 "@INHOSCIRCS_20," +
                                                 "@INHOSCIRCS_21," +
                                                 "@INHOSCIRCS_22," +
                                                 "@INHOSCIRCS_23," +
                                                 "@INHOSCIRCS_24," +
                                                 "@LEAVEHOSSCENE_9," +
                                                 "@LEAVEHOSSCENE_10," +
                                                 "@LEAVEHOSSCENE_11," +
                                                 "@LEAVEHOSSCENE_12," +
                                                 "@LEAVEHOSSCENE_13," +
                                                 "@LEAVEHOSSCENE_14," +
                                                 "@LEAVEHOSSCENE_15," +
                                                 "@LEAVEHOSSCENE_16," +
                                                 "@LEAVEHOSSCENE_17," +
                                                 "@LEAVEHOSSCENE_18," +
                                                 "@LEAVEHOSSCENE_19," +
                                                 "@LEAVEHOSSCENE_20," +
                                                 "@LEAVEHOSSCENE_21," +
                                                 "@LEAVEHOSSCENE_22," +
                                                 "@LEAVEHOSSCENE_23," +
                                                 "@LEAVEHOSSCENE_24," +
                                                 "@ICD_10CODE_9," +
                                                 "@ICD_10CODE_10," +
                                                 "@ICD_10CODE_11," +
                                                 "@ICD_10CODE_12," +
                                                 "@ICD_10CODE_13," +
                                                 "@ICD_10CODE_14," +
                                                 "@ICD_10CODE_15," +
                                                 "@ICD_10CODE_16," +
                                                 "@ICD_10CODE_17," +
                                                 "@ICD_10CODE_18," +
                                                 "@ICD_10CODE_19," +
                                                 "@ICD_10CODE_20," +
                                                 "@ICD_10CODE_21," +
                                                 "@ICD_10CODE_22," +
                                                 "@ICD_10CODE_23," +
                                                 "@ICD_10CODE_24," +
                                                 "@STARCODE_9," +
                                                 "@STARCODE_10," +
                                                 "@STARCODE_11," +
                                                 "@STARCODE_12," +
                                                 "@STARCODE_13," +
                                                 "@STARCODE_14," +
                                                 "@STARCODE_15," +
                                                 "@STARCODE_16," +
                                                 "@STARCODE_17," +
                                                 "@STARCODE_18," +
                                                 "@STARCODE_19," +
                                                 "@STARCODE_20," +
                                                 "@STARCODE_21," +
                                                 "@STARCODE_22," +
                                                 "@STARCODE_23," +
                                                 "@STARCODE_24," +
                                                 "@BIRTHWEIGHT1," +
                                                 "@BIRTHWEIGHT2," +
                                                 "@BIRTHWEIGHT3," +
                                                 "@BIRTHWEIGHT4," +
                                                 "@ISPATH" +
                                                 ")";
                        // Must stay in step with the insert column list: 87 entries, key first.
                        sqlstruct.ParamFields = new ParamField[] {
                                                                    new ParamField("@INHOSID","INHOSID"),
                                                                    new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_9","LEAVEHOSDIAGNOSE_9"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_10","LEAVEHOSDIAGNOSE_10"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_11","LEAVEHOSDIAGNOSE_11"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_12","LEAVEHOSDIAGNOSE_12"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_13","LEAVEHOSDIAGNOSE_13"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_14","LEAVEHOSDIAGNOSE_14"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_15","LEAVEHOSDIAGNOSE_15"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_16","LEAVEHOSDIAGNOSE_16"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_17","LEAVEHOSDIAGNOSE_17"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_18","LEAVEHOSDIAGNOSE_18"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_19","LEAVEHOSDIAGNOSE_19"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_20","LEAVEHOSDIAGNOSE_20"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_21","LEAVEHOSDIAGNOSE_21"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_22","LEAVEHOSDIAGNOSE_22"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_23","LEAVEHOSDIAGNOSE_23"),
                                                                    new ParamField("@LEAVEHOSDIAGNOSE_24","LEAVEHOSDIAGNOSE_24"),
                                                                    new ParamField("@INHOSCIRCS_9","INHOSCIRCS_9"),
                                                                    new ParamField("@INHOSCIRCS_10","INHOSCIRCS_10"),
                                                                    new ParamField("@INHOSCIRCS_11","INHOSCIRCS_11"),
                                                                    new ParamField("@INHOSCIRCS_12","INHOSCIRCS_12"),
                                                                    new ParamField("@INHOSCIRCS_13","INHOSCIRCS_13"),
                                                                    new ParamField("@INHOSCIRCS_14","INHOSCIRCS_14"),
                                                                    new ParamField("@INHOSCIRCS_15","INHOSCIRCS_15"),
                                                                    new ParamField("@INHOSCIRCS_16","INHOSCIRCS_16"),
                                                                    new ParamField("@INHOSCIRCS_17","INHOSCIRCS_17"),
                                                                    new ParamField("@INHOSCIRCS_18","INHOSCIRCS_18"),
                                                                    new ParamField("@INHOSCIRCS_19","INHOSCIRCS_19"),
                                                                    new ParamField("@INHOSCIRCS_20","INHOSCIRCS_20"),
                                                                    new ParamField("@INHOSCIRCS_21","INHOSCIRCS_21"),
                                                                    new ParamField("@INHOSCIRCS_22","INHOSCIRCS_22"),
                                                                    new ParamField("@INHOSCIRCS_23","INHOSCIRCS_23"),
                                                                    new ParamField("@INHOSCIRCS_24","INHOSCIRCS_24"),
                                                                    new ParamField("@LEAVEHOSSCENE_9","LEAVEHOSSCENE_9"),
                                                                    new ParamField("@LEAVEHOSSCENE_10","LEAVEHOSSCENE_10"),
                                                                    new ParamField("@LEAVEHOSSCENE_11","LEAVEHOSSCENE_11"),
                                                                    new ParamField("@LEAVEHOSSCENE_12","LEAVEHOSSCENE_12"),
                                                                    new ParamField("@LEAVEHOSSCENE_13","LEAVEHOSSCENE_13"),
                                                                    new ParamField("@LEAVEHOSSCENE_14","LEAVEHOSSCENE_14"),
                                                                    new ParamField("@LEAVEHOSSCENE_15","LEAVEHOSSCENE_15"),
                                                                    new ParamField("@LEAVEHOSSCENE_16","LEAVEHOSSCENE_16"),
                                                                    new ParamField("@LEAVEHOSSCENE_17","LEAVEHOSSCENE_17"),
                                                                    new ParamField("@LEAVEHOSSCENE_18","LEAVEHOSSCENE_18"),
                                                                    new ParamField("@LEAVEHOSSCENE_19","LEAVEHOSSCENE_19"),
                                                                    new ParamField("@LEAVEHOSSCENE_20","LEAVEHOSSCENE_20"),
                                                                    new ParamField("@LEAVEHOSSCENE_21","LEAVEHOSSCENE_21"),
                                                                    new ParamField("@LEAVEHOSSCENE_22","LEAVEHOSSCENE_22"),
                                                                    new ParamField("@LEAVEHOSSCENE_23","LEAVEHOSSCENE_23"),
                                                                    new ParamField("@LEAVEHOSSCENE_24","LEAVEHOSSCENE_24"),
                                                                    new ParamField("@ICD_10CODE_9","ICD_10CODE_9"),
                                                                    new ParamField("@ICD_10CODE_10","ICD_10CODE_10"),
                                                                    new ParamField("@ICD_10CODE_11","ICD_10CODE_11"),
                                                                    new ParamField("@ICD_10CODE_12","ICD_10CODE_12"),
                                                                    new ParamField("@ICD_10CODE_13","ICD_10CODE_13"),
                                                                    new ParamField("@ICD_10CODE_14","ICD_10CODE_14"),
                                                                    new ParamField("@ICD_10CODE_15","ICD_10CODE_15"),
                                                                    new ParamField("@ICD_10CODE_16","ICD_10CODE_16"),
                                                                    new ParamField("@ICD_10CODE_17","ICD_10CODE_17"),
                                                                    new ParamField("@ICD_10CODE_18","ICD_10CODE_18"),
                                                                    new ParamField("@ICD_10CODE_19","ICD_10CODE_19"),
                                                                    new ParamField("@ICD_10CODE_20","ICD_10CODE_20"),
                                                                    new ParamField("@ICD_10CODE_21","ICD_10CODE_21"),
                                                                    new ParamField("@ICD_10CODE_22","ICD_10CODE_22"),
                                                                    new ParamField("@ICD_10CODE_23","ICD_10CODE_23"),
                                                                    new ParamField("@ICD_10CODE_24","ICD_10CODE_24"),
                                                                    new ParamField("@STARCODE_9","STARCODE_9"),
                                                                    new ParamField("@STARCODE_10","STARCODE_10"),
                                                                    new ParamField("@STARCODE_11","STARCODE_11"),
                                                                    new ParamField("@STARCODE_12","STARCODE_12"),
                                                                    new ParamField("@STARCODE_13","STARCODE_13"),
                                                                    new ParamField("@STARCODE_14","STARCODE_14"),
                                                                    new ParamField("@STARCODE_15","STARCODE_15"),
                                                                    new ParamField("@STARCODE_16","STARCODE_16"),
                                                                    new ParamField("@STARCODE_17","STARCODE_17"),
                                                                    new ParamField("@STARCODE_18","STARCODE_18"),
                                                                    new ParamField("@STARCODE_19","STARCODE_19"),
                                                                    new ParamField("@STARCODE_20","STARCODE_20"),
                                                                    new ParamField("@STARCODE_21","STARCODE_21"),
                                                                    new ParamField("@STARCODE_22","STARCODE_22"),
                                                                    new ParamField("@STARCODE_23","STARCODE_23"),
                                                                    new ParamField("@STARCODE_24","STARCODE_24"),
                                                                    new ParamField("@BIRTHWEIGHT1","BIRTHWEIGHT1"),
                                                                    new ParamField("@BIRTHWEIGHT2","BIRTHWEIGHT2"),
                                                                    new ParamField("@BIRTHWEIGHT3","BIRTHWEIGHT3"),
                                                                    new ParamField("@BIRTHWEIGHT4","BIRTHWEIGHT4"),
                                                                    new ParamField("@ISPATH","ISPATH")
                                                                };

                        // The insert happens after the existence check with no lock in between.
                        // Two concurrent callers can both see a count of 0 and both insert.
                        int intAddRows = this.data.ExecuteNonQuery(dr, sqlstruct);
                        // The same zero-rows rule as the other writes applies. The insert branch
                        // has nothing to fall back on, so a failed insert ends the loop through
                        // the catch below, and the rows after it are never checked.
                        if (intAddRows == 0)
                        {
                            // This message text matches insertEntity and the Added case of
                            // updateEntity. The text alone cannot tell a caller which of the three
                            // insert paths wrote nothing.
                            throw new LogonException("记录没有新增成功！");
                        }
                    }

                }

            }
            catch (Exception err)
            {
                // A failure inside IsHasAttachedPage is already wrapped there. Here it gets
                // wrapped once more, so a failed existence check reaches the caller as a
                // LogonException around a LogonException around the original database or
                // conversion error.
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Deletes the attached page of the stay keyed by the first row of
        /// "E_PATHOLOGICALFIRSTPAGE". Any other rows in the table are ignored. An empty table fails
        /// on Rows[0], and the caller gets a LogonException.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Unlike the other write methods, this one ignores RowState and reads the key straight
            // from the caller's table, not from a GetChanges copy. If Rows[0] is already marked
            // Deleted there, reading its columns throws DeletedRowInaccessibleException before any
            // SQL runs. That error reaches the caller wrapped as a LogonException.
            try
            {
                // ToString turns a DBNull INHOSID into an empty string, and that value then
                // matches only rows stored with an empty key.
                string strInHosID = entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["INHOSID"].ToString();
                // Convert.ToInt32 throws on DBNull or on non-numeric text, so a row without a stay
                // number fails here before any SQL runs.
                int intCurInHosMark = System.Convert.ToInt32(entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["CURRENTINHOSMARK"]);

                // Here the struct only holds the statement text. Its ParamFields are never set,
                // because the values go in through Params, and the ExecuteNonQuery overload below
                // takes the string and the collection, not the struct and a row.
                SqlStruct sqlstruct = new SqlStruct();
                // Bound through a QueryParameterCollection rather than DataRow ParamFields,
                // because the values were read into locals above.
                sqlstruct.SqlString = "DELETE FROM " + this._tableName + " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";


                // The capacity of 2 matches the two placeholders in the statement.
                QueryParameterCollection Params = new QueryParameterCollection(2);
                // INHOSID is bound as the string made above, whatever type the DataSet column has.
                // For example, a column value of 1001 is sent as the text "1001". Any conversion
                // back is left to the data object and the database.
                Params.Add("@INHOSID", strInHosID);
                // Bound as an int produced by Convert.ToInt32. For a non-integer number that call
                // rounds to the nearest even integer, so a mark of 2.5 would be sent as 2 and 3.5
                // as 4. Text such as "3" is parsed to 3.
                Params.Add("@CURRENTINHOSMARK", intCurInHosMark);
                // This overload works from the SQL text and the parameter collection, with no
                // DataRow, so the column-name binding that the other statements use is skipped.
                // The returned affected-row count is what the zero check below tests.
                int iRows = this.data.ExecuteNonQuery(sqlstruct.SqlString, Params);

                // No matching row is reported as a failure. Deleting a page that does not exist is
                // not a silent success.
                if (iRows == 0)
                {
                    // Thrown inside the try, so the catch wraps it again. The caller receives a
                    // LogonException carrying the same message, with this exception as its
                    // InnerException.
                    throw new LogonException("记录删除失败！");
                }

            }
            catch (Exception err)
            {
                // This also catches failures in the DataSet lookups above. A missing table gives a
                // NullReferenceException on Rows, an empty table an IndexOutOfRangeException on
                // Rows[0], and a missing column an ArgumentException. Each arrives as a
                // LogonException with that error as its InnerException.
                throw new LogonException(err.Message, err);
            }
        }

        #endregion

        #region 查询

        /// <summary>
        /// Always returns null. Callers cannot look up an attached page through this interface
        /// member.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {


            // No query runs and the data field is not touched, so this returns null even when the
            // parameterless constructor was used. Whoever uses the result as a DataSet has to test
            // it for null first.
            return null;
        }
        /// <summary>
        /// Always returns null, whatever keys are passed.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {


            // The ArrayList is never read. A null list, an empty list and a list with any number
            // of key values all give the same null result.
            return null;
        }

        /// <summary>
        /// Returns true when at least one E_P_ATTACHEDPAGE row exists for the key of the given
        /// "E_PATHOLOGICALFIRSTPAGE" row.
        /// </summary>
        private bool IsHasAttachedPage(DataRow dr)
        {
            // Called once per changed row from updateEntity1, and from no other method shown in
            // this class. Its answer alone decides whether that row becomes an UPDATE or an
            // INSERT, so an error here must not be read as "false".
            try
            {
                // The count below filters on the same two columns that the upsert's UPDATE uses in
                // its WHERE clause. A count above zero therefore means the following update should
                // match at least one row, provided nothing changes the table between the two
                // statements.
                string sqlstr;
                // Never used; the count comes back through ExecuteScalar instead.
                DataSet resultDataSet = new DataSet();
                // A DBNull INHOSID becomes an empty string and is matched literally.
                string strInHosID = dr["INHOSID"].ToString();//住院ID
                // Throws on DBNull or non-numeric values. The catch rewraps that as a
                // LogonException, so the upsert in updateEntity1 aborts rather than inserting.
                int intCurInHosMark = System.Convert.ToInt32(dr["CURRENTINHOSMARK"]);//住院次数


                // COUNT(*) always returns one row, so a missing page shows up as 0, not as null.
                sqlstr = "SELECT  count(*) FROM " + this._tableName + " WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
                // A new collection is built on each call, so the parameters from one row's check
                // never carry into the next row's. The capacity of 2 matches the two placeholders
                // in the count statement.
                QueryParameterCollection Params = new QueryParameterCollection(2);
                // The key string is made the same way as in deleteEntity, with ToString on the
                // column value. A DBNull INHOSID therefore becomes an empty string in both methods
                // and is compared as that literal text.
                Params.Add("@INHOSID", strInHosID);
                // The count matches on the exact mark. If a page is stored under mark 2 and the
                // row carries mark 3 for the same INHOSID, the count is 0, and updateEntity1
                // inserts a second page under mark 3 instead of updating the existing one.
                Params.Add("@CURRENTINHOSMARK", intCurInHosMark);
                // The scalar's runtime type depends on the provider, such as int or decimal.
                // Convert.ToInt32 below accepts either.
                object m = this.data.ExecuteScalar(sqlstr, Params);

                // string.Concat turns both null and DBNull into an empty string. Either one falls
                // through to false instead of reaching Convert.ToInt32.
                if (!string.IsNullOrEmpty(string.Concat(m)))
                {
                    // A count of 2 or more also returns true. The update then changes every
                    // matching row, and the affected-row check passes.
                    if (System.Convert.ToInt32(m) > 0)
                    {
                        // Worked examples: a scalar of 1 becomes the string "1", which is not
                        // empty, and 1 > 0, so this returns true. A scalar of 0 becomes "0", also
                        // not empty, but fails the > 0 test and falls through to false. A null
                        // scalar never reaches the Convert call.
                        return true;
                    }
                    
                }

                // Reached when the count is 0 or the scalar is null or DBNull.
                return false;                

            }
            catch (Exception err)
            {
                // Database and conversion errors surface as a LogonException. A failed check is
                // never read as "no page exists".
                throw new LogonException(err.Message, err);
            }

        }
        #endregion
        #endregion
    }
}
