/*
 * Forwards record insert, update, delete and key lookups to MaterialMaxIdRules, plus a FindMaxId
 * query that returns a string for a materialNo. Each method creates a new rules object inside its
 * try, forwards its arguments unchanged and returns the rules result, so calls share no state. Any
 * exception, including one from the rules constructor, is rethrown as a LogonException carrying
 * the original message and exception.
 */
namespace BusinessFacade.His.Storeroom
{
	using System;
	using System.Data;
	using System.Collections;
	using Sylatro.ExceptionManagement;
	using BusinessRules.His.Storeroom;
	using EntityData.His.Storeroom;




	/// <summary>
	/// As a MarshalByRefObject, an instance can be used from another application domain through a
	/// proxy.
	/// </summary>
	public class MaterialMaxIdFacade:MarshalByRefObject
	{
		public MaterialMaxIdFacade(){}

		/// <summary>
		/// 插入记录
		/// </summary>
		/// <param name="entityData">简单增加编写主键为empty情况，设置状态行新增，调用insertEntity方法增加，包括级联；不包括级联增加编写主键，并直接调用。</param>
		public void insertEntity(DataSet entityData){
			try{
				MaterialMaxIdRules rules=new MaterialMaxIdRules();
				rules.insertEntity(entityData);
			}catch(Exception exc){
				throw(new LogonException(exc.Message,exc));
			}
		}



		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="entityData">简单修改编写主键为empty情况，设置状态行新增，调用insertEntity方法增加，包括级联</param>
		public void updateEntity(DataSet entityData){
			try{
				MaterialMaxIdRules rules=new MaterialMaxIdRules();
				rules.updateEntity(entityData);
			}catch(Exception exc){
				throw(new LogonException(exc.Message,exc));
			}
		}


		/// <summary>
		/// 删除记录
		/// </summary>
		public void deleteEntity(DataSet entityData){
			try{
				MaterialMaxIdRules rules=new MaterialMaxIdRules();
				rules.deleteEntity(entityData);
			}catch(Exception exc){
				throw(new LogonException(exc.Message,exc));
			}
		}

		/// <summary>
		/// 按主键查询记录
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue){
			try{
				MaterialMaxIdRules rules=new MaterialMaxIdRules();
				// A single string key binds to this Object overload, since the class has no
				// one-string FindByPrimaryKey.
				return rules.FindByPrimaryKey(strKeyValue);
			}catch(Exception exc){
				throw(new LogonException(exc.Message,exc));
			}
		}


		/// <summary>
		/// 按主键查询记录（以字符串数组的方式实现，主键可以是复合主键）
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue){
			try{
				MaterialMaxIdRules rules=new MaterialMaxIdRules();
				return rules.FindByPrimaryKey(KeyValue);
			}catch(Exception exc){
				throw(new LogonException(exc.Message,exc));
			}
		}
        /// <summary>
        /// 查某物资单据号的最大值
        /// </summary>
        /// <param name="materialNo">物资单据号</param>
        /// <returns></returns>
        public string FindMaxId(string materialNo) {
            try {
                MaterialMaxIdRules rules=new MaterialMaxIdRules();
                // The result is a string rather than a number, so any numeric comparison or
                // increment is left to the caller. A failure in the rules call comes back as a
                // LogonException, not as a returned value.
                return rules.FindMaxId(materialNo);
            }catch(Exception exc){
                throw(new LogonException(exc.Message,exc));
            }
        }
	}
}
