/*
 * Reads and writes rows of the H_HOSTRANSFERCHARGEUPVOUCHER table through one IDataAccess, keyed
 * by CHARGEUPID, with DataSets whose table carries that same name. Inserts and deletes run one
 * fixed statement for every row, and updateEntity picks INSERT, DELETE or UPDATE from each changed
 * row's RowState. Each ParamField ties a statement parameter to the row column of the same name.
 * The read methods return a new HosTransferChargeUpVoucherData filled with all columns, either by
 * CHARGEUPID or by voucher type and collect date. Any failure is rethrown as a LogonException
 * wrapping the original exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    public class HosTransferChargeUpVoucherDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Stays null if the parameterless constructor is used, in which case every call that
        /// reaches the database ends in a LogonException.
        /// </summary>
        IDataAccess data;
        public HosTransferChargeUpVoucherDAO()
        { }
        /// <summary>
        /// The injected data access decides the connection and any transaction, so a batch of row
        /// writes here commits or fails according to how the caller set that object up.
        /// </summary>
        public HosTransferChargeUpVoucherDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Inserts every row of the table regardless of RowState; the eight parameters require the
        /// rows to hold all eight columns named in the statement.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = "INSERT INTO H_HOSTRANSFERCHARGEUPVOUCHER (VOUCHERTYPE,COLLECTDATE,MONEY,PRESENTPERIODBALANCE,CHARGEUPID,VOUCHERNO,OPERATEDATE,OPERATORID) values (@VOUCHERTYPE,@COLLECTDATE,@MONEY,@PRESENTPERIODBALANCE,@CHARGEUPID,@VOUCHERNO,@OPERATEDATE,@OPERATORID)";
                sql.ParamFields = new ParamField[] { 
					new ParamField("@VOUCHERTYPE","VOUCHERTYPE"),
					new ParamField("@COLLECTDATE","COLLECTDATE"),
					new ParamField("@MONEY","MONEY"),
					new ParamField("@PRESENTPERIODBALANCE","PRESENTPERIODBALANCE"),
					new ParamField("@CHARGEUPID","CHARGEUPID"),
					new ParamField("@VOUCHERNO","VOUCHERNO"),
					new ParamField("@OPERATEDATE","OPERATEDATE"),
					new ParamField("@OPERATORID","OPERATORID")};
                foreach (DataRow one in entityData.Tables["H_HOSTRANSFERCHARGEUPVOUCHER"].Rows)
                {
                    data.ExecuteNonQuery(one, sql);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only the rows returned by GetChanges are written; when nothing changed, GetChanges gives
        /// null and the method returns at once.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // The shared SqlStruct is fully reassigned in each case before use, so statements
                // from earlier rows never leak into later ones.
                SqlStruct sql = new SqlStruct();
                //
                // 循环处理
                //
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                    return;
                foreach (DataRow un in changes.Tables["H_HOSTRANSFERCHARGEUPVOUCHER"].Rows)
                {
                    // Unchanged rows fall through the switch with no statement run.
                    switch (un.RowState)
                    {
                        // 新增
                        case DataRowState.Added:
                            sql.SqlString = "INSERT INTO H_HOSTRANSFERCHARGEUPVOUCHER (VOUCHERTYPE,COLLECTDATE,MONEY,PRESENTPERIODBALANCE,CHARGEUPID,VOUCHERNO,OPERATEDATE,OPERATORID) values (@VOUCHERTYPE,@COLLECTDATE,@MONEY,@PRESENTPERIODBALANCE,@CHARGEUPID,@VOUCHERNO,@OPERATEDATE,@OPERATORID)";
                            sql.ParamFields = new ParamField[] { 
					new ParamField("@VOUCHERTYPE","VOUCHERTYPE"),
					new ParamField("@COLLECTDATE","COLLECTDATE"),
					new ParamField("@MONEY","MONEY"),
					new ParamField("@PRESENTPERIODBALANCE","PRESENTPERIODBALANCE"),
					new ParamField("@CHARGEUPID","CHARGEUPID"),
					new ParamField("@VOUCHERNO","VOUCHERNO"),
					new ParamField("@OPERATEDATE","OPERATEDATE"),
					new ParamField("@OPERATORID","OPERATORID")};
                            data.ExecuteNonQuery(un, sql);
                            break;
                        case DataRowState.Deleted:
                            sql.SqlString = "DELETE FROM H_HOSTRANSFERCHARGEUPVOUCHER WHERE CHARGEUPID=@CHARGEUPID";
                            sql.ParamFields = new ParamField[] { new ParamField("@CHARGEUPID", "CHARGEUPID") };
                            // A Deleted row's values cannot be read, so RejectChanges restores
                            // this row in the change copy to expose CHARGEUPID; the caller's own
                            // DataSet keeps its row marked Deleted.
                            un.RejectChanges();
                            data.ExecuteNonQuery(un, sql);
                            break;
                        case DataRowState.Modified:
                            // CHARGEUPID is not updated; it only picks the row, while the other
                            // seven columns are overwritten from the row's current values.
                            sql.SqlString = "UPDATE H_HOSTRANSFERCHARGEUPVOUCHER SET VOUCHERTYPE=@VOUCHERTYPE,COLLECTDATE=@COLLECTDATE,MONEY=@MONEY,PRESENTPERIODBALANCE=@PRESENTPERIODBALANCE,VOUCHERNO=@VOUCHERNO,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID WHERE CHARGEUPID=@CHARGEUPID";
                            sql.ParamFields = new ParamField[] { 
					new ParamField("@VOUCHERTYPE","VOUCHERTYPE"),
					new ParamField("@COLLECTDATE","COLLECTDATE"),
					new ParamField("@MONEY","MONEY"),
					new ParamField("@PRESENTPERIODBALANCE","PRESENTPERIODBALANCE"),
					new ParamField("@VOUCHERNO","VOUCHERNO"),
					new ParamField("@CHARGEUPID","CHARGEUPID"),
					new ParamField("@OPERATEDATE","OPERATEDATE"),
					new ParamField("@OPERATORID","OPERATORID")};
                            data.ExecuteNonQuery(un, sql);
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
        /// Runs one DELETE per row using that row's CHARGEUPID, for every row in the table whatever
        /// its RowState.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = "DELETE FROM H_HOSTRANSFERCHARGEUPVOUCHER WHERE CHARGEUPID=@CHARGEUPID";
                sql.ParamFields = new ParamField[] { new ParamField("@CHARGEUPID", "CHARGEUPID") };
                foreach (DataRow one in entityData.Tables["H_HOSTRANSFERCHARGEUPVOUCHER"].Rows)
                {
                    data.ExecuteNonQuery(one, sql);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns a new HosTransferChargeUpVoucherData filled from SELECT *, so its columns follow
        /// the table as it currently exists; the object is returned even when no row matches.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection p;

                EntityData.His.Inpatient.HosTransferChargeUpVoucherData entityData = new EntityData.His.Inpatient.HosTransferChargeUpVoucherData();
                strSQL = "SELECT * from H_HOSTRANSFERCHARGEUPVOUCHER WHERE CHARGEUPID=@CHARGEUPID";
                p = new QueryParameterCollection(1);
                p.Add("@CHARGEUPID", strKeyValue);
                data.ExecuteDataset(strSQL, p, entityData, "H_HOSTRANSFERCHARGEUPVOUCHER");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes CHARGEUPID from element 0 only; an empty list throws an out-of-range error that is
        /// rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection p;

                EntityData.His.Inpatient.HosTransferChargeUpVoucherData entityData = new EntityData.His.Inpatient.HosTransferChargeUpVoucherData();
                strSQL = "SELECT * from H_HOSTRANSFERCHARGEUPVOUCHER WHERE CHARGEUPID=@CHARGEUPID";
                p = new QueryParameterCollection(1);
                p.Add("@CHARGEUPID", KeyValue[0]);
                data.ExecuteDataset(strSQL, p, entityData, "H_HOSTRANSFERCHARGEUPVOUCHER");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Looks up vouchers of one type collected on one date and returns them in a new data
        /// object, possibly with no matching rows.
        /// </summary>
        public DataSet FindTransferChargeInfo(string voucherType, DateTime collectDate)
        {
            try
            { 
                string strSQL = "";
                QueryParameterCollection p;
                EntityData.His.Inpatient.HosTransferChargeUpVoucherData entityData = new EntityData.His.Inpatient.HosTransferChargeUpVoucherData();
                // COLLECTDATE is compared by plain equality with the DateTime passed in, so its
                // time part must match too: a value of midnight matches only rows stored at
                // midnight on that day.
                strSQL = "SELECT * FROM H_HOSTRANSFERCHARGEUPVOUCHER WHERE VOUCHERTYPE = :VOUCHERTYPE AND COLLECTDATE = :COLLECTDATE";
                p = new QueryParameterCollection(2);
                p.Add(":VOUCHERTYPE",voucherType);
                p.Add(":COLLECTDATE",collectDate);
                data.ExecuteDataset(strSQL, p, entityData, "H_HOSTRANSFERCHARGEUPVOUCHER");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
          
        }

    }//end class
}
