/*
 * Declares the create, read, update, delete and save calls for
 * AntibioticselectreasonablenessreviewsData records, which are addressed by a five-part key. Every
 * call comes in a pair, and the second form adds a nullable otherConnectionStringIndex so the same
 * operation can be directed at another connection. How the shorter form picks its connection is
 * left to the implementation. Single-entity Insert, Update and Delete hand back an int, while the
 * EntityList forms return nothing. Reads return either an EntityList or one entity.
 */
using EntityData.His.Doctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Doctor
{
    /// <summary>
    /// Contract implemented by AntibioticselectreasonablenessreviewsRules: its public members, as the facades call them.
    /// </summary>
    public interface IAntibioticselectreasonablenessreviewsRules
    {
        /// <summary>
        /// Only the single-entity write forms return an int. Callers who need a result for each
        /// record have to loop over single calls rather than use the list overloads.
        /// </summary>
        int Insert(AntibioticselectreasonablenessreviewsData entity);
        int Insert(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<AntibioticselectreasonablenessreviewsData> list);
        void Insert(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex);

        int Update(AntibioticselectreasonablenessreviewsData entity);
        int Update(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<AntibioticselectreasonablenessreviewsData> list);
        void Update(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The five key parts are in alphabetical order, not in order of meaning. Three of them are
        /// int, so swapping childno, currentinhosmark or parentno still compiles. Keep this order
        /// in step with GetByPrimaryKey.
        /// </summary>
        int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno);
        int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, int? otherConnectionStringIndex);
        int Delete(AntibioticselectreasonablenessreviewsData entity);
        int Delete(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<AntibioticselectreasonablenessreviewsData> list);
        void Delete(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns nothing in every form, so unlike Insert and Update it gives the caller no
        /// value back.
        /// </summary>
        void Save(AntibioticselectreasonablenessreviewsData entity);
        void Save(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<AntibioticselectreasonablenessreviewsData> list);
        void Save(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex);

        EntityList<AntibioticselectreasonablenessreviewsData> GetAll();
        EntityList<AntibioticselectreasonablenessreviewsData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll forms are told apart by the type of their first parameter: a
        /// bool reaches the isOrderBy/context form, and a string reaches the orderBy/sqlText form.
        /// </summary>
        EntityList<AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context);
        EntityList<AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText);
        EntityList<AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause);
        EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno);
        AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null as the last argument can't choose between this sqlText form and the
        /// otherConnectionStringIndex form above, since null fits both string and int?. Cast it or
        /// name the parameter.
        /// </summary>
        AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText);
        AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText, int? otherConnectionStringIndex);
    }
}
