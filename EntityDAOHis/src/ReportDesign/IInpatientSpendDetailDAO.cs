/*
 * Declares data access for an inpatient spending report: Init takes an id and a time range, and
 * nine query members each return a DataSet, grouped into three sets of three for expenses,
 * medicines and non-detailed medicines.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.ReportDesign
{
    public interface IInpatientSpendDetailDAO
    {
        void Init(string id, DateTime startTime, DateTime endTime);

        DataSet ExpenseDetailShowZero();

        DataSet ExpenseDetailNotShowZero();

        DataSet ExpenseDetailNotRefund();


        #region 药品消费


        DataSet LeechdomDetailShopZero();

        DataSet LeechdomDetailNotShopZero();

        DataSet LeechdomDetailNotRefund();



        #endregion



        #region 不详细显示药品清单




        DataSet LeechdomNotDetailShopZero();

        DataSet LeechdomNotDetailNotShopZero();

        DataSet LeechdomNotDetailNotRefund();

        #endregion
    }
}
