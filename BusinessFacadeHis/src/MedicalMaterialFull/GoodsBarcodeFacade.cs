/*
 * Gives callers one entry point for the box-label barcode records held as GoodsBarcodeData:
 * inserting, updating, deleting, saving and reading them back in several ways. Every method
 * creates a new GoodsBarcodeRules, forwards its arguments unchanged and returns the rules' result,
 * so no state is held between calls and call order does not matter to this class. Each
 * entity-based operation comes in a pair, and the second form takes an extra nullable
 * otherConnectionStringIndex that is passed on as is. Any exception is rethrown as LogonException
 * carrying the original message and, as inner exception, the original itself.
 */
using System;
using SystemFramework;
using SystemFramework.NewCommon;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.OleDb;

namespace BusinessFacade.His.MedicalMaterialFull
{
	/// <summary>
	/// 箱贴
	/// </summary>
	public class GoodsBarcodeFacade:SystemFramework.NewCommon.BusinessFacadeBase
	{
		/// <summary>
		/// A single-entity insert returns whatever int the rules' Insert reports; the facade does
		/// not interpret that value.
		/// </summary>
		public int Insert(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{
				// Every catch in this class wraps in the same way, so the original exception type
				// and stack trace are reachable only through InnerException.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// otherConnectionStringIndex is passed through unchanged, including null. What a given
		/// index or null selects is decided by the rules layer, not here.
		/// </summary>
		public int Insert(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Insert(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// A list insert returns an EntityList from the rules layer rather than a count. Whether it
		/// is the same list object or a new one is up to the rules.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Insert(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Update(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Update(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Update(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// List Update and list Delete return void, while their single-entity forms return int.
		/// Both forms of Save return void.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Update(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// This overload deletes by the barcoderecordid key string, while the overloads below hand
		/// the whole GoodsBarcodeData or a list to the rules. A literal null argument matches the
		/// string, entity and list overloads alike, so the compiler rejects it as ambiguous.
		/// </summary>
		public int Delete(string barcoderecordid)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Delete(barcoderecordid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Delete(string barcoderecordid,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Delete(barcoderecordid,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Delete(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Delete(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Delete(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Delete(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Save is forwarded as its own rules call, separate from Insert and Update, and nothing
		/// from it is returned to the caller.
		/// </summary>
		public void Save(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Save(EntityData.His.MedicalMaterialFull.GoodsBarcodeData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Save(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				rules.Save(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The parameterless GetAll forwards nothing, so all selection and ordering are left to the
		/// rules' defaults.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> GetAll()
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// isOrderBy and context reach the rules layer as given; this class never inspects the
		/// context string.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> GetAll(bool isOrderBy,string context)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetAll(isOrderBy,context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// orderBy and sqlText are handed to the rules layer exactly as received, and this class
		/// does not alter them.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetAll(orderBy,sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The Get overloads mirror the GetAll ones, with whereClause placed first and forwarded
		/// unchanged.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Get(string whereClause)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Get(whereClause,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Get(string whereClause,bool isOrderBy,string context)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Get(whereClause,isOrderBy,context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Get(whereClause,orderBy,sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.GoodsBarcodeData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The result is a single GoodsBarcodeData, not a list. What comes back for a key with no
		/// record is determined by the rules layer.
		/// </summary>
		public EntityData.His.MedicalMaterialFull.GoodsBarcodeData GetByPrimaryKey(string barcoderecordid)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetByPrimaryKey(barcoderecordid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityData.His.MedicalMaterialFull.GoodsBarcodeData GetByPrimaryKey(string barcoderecordid,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetByPrimaryKey(barcoderecordid,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// This overload takes sqlText as its second argument, while the one above takes a
		/// connection index. Passing a literal null as the second argument therefore fails to
		/// compile as ambiguous between string and int?.
		/// </summary>
		public EntityData.His.MedicalMaterialFull.GoodsBarcodeData GetByPrimaryKey(string barcoderecordid,string sqlText)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetByPrimaryKey(barcoderecordid,sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityData.His.MedicalMaterialFull.GoodsBarcodeData GetByPrimaryKey(string barcoderecordid,string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IGoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.GetByPrimaryKey(barcoderecordid,sqlText,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		///<summary>
		/// 条码备案查询
		///</summary>
		///<param name="barcode">原始条码</param>
		public System.Data.DataSet FindAll(string barcode)
		{
			try
			{
				// Here and in the two methods below, the concrete GoodsBarcodeRules type is used
				// instead of IGoodsBarcodeRules, and the result is a DataSet rather than an
				// EntityList.
				GoodsBarcodeRules rules = new GoodsBarcodeRules();
				return rules.FindAll(barcode);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary> 
		/// 根据产品ID查询箱贴信息
		/// @goodsid 产品id
		/// </summary> 
		public System.Data.DataSet FindByGoodsID(string goodsid)
		{
			try
			{
				GoodsBarcodeRules rules = new GoodsBarcodeRules();
				// goodsid is forwarded unchanged to select the box-label rows for one product.
				return rules.FindByGoodsID(goodsid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary> 
		/// 查询所有的产品列表
		/// </summary> 
		public System.Data.DataSet FindAllGoods()
		{
			try
			{
				GoodsBarcodeRules rules = new GoodsBarcodeRules();
				// No argument is taken; the product list returned is whatever the rules'
				// FindAllGoods produces.
				return rules.FindAllGoods();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}




		
	}
}
