/*
 * Gives callers insert, update, delete, save and query operations on NNlearnpmanagementData
 * entities by handing each call to a new NNlearnpmanagementRules instance created inside the
 * method. Most operations come in pairs: one plain form and one that also takes a nullable
 * otherConnectionStringIndex, which is forwarded unchanged. Many operations accept either a single
 * entity or an EntityList. The class declares no fields, so calls share no state and need no set
 * order. Failures are rethrown with the original as inner exception: interface-typed calls wrap it
 * in LogonException, while the DataSet-returning helpers and LeaveUpdate wrap it in plain
 * System.Exception.
 */
using System.Data;
using System;

using SystemFramework.NewCommon;
using BusinessRules.His.Nurse;
using IBusinessRules.His.Nurse;
using EntityData.His.Nurse;

namespace BusinessFacade.His.Nurse
{
	/// <summary>
	/// Business facade layer class of Q_NN_LearnPManagement table.
	/// </summary>
	public class NNlearnpmanagementFacade : BusinessFacadeBase
	{
		/// <summary>
		/// The int from the rules Insert is returned untouched. The facade neither reads nor checks
		/// it.
		/// </summary>
		public int Insert(NNlearnpmanagementData entity)
		{
			try
			{
                // The variable is typed as the INNlearnpmanagementRules interface, so only
                // interface members are reachable here. The concrete class is still fixed by the
                // new expression, so changing the implementation means editing every method that
                // repeats this line.
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// otherConnectionStringIndex is an int?, so null is forwarded as null. The facade never
		/// defaults or validates it and leaves its meaning to the rules layer.
		/// </summary>
		public int Insert(NNlearnpmanagementData entity, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The list overloads return void, so unlike the single-entity Insert there is no int
		/// result to inspect. Failure shows only as the wrapped exception.
		/// </summary>
		public void Insert(EntityList<NNlearnpmanagementData> list)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Insert(list);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Insert(EntityList<NNlearnpmanagementData> list, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Update has the same shape as Insert: one new rules object per call, and the rules' int
		/// result passed back unchanged.
		/// </summary>
		public int Update(NNlearnpmanagementData entity)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Update(entity);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Update(NNlearnpmanagementData entity, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The list is handed over whole. The facade neither iterates nor splits it, so how items
		/// are applied is decided in the rules layer.
		/// </summary>
		public void Update(EntityList<NNlearnpmanagementData> list)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Update(list);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public void Update(EntityList<NNlearnpmanagementData> list, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

      /// <summary>
      /// This overload deletes by key string. A call such as Delete(null) does not compile, because
      /// null fits the string, NNlearnpmanagementData and EntityList overloads equally, so callers
      /// must cast the null to pick one. Delete(null, null) is likewise ambiguous among the three
      /// two-argument forms.
      /// </summary>
      public int Delete(string learnpmanagementid)
      {
          try
          {
              INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
              return rules.Delete(learnpmanagementid);
          }
          catch (Exception ex)
          {
              throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
          }
      }

      public int Delete(string learnpmanagementid, int? otherConnectionStringIndex)
      {
          try
          {
              INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
              return rules.Delete(learnpmanagementid, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
              throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
          }
      }
		/// <summary>
		/// This overload passes the whole entity rather than its key. It returns the rules' int
		/// unchanged, like the string overload above.
		/// </summary>
		public int Delete(NNlearnpmanagementData entity)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Delete(entity);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Delete(NNlearnpmanagementData entity, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The facade adds no per-item handling. Whatever happens to each entity in the list
		/// happens inside the rules Delete.
		/// </summary>
		public void Delete(EntityList<NNlearnpmanagementData> list)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Delete(list);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}		

		public void Delete(EntityList<NNlearnpmanagementData> list, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// DataSave
		/// </summary>
	    public  void Save(NNlearnpmanagementData entity)
		{
			// The facade does not inspect the entity, so whatever Save decides to do with it is
			// done entirely in the rules layer.
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Save(entity);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public  void Save(NNlearnpmanagementData entity, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Save over a list is forwarded as a single call, with no result returned to the caller.
		/// </summary>
		public  void Save(EntityList<NNlearnpmanagementData> list)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Save(list);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public  void Save(EntityList<NNlearnpmanagementData> list, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// From here through GetData, the variable has the concrete NNlearnpmanagementRules type.
		/// These calls therefore bind directly to members of that class instead of going through
		/// INNlearnpmanagementRules.
		/// </summary>
		public System.Data.DataSet GetDataFill(string codeno)
        {
			try
			{
                NNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetDataFill(codeno);
			}
			catch(Exception ex)
			{			
				// This method wraps the error in System.Exception, not LogonException. A caller
				// catching only LogonException will therefore miss failures from this method,
				// GetID, GetUserID, GetFill, GetData and LeaveUpdate.
				throw new System.Exception(ex.Message,ex);
			}
        }


        /// <summary>
        /// Like GetDataFill, this takes a codeno string and returns the rules' DataSet, forwarding
        /// the string with no null or empty check.
        /// </summary>
        public System.Data.DataSet GetID(string codeno)
        {
            try
            {
                NNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetID(codeno);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// userid goes straight to the rules GetUserID, and the resulting DataSet is returned
        /// without change.
        /// </summary>
        public System.Data.DataSet GetUserID(string userid)
        {
            try
            {
                NNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetUserID(userid);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }



        public System.Data.DataSet GetFill(string SysID)
        {
            try
            {
                NNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetFill(SysID);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// This is the only parameterless DataSet query in the class. It returns whatever DataSet
        /// the rules GetData builds.
        /// </summary>
        public System.Data.DataSet GetData()
        {
            try
            {
                NNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetData();
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }
		
		#region Get... by other conditions
		#region Get ALL

        /// <summary>
        /// Unlike the DataSet helpers above, the GetAll and Get methods return EntityList, so
        /// callers receive typed entities, and their errors arrive as LogonException.
        /// </summary>
        public EntityList<NNlearnpmanagementData> GetAll()
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetAll();
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


        public EntityList<NNlearnpmanagementData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// isOrderBy and context are forwarded as a pair. Their effect on ordering is defined by
        /// the rules layer's GetAll, not here.
        /// </summary>
        public EntityList<NNlearnpmanagementData> GetAll(bool isOrderBy, string context)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
			
        public EntityList<NNlearnpmanagementData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// With two arguments, GetAll(null, null) binds to this string overload, because the bool
        /// parameter of the overload above cannot take null.
        /// </summary>
        public EntityList<NNlearnpmanagementData> GetAll(string orderBy, string sqlText)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
			
        public EntityList<NNlearnpmanagementData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

        /// <summary>
        /// whereClause is handed down as a raw string. The facade adds no validation or escaping,
        /// so the text must already be in the form the rules layer expects.
        /// </summary>
        public EntityList<NNlearnpmanagementData> Get(string whereClause)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Get(whereClause);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        public EntityList<NNlearnpmanagementData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Get(w, null, c) cannot reach this overload, because a bool cannot be null. Such a call
        /// binds to the string, string, string overload below.
        /// </summary>
        public EntityList<NNlearnpmanagementData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
			
        public EntityList<NNlearnpmanagementData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// This overload takes orderBy and sqlText as strings and forwards all three values in
        /// their given order.
        /// </summary>
        public EntityList<NNlearnpmanagementData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
			
        /// <summary>
        /// This is the fullest Get form: the where clause, order text, SQL text and connection
        /// index are passed through together.
        /// </summary>
        public EntityList<NNlearnpmanagementData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion
		
        /// <summary>
        /// The single entity returned comes straight from the rules layer, so what a caller gets
        /// when no row matches is decided there.
        /// </summary>
        public NNlearnpmanagementData GetByPrimaryKey(string learnpmanagementid)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetByPrimaryKey(learnpmanagementid);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        public NNlearnpmanagementData GetByPrimaryKey(string learnpmanagementid, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetByPrimaryKey(learnpmanagementid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// GetByPrimaryKey(id, null) is ambiguous at compile time between this string overload and
        /// the int? overload above, so a null second argument must be cast to string or int?.
        /// </summary>
        public NNlearnpmanagementData GetByPrimaryKey(string learnpmanagementid, string sqlText)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetByPrimaryKey(learnpmanagementid, sqlText);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
			
        public NNlearnpmanagementData GetByPrimaryKey(string learnpmanagementid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                INNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.GetByPrimaryKey(learnpmanagementid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}


        /// <summary>
        /// Like the DataSet helpers, this uses the concrete rules class and System.Exception
        /// wrapping. It returns the rules' int result unchanged.
        /// </summary>
        public int LeaveUpdate(string learnpmanagementid)
        {
            try
            {
                NNlearnpmanagementRules rules = new NNlearnpmanagementRules();
                return rules.LeaveUpdate(learnpmanagementid);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }
	}
}
