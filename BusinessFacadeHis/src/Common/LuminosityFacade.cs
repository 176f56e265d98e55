/*
 * Holds two remotable facades, LuminosityFacade and EPadControlTypeFacade, each forwarding to its
 * own rules class. Every call constructs a new rules object, passes the arguments through
 * untouched and returns the result. No state carries between calls, and the calls may come in any
 * order. Any exception is rethrown as a LogonException that keeps the message and nests the
 * original. The two classes share no data; they only follow the same pattern.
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
	public class LuminosityFacade:MarshalByRefObject {
		/// <summary>
		/// Nothing to initialise. MarshalByRefObject lets the instance be reached through a
		/// remoting proxy, and each member creates its own LuminosityRules.
		/// </summary>
		public LuminosityFacade() {}

		
		//主眼底表
		public void insertEntity(DataSet entityData) {	
			try {                
                LuminosityRules rules = new LuminosityRules();
                rules.insertEntity(entityData);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//主眼底表
		public void updateEntity(DataSet entityData) {	
			try {                
                LuminosityRules rules = new LuminosityRules();
                rules.updateEntity(entityData);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//主眼底表
		public void deleteEntity(DataSet entityData) {	
			try {                
                LuminosityRules rules = new LuminosityRules();
                rules.deleteEntity(entityData);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//主眼底表
		public DataSet FindByPrimaryKey(Object strKeyValue) {
			try {
                LuminosityRules rules = new LuminosityRules();
				return rules.FindByPrimaryKey(strKeyValue);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//主眼底表
		public DataSet FindByPrimaryKey(ArrayList KeyValue) {
			try {
                LuminosityRules rules = new LuminosityRules();
				return rules.FindByPrimaryKey(KeyValue);
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}
		
		//主眼底表
		public DataSet FindAll() {
			try {
                LuminosityRules rules = new LuminosityRules();

                return rules.FindAll();
			} catch(Exception e) {
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// Both strings are passed as given. Parsing and matching of the diopter and astigmometer
        /// values, and the result for empty or null input, are left to LuminosityRules.
        /// </summary>
        public DataSet FindLuminosityInfo(string diopter, string astigmometer) {
            try {

                LuminosityRules rules = new LuminosityRules();

                return rules.FindLuminosityInfo(diopter, astigmometer);
            } catch (Exception e) {
                // Same wrapping as the other members, so callers see a LogonException even when
                // the lookup itself failed for an unrelated reason.
                throw new LogonException(e.Message, e);
            }
        }

	}


    //电子眼底用法控制表
    public class EPadControlTypeFacade : MarshalByRefObject {
        /// <summary>
        /// Instances hold no fields, so one proxy can serve any sequence of calls.
        /// </summary>
        public EPadControlTypeFacade() { }


        //电子眼底控制信息表
        public void insertEntity(DataSet entityData) {
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();
                rules.insertEntity(entityData);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        //电子眼底控制信息表
        public void updateEntity(DataSet entityData) {
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();
                rules.updateEntity(entityData);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        //电子眼底控制信息表
        public void deleteEntity(DataSet entityData) {
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();
                rules.deleteEntity(entityData);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        //电子眼底控制信息表
        public DataSet FindByPrimaryKey(Object strKeyValue) {
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();
                return rules.FindByPrimaryKey(strKeyValue);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        //电子眼底控制信息表
        public DataSet FindByPrimaryKey(ArrayList KeyValue) {
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();
                return rules.FindByPrimaryKey(KeyValue);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        //电子眼底控制信息表
        public DataSet FindAll() {
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();

                return rules.FindAll();
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        //电子眼底控制信息表---根据眼电子眼底用法ID查找用法列表
        public DataSet FindAllByPadNameID(string PadNameID) {
            // PadNameID is forwarded with no null or empty check here. What comes back for an
            // unknown ID is decided by EPadControlTypeRules.
            try {
                EPadControlTypeRules rules = new EPadControlTypeRules();
                return rules.FindAllByPadNameID(PadNameID);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

    }

}
