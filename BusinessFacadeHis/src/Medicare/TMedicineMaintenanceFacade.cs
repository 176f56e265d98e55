/*
 * Puts the TMedicineMaintenanceRules data operations behind one facade. These are delete, get,
 * insert, save and update on a single TMedicineMaintenanceData entity, a key string, or an
 * EntityList batch. Each method creates a new rules object, forwards its arguments without
 * checking them, and returns the rules result unchanged. Every overload except UpdateOne has a
 * twin that adds an int? otherConnectionStringIndex, which is passed straight through. Any
 * exception is rewrapped as a LogonException with the original message and inner exception. The
 * class declares no fields, so calls do not depend on one another.
 */
namespace BusinessFacade.His.Medicare
{
    using BusinessRules.His.Medicare;
    using EntityData.His.Medicare;
    using IBusinessRules.His.Medicare;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Remoting;

    /// <summary>
    /// Every method has the same shape: a new rules object, one forwarded call, and an exception
    /// rewrap. Adding an operation means copying that shape and, to match the others, adding an
    /// otherConnectionStringIndex twin.
    /// </summary>
    public class TMedicineMaintenanceFacade : BusinessFacadeBase
    {
        /// <summary>
        /// The int returned by the rules layer's Delete is passed back as is. What the number means
        /// is set there.
        /// </summary>
        public int Delete(string medicineid)
        {
            try
            {
                // Because the variable is typed as ITMedicineMaintenanceRules, only that
                // interface's members are reachable through it.
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Delete(medicineid);
            }
            catch (Exception exception)
            {
                // Catching Exception means even null-argument or format errors from the rules
                // layer come back as LogonException. The message is copied and the original is
                // kept as the inner exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The facade does not interpret otherConnectionStringIndex. A null value or a given number
        /// reaches the rules layer unchanged, and that layer decides what it selects.
        /// </summary>
        public int Delete(string medicineid, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Delete(medicineid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This overload identifies the row by a whole entity instead of a key string. The rules
        /// layer decides which of the entity's values it uses.
        /// </summary>
        public int Delete(TMedicineMaintenanceData entity)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Delete(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Delete(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// A batch delete returns nothing, unlike the single-row overloads that return an int, so
        /// callers get no count back for lists.
        /// </summary>
        public void Delete(EntityList<TMedicineMaintenanceData> list)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Delete(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Delete(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// whereClause is handed on as text that is not parsed, trimmed or checked here. An empty
        /// or null clause therefore reaches the rules layer as it is.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> Get(string whereClause)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Get(whereClause);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// isOrderBy and context travel together. How context is used, and whether it matters when
        /// isOrderBy is false, is decided by the rules layer.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This overload takes an explicit orderBy string plus an sqlText in place of the isOrderBy
        /// and context pair. All three strings are forwarded unchanged.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The GetAll variants mirror the three Get shapes without a whereClause: none, isOrderBy
        /// with context, and orderBy with sqlText.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> GetAll()
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This lookup returns a single entity rather than an EntityList. Whether a missing key
        /// yields null or an exception depends on the rules layer, since this method only rewraps
        /// exceptions.
        /// </summary>
        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetByPrimaryKey(medicineid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetByPrimaryKey(medicineid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This overload adds an sqlText string that is passed to the rules layer's key lookup
        /// unchanged.
        /// </summary>
        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetByPrimaryKey(medicineid, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.GetByPrimaryKey(medicineid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Insert returns the rules layer's int for one entity. The list overloads below return
        /// nothing.
        /// </summary>
        public int Insert(TMedicineMaintenanceData entity)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Insert(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Insert(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The whole list goes over in one rules call. If the rules layer throws partway through,
        /// the caller sees only the LogonException; any rows already written are not handled here.
        /// </summary>
        public void Insert(EntityList<TMedicineMaintenanceData> list)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Insert(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Insert(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Save is a separate operation from Insert and Update on the rules layer. This facade does
        /// not choose between them.
        /// </summary>
        public void Save(TMedicineMaintenanceData entity)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Save(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Save(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Save on a list mirrors Save on one entity and returns nothing either way.
        /// </summary>
        public void Save(EntityList<TMedicineMaintenanceData> list)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Save(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void Save(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Update on one entity returns the rules layer's int unchanged.
        /// </summary>
        public int Update(TMedicineMaintenanceData entity)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Update(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// UpdateOne differs from every other method here. It takes an extra strid string, has no
        /// otherConnectionStringIndex twin, and holds the rules object as the concrete class.
        /// </summary>
        public int UpdateOne(TMedicineMaintenanceData entity,string strid)
        {
            try
            {
                // Because the variable is declared with the class type rather than the interface,
                // this call is resolved against TMedicineMaintenanceRules itself.
                TMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.UpdateOne(entity,strid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Update(TMedicineMaintenanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Batch update sends the whole list in one rules call and gives no count back.
        /// </summary>
        public void Update(EntityList<TMedicineMaintenanceData> list)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Update(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This is the same batch update, with otherConnectionStringIndex forwarded as given, null
        /// included.
        /// </summary>
        public void Update(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITMedicineMaintenanceRules rules = new TMedicineMaintenanceRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                // As in every method here, any failure leaves as a LogonException wrapping the
                // original.
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
