/*
 * Exposes invoice-allocation operations as a remotable facade. Each public method builds a fresh
 * DrawInvoiceRules, forwards its arguments unchanged and returns whatever that rules object
 * returns. The class has no fields, so calls share no state and can come in any order. Every
 * exception from the rules layer is rethrown as a LogonException that keeps the original message
 * and holds the original exception as its inner exception.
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
	public class DrawInvoiceFacade:MarshalByRefObject {
		/// <summary>
		/// Deriving from MarshalByRefObject lets a client hold a proxy, so these methods run where
		/// the object lives. The empty constructor leaves nothing to set up.
		/// </summary>
		public DrawInvoiceFacade() {}

		
		//发票分配表
		public void insertEntity(DataSet enDrawInvoice,DataSet enOperatorInvoice) {	
			// Both DataSets go to the rules layer in a single call, so any ordering between the
			// draw and operator records is handled there, not here.
			try {                
                DrawInvoiceRules rules = new DrawInvoiceRules();
                rules.insertEntity(enDrawInvoice, enOperatorInvoice);
			} catch(Exception e) {
				// Passing e as the inner exception keeps the original type and stack trace
				// reachable through InnerException. A catch for the inner type alone will not
				// match this.
				throw new LogonException(e.Message,e);
			}
		}
		

        
		
		//发票分配表
		public void updateEntity(DataSet enDrawInvoice,DataSet enOperatorInvoice) {	
			try {                
                DrawInvoiceRules rules = new DrawInvoiceRules();
                rules.updateEntity(enDrawInvoice, enOperatorInvoice);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//发票分配表
		public void deleteEntity(DataSet entityData) {	
			try {                
                DrawInvoiceRules rules = new DrawInvoiceRules();
                rules.deleteEntity(entityData);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//发票分配表
		public DataSet FindByPrimaryKey(Object strKeyValue) {
			try {
                DrawInvoiceRules rules = new DrawInvoiceRules();
				return rules.FindByPrimaryKey(strKeyValue);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//发票分配表
		public DataSet FindByPrimaryKey(ArrayList KeyValue) {
			try {
                DrawInvoiceRules rules = new DrawInvoiceRules();
				return rules.FindByPrimaryKey(KeyValue);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//发票分配表---根据发票类型查找对应的金额信息
        public DataSet FindAllByInvoiceType(string InvoiceType) {
			try {
                DrawInvoiceRules rules = new DrawInvoiceRules();
				return rules.FindAllByInvoiceType(InvoiceType);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//发票分配表--查找所有记录
		public DataSet FindAll() {
			try {
                DrawInvoiceRules rules = new DrawInvoiceRules();
				return rules.FindAll();
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}

        public bool CheckRecord(string strBeginNo,string strEndNo,string strInvoiceType) {
            try
            {
                DrawInvoiceRules rules = new DrawInvoiceRules();
                return rules.CheckRecord(strBeginNo, strEndNo, strInvoiceType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Differs from the three-argument CheckRecord only by also forwarding strID. The bool
        /// comes straight from the rules layer.
        /// </summary>
        public bool CheckRecord(string strBeginNo, string strEndNo, string strInvoiceType, string strID)
        {
            try
            {
                DrawInvoiceRules rules = new DrawInvoiceRules();
                return rules.CheckRecord(strBeginNo, strEndNo, strInvoiceType, strID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindOperatorAndInvoiceType(string operatorID, string InvoiceType)
        {
            try
            {
                DrawInvoiceRules rules = new DrawInvoiceRules();
                return rules.FindOperatorAndInvoiceType(operatorID, InvoiceType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

	}
}
