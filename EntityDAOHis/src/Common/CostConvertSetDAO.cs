/*
 * Keeps the E_COSTCONVERTSET mapping table, which assigns an OWNTYPE category text to charge items
 * (TYPE 1, keyed to D_SUMMARY_INFO) and codex items (TYPE 2, keyed to T_CODEX). GetNew seeds
 * missing items with an empty OWNTYPE, AutoUpdateOwnType fills empty categories from CODENO
 * prefixes, and the UpdateOwnType overloads write hand-edited values back one row at a time.
 * FindAll reads either kind back under the same column names. Every public method rethrows
 * database errors as LogonException.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    public class CostConvertSetDAO
    {
        /// <summary>
        /// Connection used by every query; it is set once by the constructor and never replaced.
        /// </summary>
        private IDataAccess data;
        public CostConvertSetDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// A QueryType of 1 returns charge items whose stopflag is 0. Any other value returns codex
        /// items. Both result shapes expose ITEMID, ITEMNAME, SPELLNO, OWNTYPE, TYPE and SUMMARY,
        /// so callers can bind either one the same way.
        /// </summary>
        public DataSet FindAll(int QueryType)
        {
            try
            {
                // The join also filters on a.TYPE, so an ITEMID that appears under both types
                // comes back only with the branch that matches it.
                string selectString =
                    QueryType == 1 ?
                    @"
                SELECT b.ITEMID ITEMID, b.CHARGEITEM ITEMNAME,b.SPELLNO SPELLNO,a.OWNTYPE OWNTYPE,a.TYPE TYPE,b.SUMMARY SUMMARY 
                FROM E_COSTCONVERTSET a join D_SUMMARY_INFO b on a.ITEMID = b.ITEMID and a.TYPE = 1 where stopflag = 0 "
                    :
                        data.DatabaseType == DatabaseType.SqlServer ?
                        @"SELECT b.LEECHDOMNO ITEMID, b.CURRENCYNAME ITEMNAME,b.SPELLNO SPELLNO,a.OWNTYPE OWNTYPE,a.TYPE TYPE,b.LEECHDOMCLASS SUMMARY 
                FROM E_COSTCONVERTSET a join T_CODEX b on a.ITEMID = b.LEECHDOMNO and a.TYPE = 2  "
                    :
                    @"SELECT b.LEECHDOMNO ITEMID, b.CURRENCYNAME ITEMNAME,b.SPELLNO SPELLNO,a.OWNTYPE OWNTYPE,a.TYPE TYPE,b.LEECHDOMCLASS SUMMARY 
                FROM E_COSTCONVERTSET a join T_CODEX b on a.ITEMID = b.LEECHDOMNO and a.TYPE = 2  ";

                return this.data.ExecuteDataset( selectString.ToString() );
            }
            catch (Exception exp)
            {
                // The original exception is kept as the inner exception, so callers see the
                // database message and keep the stack trace.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Returns true when at least one row was inserted, and false when every candidate item is
        /// already in the table.
        /// </summary>
        public bool GetNew(int SetType)
        {
            try
            {
                // The NOT EXISTS check compares ITEMID only and ignores TYPE. New rows get OWNTYPE
                // '', which AutoUpdateOwnType later treats as unassigned. Codex items whose
                // LEECHDOMCLASS is one of the two listed class values are never seeded.
                string selectString = @"
                insert into E_COSTCONVERTSET" + 
                (SetType == 1 ?
                @"
                --收费项目
                select itemid ITEMID ,'' OWNTYPE ,1 TYPE from D_SUMMARY_INFO a
                where not exists( select * from E_COSTCONVERTSET b where a.ITEMID = b.ITEMID)  " 
                :
                @"
                --药典项目 
                select leechdomno  ITEMID ,'' OWNTYPE ,2  TYPE from T_CODEX a
                where not exists( select * from E_COSTCONVERTSET b where a.LEECHDOMNO = b.ITEMID) AND LEECHDOMCLASS not in ( '中成药','中草药') " 
                );

                return (this.data.ExecuteNonQuery(selectString) > 0 ? true : false) ;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Returns true if any row was touched, including rows set to NULL because no prefix rule
        /// matched them.
        /// </summary>
        public bool AutoUpdateOwnType()
        {
            try
            {
                // Only rows whose OWNTYPE is NULL or '' are updated, so categories entered by hand
                // are never overwritten. The range tests compare strings. For example, CODENO
                // '120305' has left 4 = '1203', which lies between '1201' and '1218' and so picks
                // that branch's name; '1201…' is excluded by the strict > and falls under the LIKE
                // '1201%' branch instead. The same split keeps '3301%' apart from the
                // '3302'–'3316' range.
                string selectString = @"
update  E_COSTCONVERTSET a set OWNTYPE =  (
select newName
from
(
select newitemid, newName from
(
select itemid newitemid, a.CHARGEITEM,a.CODENO, '一般医疗服务费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO like '11%'
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '一般治疗操作费' newName,'1' newType 
from D_SUMMARY_INFO a
where left(a.CODENO,4) > '1201' and left(a.CODENO,4) < '1218'
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '护理费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '1201%'
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '综合医疗服务其他费用' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '13%' or a.CODENO like '14%'
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '病理诊断费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '27%' 
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '实验室诊断费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '25%' or a.CODENO like '26%' 
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '影像学诊断费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '21%' or a.CODENO like '22%' or a.CODENO like '23%' or a.CODENO like '24%' 
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '临床诊断项目诊断费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '31%' or a.CODENO like '32%'  
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '临床物理治疗费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '3401%' 
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '麻醉费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '3301%' 
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '手术费' newName,'1' newType 
from D_SUMMARY_INFO a
where left(a.CODENO,4) > '3301' and left(a.CODENO,4) < '3317' 
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '康复费' newName,'1' newType 
from D_SUMMARY_INFO a
where a.CODENO  like '3402%'
union all
select itemid newitemid, a.CHARGEITEM,a.CODENO, '中医治疗费' newName,'1' newType 
from D_SUMMARY_INFO a
where left(a.CODENO,2) > '40' and left(a.CODENO,2) < '49' ) as b ) as c where a.ITEMID = c.newitemid
)
where a.OWNTYPE is null or a.OWNTYPE = ''
";
                return (this.data.ExecuteNonQuery(selectString) > 0 ? true : false);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Sets OWNTYPE for one item of the given TYPE. Returns true only when exactly one row
        /// changed, so a missing item, or more than one matching row, gives false.
        /// </summary>
        public bool UpdateOwnType(string ItemID ,int Type , string UpdateOwnType)
        {
            try
            {
                // Both text values pass through EscapeSqlText before they are placed in quotes.
                // Type is an int, so it is concatenated unquoted.
                string selectString = @"update E_COSTCONVERTSET set OWNTYPE = '" + EscapeSqlText(UpdateOwnType) + @"'
                  where ITEMID = '" + EscapeSqlText(ItemID) + @"' and TYPE = " + Type;
                return (this.data.ExecuteNonQuery(selectString) == 1 ? true : false);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal: a'b becomes a''b.
        /// Null passes through, and string concatenation then turns it into an empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes back only rows whose state is Modified. Added and Deleted rows are ignored. A
        /// table with no changes returns true.
        /// </summary>
        public bool UpdateOwnType(DataTable dt)
        {
            bool result = true;
            if (dt.GetChanges() != null)
            {
                // Because of the short-circuit &&, once one row fails the remaining rows are not
                // sent. TYPE must parse as an int, or int.Parse throws; that exception is not
                // wrapped, since this overload has no try.
                foreach (DataRow dr in dt.GetChanges().Rows)
                    if (dr.RowState == DataRowState.Modified)
                        result = result && this.UpdateOwnType(dr["ITEMID"].ToString(), int.Parse(dr["TYPE"].ToString()), dr["OWNTYPE"].ToString());
            }
            return result;
        }

    }
}
