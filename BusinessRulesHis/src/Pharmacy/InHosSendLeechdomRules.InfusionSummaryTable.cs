/*
 * Builds a new, empty in-memory table with one row per INHOSID, holding three text columns and
 * four integer columns.
 */
namespace BusinessRules.His.Pharmacy
{
    using System.Collections;
    using System.Data;

    public partial class InHosSendLeechdomRules
    {
        #region CreateTable 创建表
        public DataTable CreateTable()
        {
            DataTable temptable;
            temptable = new DataTable("T_tempdate");
            temptable.Columns.Add("INHOSID", typeof(string));
            temptable.Columns.Add("OFFICE", typeof(string));
            temptable.Columns.Add("OFFICEBEDID", typeof(string));
            temptable.Columns.Add("PATIENTNAME", typeof(string));
            // Num1 through Num4 are typed int, so any value stored in them must convert to Int32.
            temptable.Columns.Add("Num1", typeof(int));
            temptable.Columns.Add("Num2", typeof(int));
            temptable.Columns.Add("Num3", typeof(int));
            temptable.Columns.Add("Num4", typeof(int));
            //设置这张表的 主碱
            DataColumn dcpk;
            ArrayList fields = new ArrayList();
            dcpk = temptable.Columns["INHOSID"];
            fields.Add(dcpk);
            // Making INHOSID the primary key also makes it unique and non-null, so adding a second
            // row with the same INHOSID throws ConstraintException, and rows can be found with
            // Rows.Find.
            temptable.PrimaryKey = (DataColumn[])fields.ToArray(typeof(DataColumn));

            return temptable;
        }
        #endregion
    }
}
