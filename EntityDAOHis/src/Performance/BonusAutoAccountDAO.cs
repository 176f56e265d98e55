/*
 * Holds a database handle, given through the constructor, for a bonus auto-account step that takes
 * a month, form name, form head and code.
 */
using Sylatro.Data;
using EntityData.His.Performance;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Performance {
    public class BonusAutoAccountDAO {
        //数据库
        private IDataAccess data;

        /// <summary>
        /// Leaves data null; only the other constructor sets it.
        /// </summary>
        public BonusAutoAccountDAO() { }

        public BonusAutoAccountDAO(IDataAccess data) {
            this.data = data;
        }

        public void BonusAutoAccount(string bonusMonth, string formsName, string formsHead, string expCode) {
        }
    }
}
