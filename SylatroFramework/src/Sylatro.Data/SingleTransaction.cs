/*
 * Wraps one IDbTransaction from an IDataAccess behind Begin, Commit and Rollback. Begin stores the
 * transaction. Commit and Rollback act on it and then clear the field, so after either one, the
 * other does nothing until Begin is called again.
 */
using System.Data;

namespace Sylatro.Data
{
    /// <summary>
    /// 事务：Begin开始，Commit提交，Rollback回滚
    /// </summary>
    public interface ITransaction
    {
        void Begin();
        void Commit();
        void Rollback();
    }

    /// <summary>
    /// 事务的基类
    /// </summary>
    public abstract class Transaction : ITransaction
    {
        public abstract void Begin();
        public abstract void Commit();
        public abstract void Rollback();
    }

    /// <summary>
    /// 一个数据访问对象上的单一事务
    /// </summary>
    public class SingleTransaction : Transaction
    {
        private IDataAccess dataAccess;
        private IDbTransaction transaction;

        public SingleTransaction(IDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
        }

        /// <summary>
        /// 开始事务，连接须已打开
        /// </summary>
        public override void Begin()
        {
            // A second Begin overwrites the stored transaction without committing or rolling back
            // the first one.
            transaction = dataAccess.BeginTransaction();
        }

        public override void Commit()
        {
            if (transaction != null)
            {
                transaction.Commit();
                // The field is cleared only after Commit returns. If Commit throws, Rollback can
                // still reach the transaction.
                transaction = null;
            }
        }

        /// <summary>
        /// 回滚事务；事务已结束或未开始时不做任何事
        /// </summary>
        public override void Rollback()
        {
            // The provider call is skipped when Connection is null, which ADO.NET transactions
            // commonly report once they are completed.
            if (transaction != null && transaction.Connection != null)
            {
                transaction.Rollback();
            }
            // The field is cleared whether or not a rollback ran.
            transaction = null;
        }
    }
}
