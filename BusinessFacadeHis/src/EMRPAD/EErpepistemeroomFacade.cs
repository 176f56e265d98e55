/*
 * Passes insert, update, delete, save and query requests for EErpepistemeroomData entities to
 * EErpepistemeroomRules and adds no logic of its own. Each method builds a fresh rules object and
 * makes one call with its arguments unchanged. It returns whatever that call returns, if anything,
 * so the class keeps no state and needs no call order. Each overload that takes an int?
 * otherConnectionStringIndex differs from its sibling only by forwarding that index. Any
 * exception, whether from the constructor or from the call, is rethrown as a Sylatro
 * LogonException that keeps the original message and holds the original exception as its inner
 * exception.
 */
using System;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using System.Data;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// É¾³ý¹éµµ²ÎÊý·¶Ê½Ö¸´úµÄÊý¾Ý²Ù×÷Field
    /// </summary>
    public class EErpepistemeroomFacade : BusinessFacadeBase
    {
        #region Êý¾Ý²Ù×÷·½·¨
        /// <summary>
        /// Ôö¼ÓÐÂµÄÊý¾Ý¡£
        /// </summary>
        /// <param name="entity">ÐèÒª²åÈëµÄÊý¾Ý</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Insert(EErpepistemeroomData entity)
        {
			// The try covers both building the rules object and making the call, so a failure in
			// either reaches the caller the same way, wrapped in the catch below.
			try
			{
                // A new rules instance per call means nothing held by a rules object outlives this
                // method, and repeated calls each start afresh.
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// The count comes from the rules layer as is; this facade does not check it and
				// does not turn a zero or negative value into an error.
				int result = branchRules.Insert(entity);

				return result;
			}
			catch (Exception e)
			{
				// Catching Exception wraps every failure type alike, so a caller that catches a
				// specific exception type will not see it here and must look at InnerException.
				// For example, a rules failure with message "X" surfaces as a LogonException whose
				// Message is also "X" and whose InnerException is the original.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// Ôö¼ÓÐÂµÄÊý¾Ý¡£
        /// </summary>
        /// <param name="entity">ÐèÒª²åÈëµÄÊý¾Ý</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Insert(EErpepistemeroomData entity, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// otherConnectionStringIndex is forwarded untouched, including null; this facade
				// supplies no default, so what a null index selects is decided inside the rules
				// layer.
				int result = branchRules.Insert(entity, otherConnectionStringIndex);

				return result;
			}
			catch (Exception e)
			{
				// The new exception's own stack trace starts at this throw, and the frames of the
				// original failure can only be reached through InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// Ç°É¨Ãè¡£
        /// </summary>
        /// <param name="list">Ç°É¨ÃèÁÐ±í</param>
        public void Insert(EntityList<EErpepistemeroomData> list)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // The list overloads return nothing, so a caller learns of a failure only through
                // the exception; there is no row count to inspect.
                branchRules.Insert(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Ç°É¨Ãè¡£
        /// </summary>
        /// <param name="list">Ç°É¨ÃèÁÐ±í</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        public void Insert(EntityList<EErpepistemeroomData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // The list and the index go to the rules layer in one call; an empty or null list
                // is not checked here, so how it is handled rests with that layer.
                branchRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ¸üÐÂÊý¾Ý¡£
        /// </summary>
        /// <param name="entity">ÐèÒª¸üÐÂµÄÊý¾Ý</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Update(EErpepistemeroomData entity)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// Update follows the same instance-per-call path as Insert: the entity goes over
				// as given and the integer result comes back without change.
				int result = branchRules.Update(entity);

				return result;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ¸üÐÂÊý¾Ý¡£
        /// </summary>
        /// <param name="entity">ÐèÒª¸üÐÂµÄÊý¾Ý</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Update(EErpepistemeroomData entity, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// The index travels with the entity exactly as in the two-argument Insert; apart
				// from that extra argument, this overload runs the same path as Update(entity).
				int result = branchRules.Update(entity, otherConnectionStringIndex);

				return result;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ¸üÐÂÊ÷¡£
        /// </summary>
        /// <param name="list">¸üÐÂÊ÷Ð±í</param>
        public void Update(EntityList<EErpepistemeroomData> list)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // The batch update is a single rules call, so whether the items are written
                // together or one by one is up to the rules layer, not this method.
                branchRules.Update(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ¸üÐÂÊ÷¡£
        /// </summary>
        /// <param name="list">¸üÐÂÊ÷Ð±í</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        public void Update(EntityList<EErpepistemeroomData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // Nothing is validated before the call, so a list that contains a null entity
                // reaches the rules layer unchanged.
                branchRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// É¾³ýÖ¸¶¨µÄÊý¾Ý¡£
        /// </summary>
        /// <param name="epistemeid">»ùº¬²¡ÀúID</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Delete(string epistemeid)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// epistemeid goes to the rules layer as the raw key string, and a null or empty id
				// is not rejected here. A bare null literal passed to Delete does not compile
				// without a cast, because string, entity and list overloads all accept it.
				int result = branchRules.Delete(epistemeid);

				return result;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// É¾³ýÖ¸¶¨µÄÊý¾Ý¡£
        /// </summary>
        /// <param name="epistemeid">»ùº¬²¡ÀúID</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Delete(string epistemeid, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// This is the key-based delete with the index added; the key and the index are
				// both passed on unchanged.
				int result = branchRules.Delete(epistemeid, otherConnectionStringIndex);

				return result;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// É¾³ýÖ¸¶¨µÄÊý¾Ý¡£
        /// </summary>
        /// <param name="entity">ÐèÒªÉ¾³ýµÄÊý¾Ý</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Delete(EErpepistemeroomData entity)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// Delete has two single-row forms, by key string and by entity, and both return
				// the rules layer's integer result unchanged.
				int result = branchRules.Delete(entity);

				return result;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// É¾³ýÖ¸¶¨µÄÊý¾Ý¡£
        /// </summary>
        /// <param name="entity">ÐèÒªÉ¾³ýµÄÊý¾Ý</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Èç¹û³É¹¦·µ»ØÓ°ÏìµÄÐÐÊý£¬·ñÔò·µ»Ø-1</returns>
        public int Delete(EErpepistemeroomData entity, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
				// The entity and the index are forwarded together, and the returned count is
				// passed straight back to the caller.
				int result = branchRules.Delete(entity, otherConnectionStringIndex);

				return result;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ÊµÌå×éÉ¾³ý¡£
        /// </summary>
        /// <param name="list">ÊµÌåÊý×é</param>
        public void Delete(EntityList<EErpepistemeroomData> list)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // The list delete returns void like the list insert and update, so callers cannot
                // tell from the return value how many rows were removed.
                branchRules.Delete(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ÊµÌå×éÉ¾³ý¡£
        /// </summary>
        /// <param name="list">ÊµÌåÊý×é</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        public void Delete(EntityList<EErpepistemeroomData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                branchRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ±£´æÊý¾Ý¡£É¾³ý¡¢ÐÂÔö¡¢¸üÐÂ¡£
        /// </summary>
        /// <param name="entity">ÐèÒª±£´æµÄÊý¾Ý</param>
        public void Save(EErpepistemeroomData entity)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // Save forwards one entity in a single rules call; this method makes no choice of
                // its own between insert, update or delete, so that decision lies with the rules
                // layer.
                branchRules.Save(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ±£´æÊý¾Ý¡£É¾³ý¡¢ÐÂÔö¡¢¸üÐÂ¡£
        /// </summary>
        /// <param name="entity">ÐèÒª±£´æµÄÊý¾Ý</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        public void Save(EErpepistemeroomData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // The indexed Save adds only the forwarded index; there is still no return value,
                // so success is signalled only by the absence of an exception.
                branchRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ±£´æÊý¾Ý¡£É¾³ý¡¢ÐÂÔö¡¢¸üÐÂ¡£
        /// </summary>
        /// <param name="list">ÐèÒª±£´æµÄÊý¾Ý</param>
        public void Save(EntityList<EErpepistemeroomData> list)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // Save on a list likewise leaves each per-entity decision to the rules layer and
                // reports nothing back except through exceptions.
                branchRules.Save(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ±£´æÊý¾Ý¡£É¾³ý¡¢ÐÂÔö¡¢¸üÐÂ¡£
        /// </summary>
        /// <param name="list">ÐèÒª±£´æµÄÊý¾Ý</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        public void Save(EntityList<EErpepistemeroomData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEErpepistemeroomRules branchRules = new EErpepistemeroomRules();
                // The list and the index are handed over together in one rules call.
                branchRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> GetAll()
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// The list object from the rules layer is returned as is; a null or empty result
				// is not replaced or checked.
				EntityList<EErpepistemeroomData> list = rules.GetAll();

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> GetAll(int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// This overload matches the parameterless GetAll except that the connection index
				// is forwarded.
				EntityList<EErpepistemeroomData> list = rules.GetAll(otherConnectionStringIndex);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="isOrderBy">ÊÇ·ñÇ¿ÖÆ½øÐÐÅÅÐò</param>
        /// <param name="context">²éÑ¯¸½¼ÓËµÃ÷</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> GetAll(bool isOrderBy, string context)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// isOrderBy and context are passed through without interpretation; their effect on
				// ordering and on the query is defined by the rules layer.
				EntityList<EErpepistemeroomData> list = rules.GetAll(isOrderBy, context);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
        
        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="isOrderBy">ÊÇ·ñÇ¿ÖÆ½øÐÐÅÅÐò</param>
        /// <param name="context">²éÑ¯¸½¼ÓËµÃ÷</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// The three arguments reach the rules layer in the same order they arrive here.
				EntityList<EErpepistemeroomData> list = rules.GetAll(isOrderBy, context, otherConnectionStringIndex);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£¸Ã·½·¨ÓÃÓÚÓÅ»¯£¨»Ê½£©¡£
        /// </summary>
        /// <param name="orderBy">ÅÅÐò×Ö¶Î</param>
        /// <param name="sqlText">sql²éÑ¯ÓïÑÔ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> GetAll(string orderBy, string sqlText)
        {
			try
			{
				IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// This overload differs from GetAll(bool, string) only by its parameter types.
				// Passing a bool first selects that other overload, while two strings, or a null
				// first argument, land here.
				EntityList<EErpepistemeroomData> list = rules.GetAll(orderBy, sqlText);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£¸Ã·½·¨ÓÃÓÚÓÅ»¯£¨»Ê½£©¡£
        /// </summary>
        /// <param name="orderBy">ÅÅÐò×Ö¶Î</param>
        /// <param name="sqlText">sql²éÑ¯ÓïÑÔ</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
			try
			{
				IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// This overload adds the forwarded index to the orderBy and sqlText form.
				EntityList<EErpepistemeroomData> list = rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

            
        /// <summary>
        /// »ñÈ¡ËùÓÐ²¡ÀúÄ£°åÊµÌ¬ 
        /// À­È¡ÓÐÈ¨ÏÞµÄ²¡ÀúÄ£°åºÍÈ«Ôº¹«¿ªµÄ²¡ÀúÄ£°å ÁÙÊ±·½°¸
        /// </summary>
        public EntityList<EErpepistemeroomData> GetAllByOfficeID(string officeID)
        {
            try
            {
                // The variable is typed as the concrete EErpepistemeroomRules, not as the
                // interface. Changing it to the interface type compiles only if the interface
                // declares GetAllByOfficeID.
                EErpepistemeroomRules rules = new EErpepistemeroomRules();
                // officeID is forwarded unchanged; a null or unknown office id is not screened
                // here.
                EntityList<EErpepistemeroomData> list = rules.GetAllByOfficeID(officeID);

                return list;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        public DataSet GetAllEMRByOffice(string officeID)
        {
            try
            {
                EErpepistemeroomRules epistemeroomrules = new EErpepistemeroomRules();
                // Unlike the entity-list queries, this returns an ADO.NET DataSet, so callers read
                // tables and rows rather than EErpepistemeroomData objects.
                DataSet dataSet = epistemeroomrules.GetAllEMRByOffice(officeID);

                return dataSet;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// ²¡ÀúÄ£°åµÄ·ÖÒ³Ê¹ÓÃ
        /// </summary>
        public DataSet GetEpistemeType(string officeID)
        {
            try
            {
                // This method also declares the variable as the concrete class, with the same
                // consequence for retyping it as in GetAllByOfficeID.
                EErpepistemeroomRules epistemeroomrules = new EErpepistemeroomRules();
                // The DataSet from the rules layer is returned directly; the facade does not check
                // that it holds any table.
                DataSet dataSet = epistemeroomrules.GetEpistemeType(officeID);

                return dataSet;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="whereClause">²éÑ¯Ìõ¼þ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> Get(string whereClause)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// whereClause is handed over exactly as received; this facade does not escape,
				// trim or validate it.
				EntityList<EErpepistemeroomData> list = rules.Get(whereClause);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="whereClause">²éÑ¯Ìõ¼þ</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> Get(string whereClause, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// The where clause and the index are forwarded together without any change.
				EntityList<EErpepistemeroomData> list = rules.Get(whereClause, otherConnectionStringIndex);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="whereClause">²éÑ¯Ìõ¼þ</param>
        /// <param name="isOrderBy">ÊÇ·ñÇ¿ÖÆ½øÐÐÅÅÐò</param>
        /// <param name="context">²éÑ¯¸½¼ÓËµÃ÷</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> Get(string whereClause, bool isOrderBy, string context)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// This has the same argument shape as GetAll(bool, string), with a where clause
				// placed first.
				EntityList<EErpepistemeroomData> list = rules.Get(whereClause, isOrderBy, context);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
        
        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£
        /// </summary>
        /// <param name="whereClause">²éÑ¯Ìõ¼þ</param>
        /// <param name="isOrderBy">ÊÇ·ñÇ¿ÖÆ½øÐÐÅÅÐò</param>
        /// <param name="context">²éÑ¯¸½¼ÓËµÃ÷</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// All four arguments reach the rules layer in the order received.
				EntityList<EErpepistemeroomData> list = rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£¸Ã·½·¨ÓÃÓÚÓÅ»¯£¨»Ê½£©¡£
        /// </summary>
        /// <param name="whereClause">²éÑ¯Ìõ¼þ</param>
        /// <param name="orderBy">ÅÅÐò×Ö¶Î</param>
        /// <param name="sqlText">sql²éÑ¯ÓïÑÔ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> Get(string whereClause, string orderBy, string sqlText)
        {
			try
			{
				IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// The three strings are the where clause, the ordering and the SQL text, in that
				// order. Because they share one type, swapping them still compiles without
				// warning, so the argument order at each call site matters.
				EntityList<EErpepistemeroomData> list = rules.Get(whereClause, orderBy, sqlText);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// »ñÈ¡Ìõ¼þ²éÑ¯½á¹û¼¯¡£¸Ã·½·¨ÓÃÓÚÓÅ»¯£¨»Ê½£©¡£
        /// </summary>
        /// <param name="whereClause">²éÑ¯Ìõ¼þ</param>
        /// <param name="orderBy">ÅÅÐò×Ö¶Î</param>
        /// <param name="sqlText">sql²éÑ¯ÓïÑÔ</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EntityList<EErpepistemeroomData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
			try
			{
				IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// The index is added after the three strings and forwarded with them.
				EntityList<EErpepistemeroomData> list = rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);

				return list;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ¸ù¾ÝÖ÷¼üµÃµ½Êý¾Ý¡£
        /// </summary>
        /// <param name="epistemeid">»ùº¬²¡ÀúID</param>
        /// <returns>Business EntityList</returns>
        public EErpepistemeroomData GetByPrimaryKey(string epistemeid)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
                // This returns a single entity rather than a list; whether a missing key yields
                // null or an exception is determined by the rules layer.
                EErpepistemeroomData entity = rules.GetByPrimaryKey(epistemeid);

				return entity;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ¸ù¾ÝÖ÷¼üµÃµ½Êý¾Ý¡£
        /// </summary>
        /// <param name="epistemeid">»ùº¬²¡ÀúID</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EErpepistemeroomData GetByPrimaryKey(string epistemeid, int? otherConnectionStringIndex)
        {
			try
			{
                IEErpepistemeroomRules rules = new EErpepistemeroomRules();
                // The key and the index go over together, and the single entity comes back
                // unchanged.
                EErpepistemeroomData entity = rules.GetByPrimaryKey(epistemeid, otherConnectionStringIndex);

				return entity;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ¸ù¾ÝÖ÷¼üµÃµ½Êý¾Ý¡£¸Ã·½·¨ÓÃÓÚÓÅ»¯£¨»Ê½£©¡£
        /// </summary>
        /// <param name="epistemeid">»ùº¬²¡ÀúID</param>
        /// <param name="sqlText">sql²éÑ¯ÓïÑÔ</param>
        /// <returns>Business EntityList</returns>
        public EErpepistemeroomData GetByPrimaryKey(string epistemeid, string sqlText)
        {
			try
			{
				IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// GetByPrimaryKey(string, string) and GetByPrimaryKey(string, int?) are told apart
				// by the type of the second argument. A null literal as that argument is ambiguous
				// between them and will not compile without a cast.
				EErpepistemeroomData entity = rules.GetByPrimaryKey(epistemeid, sqlText);

				return entity;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// ¸ù¾ÝÖ÷¼üµÃµ½Êý¾Ý¡£¸Ã·½·¨ÓÃÓÚÓÅ»¯£¨»Ê½£©¡£
        /// </summary>
        /// <param name="epistemeid">»ùº¬²¡ÀúID</param>
        /// <param name="sqlText">sql²éÑ¯ÓïÑÔ</param>
        /// <param name="otherConnectionStringIndex">Ö¸¶¨Ê¹ÓÃµÄÊý¾Ý¿â±ê¼ÇºÅ</param>
        /// <returns>Business EntityList</returns>
        public EErpepistemeroomData GetByPrimaryKey(string epistemeid, string sqlText, int? otherConnectionStringIndex)
        {
			try
			{
				IEErpepistemeroomRules rules = new EErpepistemeroomRules();
				// The key, the SQL text and the index go to the rules layer in one call, and the
				// entity it returns comes back unchanged.
				EErpepistemeroomData entity = rules.GetByPrimaryKey(epistemeid, sqlText, otherConnectionStringIndex);

				return entity;
			}
			catch (Exception e)
			{
				// Keeping this wrapping in any new method preserves the single LogonException type
				// that callers of this class receive for failures.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
        #endregion
    }
}
