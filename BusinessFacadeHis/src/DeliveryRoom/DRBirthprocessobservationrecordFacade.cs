/*
 * Wraps the rules for DRBirthprocessobservationrecordData records: insert, update, delete and save
 * for one entity or an EntityList, plus read methods returning one entity or an EntityList. Each
 * method puts a new DRBirthprocessobservationrecordRules in an
 * IDRBirthprocessobservationrecordRules local, makes exactly one call and returns that call's
 * result unchanged. Most operations come in pairs, with and without an int?
 * otherConnectionStringIndex that is passed straight through, so the rules class decides what the
 * index selects and what null means. Any exception is rethrown as a LogonException carrying the
 * original message and inner exception.
 */
using System;
using System.Runtime.InteropServices;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;
using IBusinessRules.His.DeliveryRoom;
using BusinessRules.His.DeliveryRoom;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.DeliveryRoom
{
    /// <summary>
    /// 实现DRBirthprocessobservationrecord的业务外观.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DRBirthprocessobservationrecordFacade : BusinessFacadeBase
    {
        public int Insert(DRBirthprocessobservationrecordData entity)
        {
            try
            {
                // Because the local is typed as the interface, these methods can only use members
                // that IDRBirthprocessobservationrecordRules declares; the concrete class appears
                // only in the construction.
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // The int from the rules layer is returned as is, and the facade gives it no
                // meaning of its own.
                return  Rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Construction and the call both sit inside try, so a failure in either surfaces
                // as LogonException with the original as InnerException.
                throw new LogonException(ex.Message, ex);
            }

        }
        public int Insert(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // otherConnectionStringIndex is handed over unchanged, including null, and its
                // range is not checked here.
                return  Rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public void Insert(EntityList<DRBirthprocessobservationrecordData> list)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // The list overloads return void, unlike the single-entity ones, so callers get no
                // count back from the facade.
                Rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public void Insert(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // The whole list goes to one rules call, so the rules class decides whether items
                // are written together or one by one and what becomes of earlier items if a later
                // one fails.
                Rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public int Update(DRBirthprocessobservationrecordData entity)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Update follows the same shape as Insert: a single entity returns the rules
                // layer's int and a list returns nothing.
                return  Rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public int Update(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return  Rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public void Update(EntityList<DRBirthprocessobservationrecordData> list)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // The list is passed as the same EntityList instance the caller gave; the facade
                // does not copy or filter it first.
                Rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public void Update(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                Rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public int Delete(int birthprocessid)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Deletes by the int birthprocessid; a string argument selects the
                // BirthRegistration overload instead, so the argument's type alone decides which
                // rules overload runs.
                return  Rules.Delete(birthprocessid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public int Delete(int birthprocessid, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return  Rules.Delete(birthprocessid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public int Delete(string BirthRegistration)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // A bare null as the only argument to Delete does not compile, because the string,
                // entity and EntityList overloads all accept it, so a cast is needed.
                return  Rules.Delete(BirthRegistration);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public int Delete(string BirthRegistration, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // BirthRegistration and otherConnectionStringIndex are forwarded unchanged, with
                // no empty-string check made here.
                return  Rules.Delete(BirthRegistration, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public int Delete(DRBirthprocessobservationrecordData entity)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Deleting by entity hands the whole object to the rules layer, which decides
                // which of its values identify the record.
                return  Rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public int Delete(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return  Rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public void Delete(EntityList<DRBirthprocessobservationrecordData> list)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Like the other list overloads, this returns nothing, so the facade reports
                // success only by not throwing.
                Rules.Delete(list);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public void Delete(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                Rules.Delete(list, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public void Save(DRBirthprocessobservationrecordData entity)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Save returns nothing for a single entity or a list, so the facade gives back no
                // count or key; the stored result can only be seen through a later read.
                Rules.Save(entity);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public void Save(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                Rules.Save(entity, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public void Save(EntityList<DRBirthprocessobservationrecordData> list)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                Rules.Save(list);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public void Save(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Both the list and the index reach the rules layer as given.
                Rules.Save(list, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<DRBirthprocessobservationrecordData> GetAll()
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // GetAll returns the rules layer's EntityList unchanged: it is not copied or
                // filtered, and a null result is not turned into an empty list.
                return Rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<DRBirthprocessobservationrecordData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // This is the only one-argument GetAll, so GetAll(null) compiles and sends null as
                // the index.
                return Rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // isOrderBy and context are forwarded as a pair; the facade does not require
                // context to be set when isOrderBy is true.
                return Rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return Rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // GetAll(string, string) is chosen over GetAll(bool, string) whenever the first
                // argument is a string or null, since null cannot convert to bool.
                return Rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return Rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // whereClause reaches the rules layer exactly as supplied, with no change made
                // here.
                return Rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return Rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // The two three-argument Get overloads differ only in the second argument's type:
                // a bool selects this one, a string selects the orderBy, sqlText version.
                return Rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return Rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // orderBy and sqlText are forwarded in that order, and a call site that swaps them
                // still compiles because both are strings.
                return Rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return Rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<DRBirthprocessobservationrecordData> GetByBirthregistration(string birthregistration, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // GetByBirthregistration exists only in this form, so a caller without an index
                // must still pass one, for example null.
                return Rules.GetByBirthregistration(birthregistration, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Returns a single DRBirthprocessobservationrecordData rather than a list, and the
                // rules layer decides whether a missing key yields null or an exception.
                return Rules.GetByPrimaryKey(birthprocessid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // GetByPrimaryKey(id, null) does not compile because null converts equally to int?
                // and to string in the two-argument overloads, so write (int?)null or
                // (string)null.
                return Rules.GetByPrimaryKey(birthprocessid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // sqlText is passed through unchanged alongside the key.
                return Rules.GetByPrimaryKey(birthprocessid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                return Rules.GetByPrimaryKey(birthprocessid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public DRBirthprocessobservationrecordData GetLatelyBirByBirthregistration(string birthregistration, int? otherConnectionStringIndex)
        {
            try
            {
                IDRBirthprocessobservationrecordRules Rules = new DRBirthprocessobservationrecordRules();
                // Like GetByBirthregistration, this exists only with otherConnectionStringIndex,
                // and it returns one entity chosen by the rules layer rather than a list.
                return Rules.GetLatelyBirByBirthregistration(birthregistration, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // As in every method here, a failure from the constructor or the call leaves as
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
