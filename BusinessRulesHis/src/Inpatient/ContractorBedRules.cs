/*
 * Coordinates contract-bed records with the roll-fee rows and bed state they affect, using
 * ContractorBedDAO, InHosRollFeeDAO, BedRollItemDAO and BedFileDAO. insertEntity turns the
 * caller's rows into roll-fee rows plus one H_CONTRACTOR_BED record keyed by a new zero-padded
 * serial number, writes both, then sets the bed state to 1. updateMarkByCid works the other way:
 * it updates the record's mark by CID, deletes the patient's roll-fee rows for the bed and sets
 * the bed state to 0. Each method opens its own connection and closes it in finally, and the
 * writing methods group all their DAO calls in one SingleTransaction so they commit or roll back
 * together. The remaining methods pass straight through to ContractorBedDAO, and every failure
 * inside a try is rethrown as LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;


namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// The class has no fields, so each call's connection, transaction and DAOs exist only for that
    /// call.
    /// </summary>
    public class ContractorBedRules
    {
        public ContractorBedRules()
        {
        }
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entityData">实体DataSet</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // The transaction is begun before anything is read or written, so the serial-number
            // lookup and all three writes below share this connection under it.
            trans.Begin();

            // If entityData.Tables[0] has no rows, the loop adds nothing and the first Rows[0]
            // access below throws. The catch then rolls back and rethrows it as LogonException, so
            // nothing is written.
            try
            {
                
                //插入滚床临时表
                EntityData.His.Inpatient.InHosRollFeeData rollData = new EntityData.His.Inpatient.InHosRollFeeData();
            
                // Each input row becomes one H_INHOS_ROLLFEE row, so N input rows give N roll-fee
                // rows. The input table must carry every column read here, or the indexer throws
                // and the whole insert rolls back.
                foreach (System.Data.DataRow Row in entityData.Tables[0].Rows)
                {
                    // NewRow only creates a row with the table's schema; the row is not in the
                    // table until the Add at the end of the loop body.
                    System.Data.DataRow rollRow = rollData.Tables["H_INHOS_ROLLFEE"].NewRow();
                    rollRow["INHOSID"]=Row["INHOSID"];
                    rollRow["CURRENTINHOSMARK"] = Row["CURRENTINHOSMARK"];
                    rollRow["CHARGEITEMID"] = Row["CHARGEITEMID"];
                    rollRow["CHARGEITEM"] = Row["CHARGEITEM"];
                    rollRow["UNIT"] = Row["UNIT"];
                    rollRow["PRICE"] =Row["PRICE"];
                    // The input's CONTRACTORTIME is stored as the roll-fee row's
                    // COUNTPRICEENDDATE; the input has no separate end-date column.
                    rollRow["COUNTPRICEENDDATE"] = Row["CONTRACTORTIME"];
                    rollRow["BEDID"] = Row["BEDID"];
                    rollData.Tables[0].Rows.Add(rollRow);
                }
                // The serial number is fetched for H_CONTRACTOR_BED through the same data
                // connection, after the roll-fee rows are built in memory but before any write.
                string CID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data,"H_CONTRACTOR_BED");//任务号
                //左补0 至 10 位
                CID = CID.PadLeft(10, '0');
               // Only one contract-bed record is created per call, however many input rows there
               // are.
               EntityData.His.Inpatient.ContractorBedData conData = new EntityData.His.Inpatient.ContractorBedData();

               System.Data.DataRow conRow= conData.Tables["H_CONTRACTOR_BED"].NewRow();
               // CID is the padded serial: for example "57" becomes "0000000057". A value of 10 or
               // more characters is kept as it is, because PadLeft never truncates.
               conRow["CID"] = CID;
               // All header fields come from the first input row only. OFFICEID, OPERATORID, MARK
               // and the other header values in later rows are ignored, so the caller has to put
               // them on row 0.
               conRow["INHOSID"] =entityData.Tables[0].Rows[0]["INHOSID"];
               conRow["BEDID"] = entityData.Tables[0].Rows[0]["BEDID"];
               conRow["OFFICEID"] =entityData.Tables[0].Rows[0]["OFFICEID"];
               conRow["OPERATORDATE"] =entityData.Tables[0].Rows[0]["OPERATORDATE"];
               conRow["OPERATORID"] =entityData.Tables[0].Rows[0]["OPERATORID"];
               conRow["MARK"] = entityData.Tables[0].Rows[0]["MARK"];
               conRow["CONTRACTORTIME"] = entityData.Tables[0].Rows[0]["CONTRACTORTIME"];
               conData.Tables[0].Rows.Add(conRow);

                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);

                //插入协议床费申请
                myDAO.insertEntity(conData);
                // Roll-fee rows are written only after the contract record insert has returned.
                // Both DAOs share data, so if this step throws, the contract insert is rolled back
                // as well.
                EntityDAO.His.Inpatient.InHosRollFeeDAO rollDAO = new EntityDAO.His.Inpatient.InHosRollFeeDAO(data);

                rollDAO.insertContractorBedEntity(rollData);
                EntityDAO.His.Common.BedFileDAO bedDAO = new EntityDAO.His.Common.BedFileDAO(data);
                // OFFICEID and BEDID are read back from the new contract row, which means from
                // input row 0, and the bed state is set to 1. This is the last write, so a failure
                // here also undoes both inserts.
                bedDAO.updateBedState(conData.Tables[0].Rows[0]["OFFICEID"].ToString(), conData.Tables[0].Rows[0]["BEDID"].ToString(), 1);
                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// Ends a contract bed in one transaction: it updates the mark of the record with this Cid,
        /// removes the patient's roll-fee rows for the charge items linked to BedId, and sets that
        /// bed's state to 0 in OfficeId. Cid, BedId, inHosId and OfficeId are each used separately,
        /// so the caller has to pass values that belong to the same contract.
        /// </summary>
        public void updateMarkByCid(string Cid, string BedId, string inHosId, string inHosMarkID, string OfficeId)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            trans.Begin();

            try
            {



                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);

                //更新协议床费申请标记
                myDAO.updateMarkByCid(Cid);
                // The charge items to delete come from BedRollItemDAO.GetBedIDbyData for BedId,
                // not from the contract record itself.
                EntityDAO.His.Common.BedRollItemDAO bedrollDAO = new EntityDAO.His.Common.BedRollItemDAO(data);
                DataSet itemDS = bedrollDAO.GetBedIDbyData(BedId);
                EntityDAO.His.Inpatient.InHosRollFeeDAO rollDAO = new EntityDAO.His.Inpatient.InHosRollFeeDAO(data); 
                // There is one delete per charge item: a bed with three rows in itemDS issues
                // three delEntity calls, each keyed by inHosId, that row's CHARGEITEMID and BedId.
                // With no rows the loop does nothing, and the bed state is still reset below.
                foreach (System.Data.DataRow Row in itemDS.Tables[0].Rows)
                {
                    rollDAO.delEntity(inHosId, Row["CHARGEITEMID"].ToString(), BedId);
                }

                EntityDAO.His.Common.BedFileDAO bedDAO = new EntityDAO.His.Common.BedFileDAO(data);
                // The bed state is reset last, inside the same transaction, so it is committed
                // only together with the mark update and the roll-fee deletes.
                bedDAO.updateBedState(OfficeId, BedId, 0);


                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData">实体DataSet</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // This is a plain update of contract-bed rows through the DAO; unlike insertEntity, it
            // does not touch roll-fee rows or the bed state.
            trans.Begin();

            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);
     
                //更新实体
                myDAO.updateEntity(entityData);

                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData">实体DataSet</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // Deleting contract-bed rows here also leaves roll-fee rows and bed state unchanged;
            // updateMarkByCid is the path that also clears those.
            trans.Begin();

            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);
	
                //删除实体
                myDAO.deleteEntity(entityData);

                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键获取数据集
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();
	
            // This read by one key starts no transaction; the DataSet is obtained before the
            // finally closes the connection.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);

                //根据主键查询返回实体数据集
                return myDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception e)
            {
                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键获取数据集
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();
	
            // Works like the single-key lookup, with the key parts given as an ArrayList and
            // passed on unchanged.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);

                //根据主键查询返回实体数据集
                return myDAO.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception e)
            {
                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }

        /// <summary>
        /// Returns whatever ContractorBedDAO.GetRollFeeByInHosID gives for one inpatient ID, read
        /// without a transaction on a connection opened and closed within this call.
        /// </summary>
        public System.Data.DataSet GetRollFeeByInHosID(string InHosID)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();

            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);

                //查询返回实体数据集
                return myDAO.GetRollFeeByInHosID(InHosID);
            }
            catch (System.Exception e)
            {
                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 科室协议床位查询
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindByInOfficeID(string officeid)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();

            // One officeid goes in and the DAO's DataSet comes out; any error is rethrown as
            // LogonException with the original kept as inner exception.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.ContractorBedDAO myDAO = new EntityDAO.His.Inpatient.ContractorBedDAO(data);

                //查询返回实体数据集
                return myDAO.FindByInOfficeID(officeid);
            }
            catch (System.Exception e)
            {
                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
     }
}
