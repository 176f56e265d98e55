/*
 * Remotable facade over MedordDetailRules. Every method creates a new rules object per call,
 * forwards its arguments and returns the result. Any failure is rethrown as a LogonException with
 * the original as its inner exception. Nothing is cached between calls.
 */
using System ;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;


namespace BusinessFacade.His.Common {
	/// <summary>
	/// Facade API
	/// 
	/// Server object <ServerObject></ServerObject>
	/// </summary>
	public class MedordDetailFacade:MarshalByRefObject {
		public MedordDetailFacade() {}

		
		//医嘱明细表
		public void insertEntity(DataSet entityData) {	
			try {                
                MedordDetailRules rules = new MedordDetailRules();
                rules.insertEntity(entityData);
			} catch(Exception e) {
				// Rethrowing as LogonException means the rules-layer exception type survives only
				// as InnerException. Callers must inspect it to tell failures apart.
				throw new LogonException(e.Message,e);
			}
		}
		
		//医嘱明细表
		public void updateEntity(DataSet entityData) {	
			try {                
                MedordDetailRules rules = new MedordDetailRules();
                rules.updateEntity(entityData);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//医嘱明细表
		public void deleteEntity(DataSet entityData) {	
			try {                
                MedordDetailRules rules = new MedordDetailRules();
                rules.deleteEntity(entityData);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//医嘱明细表
		public DataSet FindByPrimaryKey(Object strKeyValue) {
			try {
                MedordDetailRules rules = new MedordDetailRules();
				return rules.FindByPrimaryKey(strKeyValue);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//医嘱明细表
		public DataSet FindByPrimaryKey(ArrayList KeyValue) {
			try {
                MedordDetailRules rules = new MedordDetailRules();
				return rules.FindByPrimaryKey(KeyValue);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		

		/// <summary>
		/// 根据医嘱ID查找所有的医嘱字典项目
		/// </summary>
        public DataSet FindAllByMedordID(string MEDORDID) {
			try {
                // MEDORDID is forwarded without trimming or validation.
                MedordDetailRules rules = new MedordDetailRules ();
				return rules.FindAllByMedordID(MEDORDID);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 查找所有的检验项目
		/// </summary>
        public DataSet FindAllCheckitem() {
			try {
                MedordDetailRules rules = new MedordDetailRules ();
				return rules.FindAllCheckitem();
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//医嘱明细表---根据医嘱号查找医嘱项目停止数量
		public int FindSummaryInfoStopNumByMedordID(string MEDORDID) {
			// The int count is returned unchanged. On failure no count is produced, and the
			// wrapped exception is thrown instead.
			try {
                MedordDetailRules rules = new MedordDetailRules ();
				return rules.FindSummaryInfoStopNumByMedordID(MEDORDID);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}

	}
}
