/*
 * Exposes typed operations on FieldDictionaryData, for single entities and for EntityList, by
 * forwarding each call to a fresh FieldDictionaryRules held through the IFieldDictionaryRules
 * interface. Every operation comes in a pair, and the second form adds a nullable
 * otherConnectionStringIndex, which the facade passes on untouched, null included. Return values
 * come straight from the rules object: int for single-entity Insert, Update and Delete, and
 * entities or lists for reads. As in the DataSet facades, any exception is rethrown as
 * LogonException with the original kept as InnerException. The class holds no fields, so calls
 * share no state.
 */
using System;

using SystemFramework.NewCommon;

using Sylatro.ExceptionManagement;

using EntityData.His.Common;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Unlike the DataSet facades, this class derives from BusinessFacadeBase and declares no
	/// constructor, so it relies on the compiler's default parameterless one.
	/// </summary>
	public class FieldDictionaryFacade : BusinessFacadeBase
	{
		public int Insert(FieldDictionaryData entity)
		{
			try
			{
				// Typing the local as IFieldDictionaryRules limits the calls to members declared
				// on that interface; a new rules object is created on each call and is not kept
				// after the method ends.
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// The int from the rules layer is returned as is; the facade gives it no meaning
				// of its own.
				return fieldDictionaryRules.Insert(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Insert(FieldDictionaryData entity,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// A null otherConnectionStringIndex is forwarded as null rather than replaced by a
				// default, so the rules overload that takes the index decides what null means; the
				// one-argument Insert calls a different rules overload.
				return fieldDictionaryRules.Insert(entity,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Insert(EntityList<FieldDictionaryData> list)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// The list form is void, so unlike the single-entity Insert the caller gets no int
				// back, and a failure anywhere in the rules call surfaces as a single
				// LogonException.
				fieldDictionaryRules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Insert(EntityList<FieldDictionaryData> list, System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Update(FieldDictionaryData entity)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Update(FieldDictionaryData entity,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Update(entity,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Update(EntityList<FieldDictionaryData> list)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Update(EntityList<FieldDictionaryData> list, System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Delete(System.String tablename,System.String fieldname)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// This Delete picks the row by the tablename and fieldname pair, the same two
				// values GetByPrimaryKey takes, instead of by a FieldDictionaryData instance.
				return fieldDictionaryRules.Delete(tablename,fieldname);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Delete(System.String tablename,System.String fieldname,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Delete(tablename,fieldname,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Delete(FieldDictionaryData entity)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// Here the entity itself is forwarded, so FieldDictionaryRules.Delete decides
				// which of its values identify the row.
				return fieldDictionaryRules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public int Delete(FieldDictionaryData entity,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Delete(entity,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void Delete(EntityList<FieldDictionaryData> list)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// The list Delete is void, like the list Insert and Update, so no int result
				// reaches the caller.
				fieldDictionaryRules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Delete(EntityList<FieldDictionaryData> list, System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Save(FieldDictionaryData entity)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// Save returns nothing even for one entity, so unlike Insert and Update the caller
				// sees no int result.
				fieldDictionaryRules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Save(FieldDictionaryData entity, System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<FieldDictionaryData> list)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<FieldDictionaryData> list, System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				fieldDictionaryRules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<FieldDictionaryData> GetAll()
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> GetAll(System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> GetAll(bool isOrderBy,string context)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// GetAll(bool, string) and GetAll(string, string) differ only in the type of the
				// first parameter, so passing true or false selects this form and a string selects
				// the orderBy/sqlText form.
				return fieldDictionaryRules.GetAll(isOrderBy,context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> GetAll(bool isOrderBy,string context,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// Same bool/string choice as the two-argument GetAll, with the index added as the
				// last argument.
				return fieldDictionaryRules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// orderBy and sqlText are forwarded unchanged; the facade does not look at either
				// string.
				return fieldDictionaryRules.GetAll(orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> GetAll(string orderBy,string sqlText,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> Get(System.String whereClause)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// whereClause is handed on verbatim, so FieldDictionaryRules.Get decides how an
				// empty or null value is treated.
				return fieldDictionaryRules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> Get(System.String whereClause,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Get(whereClause,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> Get(System.String whereClause,bool isOrderBy,string context)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// With three arguments, the type of the second one picks the overload: Get(w,
				// true, c) lands here, while Get(w, "Name", s) goes to the orderBy/sqlText form.
				return fieldDictionaryRules.Get(whereClause,isOrderBy,context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> Get(System.String whereClause,bool isOrderBy,string context,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> Get(System.String whereClause,string orderBy,string sqlText)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Get(whereClause,orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public EntityList<FieldDictionaryData> Get(System.String whereClause,string orderBy,string sqlText,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public FieldDictionaryData GetByPrimaryKey(System.String tablename,System.String fieldname)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				// Returns one FieldDictionaryData rather than a list;
				// FieldDictionaryRules.GetByPrimaryKey decides what comes back when no row
				// matches.
				return fieldDictionaryRules.GetByPrimaryKey(tablename,fieldname);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public FieldDictionaryData GetByPrimaryKey(System.String tablename,System.String fieldname,System.Int32? otherConnectionStringIndex)
		{
			try
			{
				IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
				return fieldDictionaryRules.GetByPrimaryKey(tablename,fieldname,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

			public FieldDictionaryData GetByPrimaryKey(System.String tablename,System.String fieldname,string sqlText)
			{
				try
				{
					IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
					// A literal null as the third argument converts to both string and int?, so
					// GetByPrimaryKey(t, f, null) is ambiguous and does not compile; write
					// (string)null to reach this overload or (int?)null to reach the
					// connection-index one.
					return fieldDictionaryRules.GetByPrimaryKey(tablename,fieldname,sqlText);
				}
				catch (Exception ex)
				{
					throw new LogonException(ex.Message,ex);
				}
			}

			public FieldDictionaryData GetByPrimaryKey(System.String tablename,System.String fieldname,string sqlText,System.Int32? otherConnectionStringIndex)
			{
				try
				{
					IFieldDictionaryRules fieldDictionaryRules = new FieldDictionaryRules();
					// The four-argument form combines sqlText with the index, and both are
					// forwarded in the positions the rules overload declares.
					return fieldDictionaryRules.GetByPrimaryKey(tablename,fieldname,sqlText,otherConnectionStringIndex);
				}
				catch (Exception ex)
				{
					throw new LogonException(ex.Message,ex);
				}
			}
	}
}
