/*
 * Declares the operations on EPatientpadrecordData records keyed by padrecordno: the standard
 * writes, deletes, reads and key lookup, each with and without a nullable
 * otherConnectionStringIndex. A second group selects or acts on records by an inhosid string and
 * an int inhostimes, always given in that order. Several of these members take the entity by ref,
 * so an implementation can replace the caller's variable. Such callers must pass an assignable
 * local variable or field, not a property or an expression.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPatientpadrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPatientpadrecordRules
    {
        int Insert(EPatientpadrecordData entity);
        int Insert(EPatientpadrecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPatientpadrecordData> list);
        void Insert(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex);

        int Update(EPatientpadrecordData entity);
        int Update(EPatientpadrecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPatientpadrecordData> list);
        void Update(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex);

        int Delete(string padrecordno);
        int Delete(string padrecordno, int? otherConnectionStringIndex);
        int Delete(EPatientpadrecordData entity);
        int Delete(EPatientpadrecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPatientpadrecordData> list);
        void Delete(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex);

        void Save(EPatientpadrecordData entity);
        void Save(EPatientpadrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPatientpadrecordData> list);
        void Save(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex);

        EntityList<EPatientpadrecordData> GetAll();
        EntityList<EPatientpadrecordData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPatientpadrecordData> GetAll(bool isOrderBy, string context);
        EntityList<EPatientpadrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPatientpadrecordData> GetAll(string orderBy, string sqlText);
        EntityList<EPatientpadrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPatientpadrecordData> Get(string whereClause);
        EntityList<EPatientpadrecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EPatientpadrecordData GetByPrimaryKey(string padrecordno);
        EPatientpadrecordData GetByPrimaryKey(string padrecordno, int? otherConnectionStringIndex);
        EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText);
        EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The padnameid variant below adds a third string after the same inhosid and inhostimes
        /// pair.
        /// </summary>
        EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidAndInhostimes(string inhosid, int inhostimes,int? otherConnectionStringIndex);

        EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidInhostimesAndPadnameid(string inhosid, int inhostimes, string padnameid,int? otherConnectionStringIndex);

        /// <summary>
        /// Because the entity is passed by ref, the caller's variable may refer to a different
        /// object after the call, and other references to the original object are not updated.
        /// lockoperatorid and endoperatorcomputerip are both strings and can be swapped without a
        /// compiler error.
        /// </summary>
        void LockPad(ref EPatientpadrecordData entity, string lockoperatorid, string endoperatorcomputerip,int? otherConnectionStringIndex);

        void UnLockPad(ref EPatientpadrecordData entity,int? otherConnectionStringIndex);

        /// <summary>
        /// Follows the same ref rule as LockPad, with the operator id before the computer ip just
        /// as in LockPad.
        /// </summary>
        void UpdateEndOperatorInfoByPrimaryKey(ref EPatientpadrecordData entity, string endoperatorid, string endoperatorcomputerip, int? otherConnectionStringIndex);

        void Signature(ref EPatientpadrecordData entity,string operatorid,int? otherConnectionStringIndex);

        /// <summary>
        /// Takes an EntityList instead of an inhosid/inhostimes pair, and has only the form with
        /// the connection index.
        /// </summary>
        void SubmitCase(EntityList<EPatientpadrecordData> list, int? otherConnectionStringIndex);

        bool HasPadNotSubmit(string inhosid, int inhostimes, int? otherConnectionStringIndex);

        void SubmitPadByInhosidAndInhostimes(string inhosid, int inhostimes, int? otherConnectionStringIndex);

        /// <summary>
        /// C# requires errorMessage to be definitely assigned before it is passed by ref, and the
        /// method may overwrite it, so read it together with the bool result.
        /// </summary>
        bool SignaturePadByInhosidAndInhostimes(string inhosid, int inhostimes,ref string errorMessage,int? otherConnectionStringIndex);

        bool ValidatePadIsSignature(string inhosid,int inhostimes,int? otherConnectionStringIndex);

        void PigeonholePadByInhosidAndInhostimes(string inhosid, int inhostimes,int? otherConnectionStringIndex);

        /// <summary>
        /// Besides the inhosid/inhostimes pair, it takes an EMessageData argument before the
        /// connection index.
        /// </summary>
        void UntreadPadByInhosidAndInhostimes(string inhosid, int inhostimes, EMessageData eMessageData, int? otherConnectionStringIndex);

        /// <summary>
        /// The string padstate and the bool isinhos follow the usual inhosid and inhostimes pair.
        /// </summary>
        EntityList<EPatientpadrecordData> GetPatientPadRecordByInhosidAndPadStateAndPatientState(string inhosid, int inhostimes, string padstate, bool isinhos, int? otherConnectionStringIndex);
    }
}
