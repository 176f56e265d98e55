/*
 * Clears and re-initialises database tables for a system reset, running every statement through an
 * injected IDataAccess. In one path, GetDsTableName or GetDsTableName2 reads table names from
 * T_TABLE_DICTIONARY joined with the database catalog. The resulting DataSet goes to
 * ResetByVestSystem, which empties each listed table and zeroes its counters, or to
 * ResetByVestSystem2, which zeroes counter columns in a fixed set of tables. ResetByCodeTable
 * handles one code table: it deletes rows (keeping those tied to operators whose code starts with
 * admin), resets counters and reinserts four default rows. ResetPublicBusinessTable deletes
 * outpatient or inpatient invoice and settlement data, and each public method rethrows any failure
 * as a LogonException carrying the original message and inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;


namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// Holds no state except the data access object, so one instance can run any of its methods in
    /// any order; the lookup methods only produce the DataSet that the matching reset method
    /// consumes.
    /// </summary>
    public class CLEARDBFDAO
    {
        /// <summary>
        /// Used by every statement; its DatabaseType chooses the DB2 or Oracle SQL in both lookup
        /// methods. The parameterless constructor leaves it null, and each call then fails inside a
        /// try block and surfaces as a LogonException.
        /// </summary>
        private IDataAccess data;


        public CLEARDBFDAO()
        { }
        public CLEARDBFDAO(IDataAccess data)
        {
            this.data = data;

        }
        /// <summary>
        /// 校验表名，只允许合法的标识符
        /// </summary>
        private static string CheckTableName(string tableName)
        {
            // Table names cannot be bound as query parameters, so a name is checked before it is
            // concatenated into a delete. It must start with a letter or underscore, followed only
            // by letters, digits, _, $, # or dots: "T_OPERATOR" and "SCHEMA.T_X" pass, while null,
            // "", "1ABC" or "A B" throw ArgumentException.
            if (string.IsNullOrEmpty(tableName) || !Regex.IsMatch(tableName, @"^[A-Za-z_][A-Za-z0-9_$#\.]*$"))
            {
                throw new ArgumentException("Invalid table name", "tableName");
            }
            return tableName;
        }
        /// <summary>
        /// 根据维护者标识获取需要初始化的表名
        /// </summary>
        public DataSet GetDsTableName(string typeVestSystem)
        {
            try
            {
                DataSet ds = new DataSet();
                string Command = string.Empty;
                // Only DB2 and Oracle get a query; for any other DatabaseType, Command is still
                // empty when it reaches ExecuteDataset.
                if (data.DatabaseType == DatabaseType.DB2)
                {
                    // Joins the dictionary with the DB2 catalog for tables created by DB2ADMIN,
                    // matching the catalog name against the upper-cased dictionary name, so
                    // returned names are upper case. Only '业务' rows are kept, and because
                    // VESTSYSTEM must differ from '公用' and also equal the argument, passing '公用'
                    // returns no rows.
                    Command = "select SYSIBM.SYSTABLES.NAME as TableName "
          + " From db2admin.T_TABLE_DICTIONARY,SYSIBM.SYSTABLES "
          + " Where SYSIBM.SYSTABLES.CREATOR='DB2ADMIN' "
          + " AND SYSIBM.SYSTABLES.NAME=UPPER(db2admin.T_TABLE_DICTIONARY.tablename) "
          + " and TABLETYPE='业务' and VESTSYSTEM<>'公用' "
          + " and VESTSYSTEM=@VESTSYSTEM";
                }
                else if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Same filter as the DB2 query, but matched against user_tables, so only
                    // tables in the current Oracle schema are returned.
                    Command = "select user_tables.TABLE_NAME as TableName "
                        + " From T_TABLE_DICTIONARY,user_tables "
                        + " Where user_tables.TABLE_NAME=UPPER(T_TABLE_DICTIONARY.tablename) and TABLETYPE='业务'"
                        + " and VESTSYSTEM<>'公用' " + " and VESTSYSTEM=@VESTSYSTEM";
                }

                // The system name is bound as a parameter rather than concatenated, so any string
                // can be passed.
                QueryParameterCollection parmc2 = new QueryParameterCollection(1);
                parmc2.Add("@VESTSYSTEM", typeVestSystem);
                // Fills ds with one table whose single column is TableName, the column
                // ResetByVestSystem reads.
                data.ExecuteDataset(Command, parmc2, ds);
                return ds;

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 按系统清除数据并重置相应的表迭代值
        /// </summary>
        public void ResetByVestSystem(DataSet ds)
        {
            try
            {
                // Expects at least one table in ds, as GetDsTableName produces; with zero rows
                // nothing is touched.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string tableName;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        tableName = dr["TableName"].ToString();
                        // Each table is emptied and both of its counters are reset before the next
                        // row is handled. If one table fails, the loop stops there, and tables
                        // handled earlier stay cleared.
                        deleteNotMaxValueDate(tableName);
                        ResetT_Serialno(tableName);
                        ResetD_Key_MaxValue(tableName);
                    }
                }
            }
            catch (Exception err)
            {
                // Helpers already throw LogonException, so an error from them arrives here wrapped
                // a second time.
                throw new LogonException(err.Message, err);

            }
        }
        /// <summary>
        /// 重置T_SERIALNO表
        /// </summary>
        private void ResetT_Serialno(string tableName)
        {
            try
            {
                // Counters are keyed by table name in OPERATIONMARK; a table with no counter row
                // just updates nothing.
                string Command = "update T_SERIALNO set MAXVALUE=0 where OPERATIONMARK=@OPERATIONMARK";
                QueryParameterCollection parmc2 = new QueryParameterCollection(1);
                parmc2.Add("@OPERATIONMARK", tableName);
                data.ExecuteNonQuery(Command, parmc2);

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 重置D_Key_MaxValue表
        /// </summary>
        private void ResetD_Key_MaxValue(string tableName)
        {
            try
            {
                // Same reset as T_SERIALNO, applied to the second counter table, which is keyed
                // the same way.
                string Command = "update D_Key_MaxValue set MaxNumber=0 where OPERATIONMARK=@OPERATIONMARK";
                QueryParameterCollection parmc2 = new QueryParameterCollection(1);
                parmc2.Add("@OPERATIONMARK", tableName);
                data.ExecuteNonQuery(Command, parmc2);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 删除不按时间迭代的表数据
        /// </summary>
        private void deleteNotMaxValueDate(string tableName)
        {
            try
            {
                // Removes every row of the table; the name is validated first because it is
                // concatenated into the SQL.
                string Command = "delete from " + CheckTableName(tableName);
                data.ExecuteNonQuery(Command);

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }
        /// <summary>
        /// 系统维护，根据维护者标识获取需要初始化的表名
        /// </summary>
        public DataSet GetDsTableName2(string typeVestSystem)
        {
            try
            {
                DataSet ds = new DataSet();
                string Command = string.Empty;
                if (data.DatabaseType == DatabaseType.DB2)
                {
                    // Differs from GetDsTableName by selecting '系统重置' tables and by not excluding
                    // '公用'; the names are again upper case from the catalog.
                    Command = "select SYSIBM.SYSTABLES.NAME as TableName"
      + " From db2admin.T_TABLE_DICTIONARY,SYSIBM.SYSTABLES"
      + " Where SYSIBM.SYSTABLES.CREATOR='DB2ADMIN'"
      + " AND SYSIBM.SYSTABLES.NAME=UPPER(db2admin.T_TABLE_DICTIONARY.tablename)"
      + " and (Locate(rtrim(VESTSYSTEM),V_VESTSYSTEM)>0)"
      + " and TABLETYPE='系统重置' "
      + " and VESTSYSTEM=@VESTSYSTEM";
                }
                else if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Oracle form of the same selection, limited to the current schema's tables.
                    Command =
                        " select user_tables.TABLE_NAME as TableName "
                        + " From T_TABLE_DICTIONARY,user_tables "
                        + " Where user_tables.TABLE_NAME=UPPER(T_TABLE_DICTIONARY.Tablename)" + " and TABLETYPE='系统重置'"
                        + " and VESTSYSTEM=@VESTSYSTEM";
                }


                QueryParameterCollection parmc2 = new QueryParameterCollection(1);
                parmc2.Add("@VESTSYSTEM", typeVestSystem);
                data.ExecuteDataset(Command, parmc2, ds);
                return ds;

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 系统维护，按维护者标识清空按时间迭代的表的数据（初始值包含了应该初始化为0值）
        /// </summary>
        public void ResetByVestSystem2(DataSet ds)
        {
            try
            {
                // Same iteration as ResetByVestSystem, but rows are not deleted: each table only
                // has its counter columns zeroed.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string tableName;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        tableName = dr["TableName"].ToString();
                        deleteMaxValueDate(tableName);

                    }
                }
            }
            catch (Exception err)
            {

                throw new LogonException(err.Message, err);

            }
        }
        /// <summary>
        /// 删除初始化值表数据
        /// </summary>
        private void deleteMaxValueDate(string tableName)
        {
            try
            {
                string Command = string.Empty;
                // Names are compared exactly and in upper case, which matches the catalog names
                // GetDsTableName2 returns. A name outside this list does nothing and raises no
                // error. Because the names are distinct, at most one branch runs per call.
                if (tableName == "D_MAX_ORDER")
                {
                    Command = "update D_Max_Order set MAXVALUE=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "H_INHOS_MAXID")
                {
                    Command = "update H_InHos_MaxID set MAXID=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "P_MAXID")
                {
                    Command = "update P_MaxID set MAXID=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_OPERATIONNO")
                {
                    Command = "update T_OPERATIONNO set MAXVALUE=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_REG_MAXVALUE")
                {
                    Command = "update T_Reg_MaxValue set MAXVALUE=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "E_MAXVALUE")
                {
                    Command = "update E_MAXVALUE set NUM=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "CLINICOPERATIONNO")
                {
                    // Unlike most tables here, which reset MAXVALUE or MAXID, this one and the
                    // next reset a CURRENTVALUE column.
                    Command = "update ClinicOperationNo set CURRENTVALUE=0"; 
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_MEDICARE_OPERATIONNO")
                {
                    Command = "update T_Medicare_OperationNo set CURRENTVALUE=0"; ;
                    data.ExecuteNonQuery(Command);
                }

                if (tableName == "EQ_NUMBERCONTROL")
                {
                    Command = "update EQ_NUMBERCONTROL set MAXNUMBER=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "MTL_NUMBERCONTROL")
                {
                    Command = "update MTL_NUMBERCONTROL set MAXNUMBER=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_OPERATORMAXNO")
                {
                    Command = "update T_OPERATORMAXNO set MAXNO=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "R_REPORTIDANDFIELDIDMAXNO")
                {
                    Command = "update R_REPORTIDANDFIELDIDMAXNO set CURRENTVALUE=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "F_SCHECUL_MAX")
                {
                    // MAX is the column name in this table; the value written is 0 like the
                    // others.
                    Command = "update F_SCHECUL_MAX set MAX=0";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "H_PATIENTBUSINESSID")
                {
                    // This table has two counters, and both are zeroed in one statement.
                    Command = "update H_PatientBusinessID set MAXDETAILACCOUNT=0,MAXBILLID=0";
                    data.ExecuteNonQuery(Command);
                }

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 根据表名重置代码表中数据
        /// </summary>
        public void ResetByCodeTable(string tableName)
        {
            try
            {
                // An empty name skips all four steps. null is not equal to "", so it reaches
                // deleteCodeTableNotRelAdminDate, where CheckTableName throws and the call ends as
                // a LogonException.
                if (tableName != "")
                {
                    // The order matters. Generic code tables are emptied first, and the ten
                    // operator, role and privilege tables and the three public tables reset in
                    // place are skipped there. ResetPublicCodeTable and
                    // deleteBusinessTableNotRelAdminDate then handle their own named tables,
                    // and the defaults are inserted last, into tables that have just been emptied.
                    // Each named table goes through only the branches that match it.
                    this.deleteCodeTableNotRelAdminDate(tableName);
                    this.ResetPublicCodeTable(tableName);
                    this.deleteBusinessTableNotRelAdminDate(tableName);
                    this.InsertCodeTableDate(tableName);
                }
            }
            catch (Exception err)
            {

                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 删除不与Admin相关系的系统代码表数据
        /// </summary>
        private void deleteCodeTableNotRelAdminDate(string tableName)
        {
            // The first ten tables hold operators, roles and rights. A full delete would also remove
            // the admin accounts, so they are left to deleteBusinessTableNotRelAdminDate, which
            // keeps the rows linked to admin. The last three are reset in place by
            // ResetPublicCodeTable, so their rows are kept.
            if (
             tableName != "T_OPERATOR"
            && tableName != "T_OPERATOR_PRIVILEGE"
            && tableName != "T_OPERDATAPRIV"
            && tableName != "T_ROLE"
            && tableName != "T_ROLE_OPERATOR"
            && tableName != "T_ROLE_PRIVILEGE"
            && tableName != "T_TOOLBARS_OPERATOR"
            && tableName != "T_ROLEDATAPRIV"
            && tableName != "T_TOOLBARS_ROLE"
            && tableName != "T_METHODS"
            && tableName != "T_CODEX_NODENO"
            && tableName != "T_LEECHDOM_MAXVALUE"
            && tableName != "H_INHOSRECORDCONFIG")
            {
                try
                {
                    // Any table outside the thirteen names is emptied completely, so a misspelled
                    // admin table name here would lose its admin rows.
                    string Command = "delete from " + CheckTableName(tableName);
                    data.ExecuteNonQuery(Command);

                    // After the delete, the table's T_SERIALNO counter goes back to 0, as in
                    // ResetT_Serialno.
                    QueryParameterCollection parmc2 = new QueryParameterCollection(1);
                    parmc2.Add("@OPERATIONMARK", tableName);
                    string Command2 = "update T_SERIALNO set MAXVALUE=0 where OPERATIONMARK=@OPERATIONMARK";
                    data.ExecuteNonQuery(Command2, parmc2);

                }
                catch (Exception err)
                {
                    throw new LogonException(err.Message, err);
                }
            }
        }
        /// <summary>
        /// 删除不与Admin相关系的业务系统代码表数据
        /// </summary>
        private void deleteBusinessTableNotRelAdminDate(string tableName)
        {
            try
            {
                string Command;
                string Command2;
                // Operators whose CODENO starts with admin survive. Their counter is set to 1, not
                // the 0 that fully emptied tables get.
                if (tableName == "T_OPERATOR")
                {
                    Command = "delete from T_OPERATOR where CODENO not like 'admin%'";
                    data.ExecuteNonQuery(Command);
                 
                    Command2 = "update T_SERIALNO set MAXVALUE=1 where OPERATIONMARK='T_OPERATOR'";
                    data.ExecuteNonQuery(Command2);
                }
                if (tableName == "T_OPERATOR_PRIVILEGE")
                {
                    // Privilege rows survive only for admin operators, found through T_OPERATOR.
                    // That lookup depends on T_OPERATOR still holding those admin rows, which its
                    // own reset keeps.
                    Command = "delete from T_OPERATOR_PRIVILEGE where OPERATORID not in (select OPERATORID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_OPERDATAPRIV")
                {
                    Command = "delete from T_OPERDATAPRIV where OPERATORID not in (select OPERATORID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_ROLE")
                {
                    // Roles survive only if some admin operator's ROLEID points to them, and the
                    // role counter is set to 1 like the operator counter.
                    Command = "delete from T_Role  where ROLEID not in (select ROLEID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                   
                    Command2 = "update T_SERIALNO set MAXVALUE=1 where OPERATIONMARK='T_ROLE'";
                    data.ExecuteNonQuery(Command2);
                }
                if (tableName == "T_ROLE_OPERATOR")
                {
                    Command = "delete from T_ROLE_OPERATOR where OPERATORID not in (select OPERATORID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_ROLE_PRIVILEGE")
                {
                    // Role-keyed tables use the same subquery on admin operators' ROLEID as
                    // T_ROLE, so they keep rows for the roles that T_ROLE keeps.
                    Command = "delete from T_ROLE_PRIVILEGE where ROLEID not in (select ROLEID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }


                if (tableName == "T_TOOLBARS_OPERATOR")
                {
                    Command = "delete from T_TOOLBARS_OPERATOR where OPERATORID  not in (select OPERATORID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_ROLEDATAPRIV")
                {
                    Command = "delete from T_ROLEDATAPRIV where ROLEID  not in (select ROLEID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_TOOLBARS_ROLE")
                {
                    Command = "delete from T_TOOLBARS_ROLE where ROLEID not in (select ROLEID from T_OPERATOR where CODENO like 'admin%')";
                    data.ExecuteNonQuery(Command);
                }
                if (tableName == "T_METHODS")
                {
                    // Only methods of type SYSTEM are kept; this table has no admin filter.
                    Command = "delete from T_METHODS where METHODTYPE<>'SYSTEM'";
                    data.ExecuteNonQuery(Command);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 重置公共业务相关代码表
        /// </summary>
        public void ResetPublicBusinessTable(string type)
        {
            try
            {
                string Command;
                // Only '门诊' and '住院' are handled; any other value deletes nothing. Invoice types
                // are matched by prefix, so '门诊%' matches every type that starts with 门诊.
                if (type == "门诊")
                {

                    Command = "delete from S_DRAW_INVOICE where INVOICETYPE like '门诊%'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_INVOICEUSEDETAIL where INVOICETYPE like '门诊%'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_OPERATOR_INVOICE where INVOICETYPE like '门诊%'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_PATIENT_INFO where codeno='门诊'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_RECKONACCOUNTS where SETTLETYPE='门诊'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_RECKONACCOUNTS_TIME where RECKONACCOUNTSTYPE='门诊'";
                    data.ExecuteNonQuery(Command);
                }
                else if (type == "住院")
                {
                    // Before the inpatient deletions, every bed is marked not in use.
                    string Command2 = "update H_BED_FILE set BEDISUSE=0";
                    data.ExecuteNonQuery(Command2);

                    // Inpatient invoices are split across two prefixes, '出院' and '预交款', and both
                    // are removed from all three invoice tables.
                    Command = "delete from S_DRAW_INVOICE where INVOICETYPE like '出院%' or INVOICETYPE like '预交款%'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_INVOICEUSEDETAIL where INVOICETYPE like '出院%' or INVOICETYPE like '预交款%'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_OPERATOR_INVOICE where INVOICETYPE like '出院%' or INVOICETYPE like '预交款%'";
                    data.ExecuteNonQuery(Command);
                    // Patient info and settlement rows are filtered by an exact type value, not a
                    // prefix.
                    Command = "delete from T_PATIENT_INFO where codeno='住院'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_RECKONACCOUNTS where SETTLETYPE='住院'";
                    data.ExecuteNonQuery(Command);
                    Command = "delete from T_RECKONACCOUNTS_TIME where RECKONACCOUNTSTYPE='住院'";
                    data.ExecuteNonQuery(Command);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 重置公共代码表
        /// </summary>
        /// <param name="table">公共代码表</param>
        private void ResetPublicCodeTable(string table)
        {
            // There is no try block here; ResetByCodeTable's catch wraps any failure. These three
            // tables are the ones excluded from the generic delete, so their rows stay and only a
            // column is reset.
            string Command;
            if (table == "T_CODEX_NODENO")
            {
                Command = "update T_CODEX_NODENO set NODEMAXNO=0";
                data.ExecuteNonQuery(Command);
            }
            if (table == "T_LEECHDOM_MAXVALUE")
            {
                Command = "update T_LEECHDOM_MAXVALUE set MAXVALUE=0";
                data.ExecuteNonQuery(Command);
            }
            if (table == "H_INHOSRECORDCONFIG")
            {
                // This column is set to '1' rather than 0, so every config row is marked usable
                // again.
                Command = "update H_InHosRecordConfig set ISUSEABLE='1'";
                data.ExecuteNonQuery(Command);
            }
        }
        /// <summary>
        /// 插入代码表数据
        /// </summary>
        private void InsertCodeTableDate(string tableName)
        {

            try
            {
                List<string> sqlCollection;

                // Each matching branch inserts four default rows with ids '01' to '04' and then
                // sets the table's T_SERIALNO counter to 4, the number of rows inserted. These
                // inserts assume the table was just emptied by deleteCodeTableNotRelAdminDate;
                // otherwise the fixed ids may clash with rows already there.
                if (tableName == "D_SUMMARY_INFO")
                {
                    sqlCollection = new List<string>();
                    string Command = "insert into D_SUMMARY_INFO(ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO,"
                            + "CHARGEITEM,SUBJECTID,SUMMARY,UNIT,UNITPRICE,"
                            + "FIXEDPRICE,TYPE,REPORTITEM,CHECKITEM,EXPLAIN1,"
                            + "EXPLAIN2,EXPLAIN3,ESPECIALCHECK,ROLLTYPE,CLINICINVOICEID,"
                            + "INHOSINVOICEID,STOPFLAG) values "
                            + "('01','01','XYF','XYF','SAX',"
                            + "'西药费','01','西药费','1',0.0000,"
                            + "0.0000,0,'西药费',' ',' ',"
                            + "' ',' ','0',0,'01',"
                            + "'01',0)";
                    string Command1 = "insert into D_SUMMARY_INFO(ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO,"
                + "CHARGEITEM,SUBJECTID,SUMMARY,UNIT,UNITPRICE,"
                + "FIXEDPRICE,TYPE,REPORTITEM,CHECKITEM,EXPLAIN1,"
                + "EXPLAIN2,EXPLAIN3,ESPECIALCHECK,ROLLTYPE,CLINICINVOICEID,"
                + "INHOSINVOICEID,STOPFLAG) values "
                + "('02','02','ZCY','ZCY','KDA',"
                + "'中成药','02','中成药','1',0.0000,"
                + "0.0000,0,'中成药',' ',' ',"
                + "' ',' ','0',0,'02',"
                + "'02',0)";
                    string Command2 = "insert into D_SUMMARY_INFO(ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO,"
                + "CHARGEITEM,SUBJECTID,SUMMARY,UNIT,UNITPRICE,"
                + "FIXEDPRICE,TYPE,REPORTITEM,CHECKITEM,EXPLAIN1,"
                + "EXPLAIN2,EXPLAIN3,ESPECIALCHECK,ROLLTYPE,CLINICINVOICEID,"
                + "INHOSINVOICEID,STOPFLAG) values "
                + "('03','03','ZCY','ZCY','KAA',"
                + "'中草药','03','中草药','1',0.0000,"
                + "0.0000,0,'中草药',' ',' ',"
                + "' ',' ','0',0,'03',"
                + "'03',0)";

                    string Command3 = "insert into D_SUMMARY_INFO(ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO,"
                + "CHARGEITEM,SUBJECTID,SUMMARY,UNIT,UNITPRICE,"
                + "FIXEDPRICE,TYPE,REPORTITEM,CHECKITEM,EXPLAIN1,"
                + "EXPLAIN2,EXPLAIN3,ESPECIALCHECK,ROLLTYPE,CLINICINVOICEID,"
                + "INHOSINVOICEID,STOPFLAG) values "
                + "('04','04','YCF','YCF','ASX',"
                + "'医材费','04','医材费','1',0.0000,"
                + "0.0000,0,'医材费',' ',' ',"
                + "' ',' ','0',0,'04',"
                + "'04',0)";

                    string Command4 = "update T_SERIALNO set MAXVALUE=4 where OPERATIONMARK='D_SUMMARY_INFO'";

                    // The counter update goes last, so it is reached only if all four inserts
                    // succeed.
                    sqlCollection.AddRange(new string[] { Command, Command1, Command2, Command3, Command4 });
                    // Statements run one at a time in list order. An exception stops at the
                    // failing statement, after earlier ones have already been sent.
                    foreach (string item in sqlCollection)
                    {
                        string sql = item;
                        data.ExecuteNonQuery(sql);
                    }

                }
                if (tableName == "T_ACCOUNTSUBJECT")
                {
                    sqlCollection = new List<string>();
                    string Command = "insert into T_ACCOUNTSUBJECT(ID,PARENTID,SUBJECT,CODENO,SPELLNO,"
                            + "STROKENO,CUSTOMNO,HASCHILD) values "
                            + "('01','01','西药费','01','XYF',"
                            + "'XYF','SAX',0)";
                    string Command1 = "insert into T_ACCOUNTSUBJECT(ID,PARENTID,SUBJECT,CODENO,SPELLNO,"
                + "STROKENO,CUSTOMNO,HASCHILD) values "
                + "('02','02','中成药','02','ZCY',"
                + "'ZCY','KDA',0)";
                    string Command2 = "insert into T_ACCOUNTSUBJECT(ID,PARENTID,SUBJECT,CODENO,SPELLNO,"
    + "STROKENO,CUSTOMNO,HASCHILD) values "
    + "('03','03','中草药','03','ZCY',"
    + "'ZCY','KAA',0)";

                    string Command3 = "insert into T_ACCOUNTSUBJECT(ID,PARENTID,SUBJECT,CODENO,SPELLNO,"
    + "STROKENO,CUSTOMNO,HASCHILD) values "
    + "('04','04','医材费','04','YCF',"
    + "'YCF','ASX',0)";

                    string Command4 = "update T_SERIALNO set MAXVALUE=4 where OPERATIONMARK='T_ACCOUNTSUBJECT'";
                    sqlCollection.AddRange(new string[] { Command, Command1, Command2, Command3, Command4 });
                    foreach (string item in sqlCollection)
                    {
                        string sql = item;
                        data.ExecuteNonQuery(sql);
                    }

                }
                if (tableName == "T_LEECHDOM_CLASS")
                {
                    sqlCollection = new List<string>();
                    string Command = "insert into T_LEECHDOM_CLASS(LEECHDOMCLASSNO,LEECHDOMCLASS,CODENO,SPELLNO,CUSTOMNO,"
                            + "STROKENO) values "
                            + "('01','西药费','01','XYF','XYF',"
                            + "'SAX')";
                    string Command1 = "insert into T_LEECHDOM_CLASS(LEECHDOMCLASSNO,LEECHDOMCLASS,CODENO,SPELLNO,CUSTOMNO,"
                + "STROKENO) values "
                + "('02','中成药','02','ZCY','ZCY',"
                + "'KDA')";
                    string Command2 = "insert into T_LEECHDOM_CLASS(LEECHDOMCLASSNO,LEECHDOMCLASS,CODENO,SPELLNO,CUSTOMNO,"
                + "STROKENO) values "
                + "('03','中草药','03','ZCY','ZCY',"
                + "'KAA')";

                    string Command3 = "insert into T_LEECHDOM_CLASS(LEECHDOMCLASSNO,LEECHDOMCLASS,CODENO,SPELLNO,CUSTOMNO,"
                + "STROKENO) values "
                + "('04','医材费','04','YCF','YCF',"
                + "'ASX')";

                    string Command4 = "update T_SERIALNO set MAXVALUE=4 where OPERATIONMARK='T_LEECHDOM_CLASS'";
                    sqlCollection.AddRange(new string[] { Command, Command1, Command2, Command3, Command4 });
                    foreach (string item in sqlCollection)
                    {
                        string sql = item;
                        data.ExecuteNonQuery(sql);
                    }
                }
                // This comparison and the next one use mixed case, so they match only a name
                // passed in exactly this spelling.
                if (tableName == "T_InHosInvoiceItem")
                {
                    sqlCollection = new List<string>();
                    string Command = "insert into T_InHosInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
                            + "('01','西药费',1)";
                    string Command1 = "insert into T_InHosInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
               + "('02','中成药',2)";
                    string Command2 = "insert into T_InHosInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
                + "('03','中草药',3)";
                    string Command3 = "insert into T_InHosInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
                + "('04','医材费',4)";
                    // The OPERATIONMARK written here is this literal string, which does not equal
                    // the table name compared above.
                    string Command4 = "update T_SERIALNO set MAXVALUE=4 where OPERATIONMARK='T_INHOSINVOICITEM'";
                    sqlCollection.AddRange(new string[] { Command, Command1, Command2, Command3, Command4 });
                    foreach (string item in sqlCollection)
                    {
                        string sql = item;
                        data.ExecuteNonQuery(sql);
                    }
                }
                if (tableName == "T_ClinicInvoiceItem")
                {
                    sqlCollection = new List<string>();
                    string Command = "insert into T_ClinicInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
                            + "('01','西药费',1)";
                    string Command1 = "insert into T_ClinicInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
               + "('02','中成药',2)";
                    string Command2 = "insert into T_ClinicInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
                + "('03','中草药',3)";
                    string Command3 = "insert into T_ClinicInvoiceItem(INVOICEID,INVOICEITEM,ORDERID) values "
                + "('04','医材费',4)";
                    string Command4 = "update T_SERIALNO set MAXVALUE=4 where OPERATIONMARK='T_CLINICINVOICITEM'";
                    sqlCollection.AddRange(new string[] { Command, Command1, Command2, Command3, Command4 });
                    foreach (string item in sqlCollection)
                    {
                        string sql = item;
                        data.ExecuteNonQuery(sql);
                    }
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }


        }
    }
}
