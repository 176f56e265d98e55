/*
 * Clears stored data for a list of systems and a list of code tables, each passed as a
 * comma-separated string. SystemReset runs the system pass first and the code-table pass second on
 * the caller's IDataAccess. It opens no connection or transaction of its own. Each system code
 * gets its base tables cleared and then two lookup-and-reset steps; each code-table name gets one
 * DAO reset.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ReportDesign;
namespace BusinessRules.His.ReportDesign
{
    public class CLEARDBFRules
    {
        public CLEARDBFRules()
        {

        }

        public void SystemReset(IDataAccess data ,string V_VESTSYSTEM, string V_CODETABLE)
        {

            try
            {

                // A failure in the system pass leaves the try block at once, so the code-table
                // pass is skipped.
                ResetByVestSystem(data, V_VESTSYSTEM);
                ResetByCodeTable(data, V_CODETABLE);

            }
            catch (Exception e)
            {
                // Errors from ResetByVestSystem arrive here already wrapped, so they end up as a
                // LogonException inside another LogonException.
                throw new LogonException(e.Message, e);
            }

        }



        #region 系统复位处理

        private void ResetByVestSystem(IDataAccess data , string V_VESTSYSTEM)
        {
            //        如果传入的不是空集，
            //			循环各项系统
            try
            {


                if (V_VESTSYSTEM != "")
                {


                    // RemoveEmptyEntries drops empty pieces, so "A,,B," yields two entries; a
                    // piece made only of spaces is kept as it stands.
                    string[] ArrayA = V_VESTSYSTEM.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ArrayA.Length > 0)
                    {
                        CLEARDBFDAO cleardbf = new CLEARDBFDAO(data);

                        for (int i = 0; i < ArrayA.Length; i++)
                        {
                            string V_TableName = ArrayA[i].ToString();
                            //	1，根据系统代号清除基础数据表
                            cleardbf.ResetPublicBusinessTable(V_TableName);

                            //	2，清除财务数据系统的业务台帐
                            DataSet ds = new DataSet();

                            // Each step pairs a lookup with a reset: the DataSet returned here is
                            // passed whole to ResetByVestSystem, and the second lookup feeds
                            // ResetByVestSystem2 in the same way.
                            ds = cleardbf.GetDsTableName(V_TableName);

                            cleardbf.ResetByVestSystem(ds);



                            //	3，清除数据库的操作流水日志
                            DataSet ds1 = new DataSet();

                            ds1 = cleardbf.GetDsTableName2(V_TableName);
                            cleardbf.ResetByVestSystem2(ds1);


                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }


        }

        private void ResetByCodeTable(IDataAccess data, string V_CODETABLE)
        {

            //        如果传入的不是空集，
            //			循环各项系统
            if (V_CODETABLE != "")
            {


                string[] ArrayA = V_CODETABLE.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                CLEARDBFDAO cleardbf = new CLEARDBFDAO(data);
                if (ArrayA.Length > 0)
                {

                    for (int i = 0; i < ArrayA.Length; i++)
                    {
                        string V_TableName = ArrayA[i].ToString();
                        //	1，根据系统代号清除基础数据表
                        cleardbf.ResetByCodeTable(V_TableName);






                    }
                }

            }

        }

        #endregion


    }
}
