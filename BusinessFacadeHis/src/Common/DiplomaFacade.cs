/*
 * Forwards physician diploma records to DiplomaRules. Writes take a typed DiplomaData, while reads
 * return a DataSet. Each call builds its own rules object, and failures are rethrown as
 * Sylatro.ExceptionManagement.LogonException with the original as inner exception. There are no
 * fields, so calls are independent, and MarshalByRefObject allows by-reference remote use.
 */
using System;
using System.Data;

using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	public class DiplomaFacade : MarshalByRefObject
	{
		public DiplomaFacade()
		{
		}
		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertDiploma(DiplomaData data)
		{
			try
			{
				DiplomaRules rules = new DiplomaRules();
				// The public name is insertDiploma, but it maps to the rules layer's insertEntity;
				// updateDiploma and deleteDiploma map the same way.
				rules.insertEntity(data);
			}

			catch (Exception  exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///更改一条记录 返回 操作结果
		///</summary>
		public void updateDiploma(DiplomaData data)
		{
			try
			{
				DiplomaRules rules = new DiplomaRules();
				rules.updateEntity(data);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///删除一条记录 返回 操作结果
		///</summary>
		public void deleteDiploma(DiplomaData data)
		{
			try
			{
				DiplomaRules rules = new DiplomaRules();
				rules.deleteEntity(data);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///根据 主键 查询一条记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(string KeyValue)
		{
			try
			{
				DiplomaRules rules = new DiplomaRules();
				// The key here is typed string, not object, so there is no ArrayList overload to
				// pick between as in the other facades.
				return rules.FindByPrimaryKey(KeyValue);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///根据 主键 查询一条记录 返回 操作结果
		///</summary>
		public DataSet FindByCustom(string KeyValue)
		{
			try
			{
				DiplomaRules rules = new DiplomaRules();
				// Takes the same single string as FindByPrimaryKey, and how the lookup differs is
				// decided inside DiplomaRules.
				return rules.FindByCustom(KeyValue);
			}
			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///查询医师职称方法
		///</summary>
		public DataSet GetDiploma()
		{
			// Unlike most methods in this file, the rules object is built before the try, so an
			// exception from its constructor reaches the caller without being wrapped in
			// LogonException.
			DiplomaRules rules = new DiplomaRules();
			try
			{
				return rules.GetDiploma();
			}
			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///查询所有记录 返回 操作结果
		///</summary>
		public DataSet FindAll()
		{
			// Same arrangement as GetDiploma: construction happens outside the try, and only the
			// FindAll call itself is wrapped.
			DiplomaRules rules = new DiplomaRules();
			try
			{
				return rules.FindAll();
			}
			catch (Exception exc) {				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
	}
}
