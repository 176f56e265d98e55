/*
 * Drives the framework's IDataAccess against the T_CARD_TYPES table and checks each kind of call
 * the DAOs rely on: parameterised inserts bound from a DataRow, datasets, scalars, readers,
 * transactions, original-value binding and typed parameters, plus the change tracking of entities
 * and entity lists. Rows are built in a CardTypesData by NewCardType, written with the SqlStruct
 * from Insert, and counted back with Count. Each test draws its own negative TYPE_NO, so tests
 * that share the table never see each other's rows. Each test opens the data access before its
 * first call and closes it at the end.
 */
using System;
using System.Data;
using EntityData.His.CardClubManager;
using EntityData.His.EMRPAD;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The framework's data access as the DAOs use it: DataAccessFactory creates DB2DataAccess (LorvaLia) from the test's
    /// App.config, which runs on PostgreSQL through stubs/IBM.Data.DB2.
    /// </summary>
    public class DataAccessTests
    {
        /// <summary>
        /// One generator shared by every test; Random is not thread-safe, so NewTypeNo locks on it
        /// while test classes run in parallel.
        /// </summary>
        private static readonly Random random = new Random();

        private static int NewTypeNo()
        {
            // Negative numbers keep clear of the card types that the facades number from MAX(TYPE_NO) + 1.
            lock (random) return random.Next(int.MinValue, -1);
        }

        private static SqlStruct Insert()
        {
            // Each ParamField pairs a placeholder with the row column it is bound from when
            // ExecuteNonQuery is given a DataRow together with this SqlStruct.
            return new SqlStruct("INSERT INTO T_CARD_TYPES (TYPE_NO,TYPE_NAME,FEES,ACTIVE_CONDITION) values (@TYPE_NO,@TYPE_NAME,@FEES,@ACTIVE_CONDITION)",
                new ParamField[] { new ParamField("@TYPE_NO", "TYPE_NO"), new ParamField("@TYPE_NAME", "TYPE_NAME"), new ParamField("@FEES", "FEES"), new ParamField("@ACTIVE_CONDITION", "ACTIVE_CONDITION") });
        }

        private static DataRow NewCardType(CardTypesData data, int typeNo, string name)
        {
            // Adding the row to its table leaves it in the Added state with these four values as
            // its current values; FEES 12.5 is the value the first test reads back.
            DataRow row = data.Tables["T_CARD_TYPES"].NewRow();
            row["TYPE_NO"] = typeNo;
            row["TYPE_NAME"] = name;
            row["FEES"] = 12.5m;
            row["ACTIVE_CONDITION"] = 1;
            data.Tables["T_CARD_TYPES"].Rows.Add(row);
            return row;
        }

        private static int Count(IDataAccess data, int typeNo)
        {
            // Uses the colon form of placeholder, while the other queries use @, so both forms go
            // through the same data access.
            QueryParameterCollection p = new QueryParameterCollection(1);
            p.Add(":TYPE_NO", typeNo);
            return Convert.ToInt32(data.ExecuteScalar("SELECT COUNT(*) FROM T_CARD_TYPES WHERE TYPE_NO=:TYPE_NO", p));
        }

        [Fact]
        public void DB2DataAccessRunsEachKindOfStatementOnTheDatabase()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Pins that the configured factory hands out the DB2 data access the DAOs get.
            Assert.Equal(DatabaseType.DB2, data.DatabaseType);
            int typeNo = NewTypeNo();
            data.Open();
            try
            {
                CardTypesData input = new CardTypesData();
                // The four placeholders are bound from the row, and the insert reports exactly one
                // affected row.
                Assert.Equal(1, data.ExecuteNonQuery(NewCardType(input, typeNo, "VIP card"), Insert()));

                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@TYPE_NO", typeNo);
                CardTypesData found = new CardTypesData();
                // Fills the named table of a typed dataset, so the typed column constants can
                // index the result below.
                data.ExecuteDataset("SELECT * FROM T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO", p, found, "T_CARD_TYPES");
                Assert.Single(found.Tables["T_CARD_TYPES"].Rows);
                Assert.Equal("VIP card", found.Tables["T_CARD_TYPES"].Rows[0][CardTypesData.T_CARD_TYPES_TYPE_NAME]);
                Assert.Equal(12.5m, found.Tables["T_CARD_TYPES"].Rows[0][CardTypesData.T_CARD_TYPES_FEES]);

                Assert.Equal(1, Count(data, typeNo));

                // The parameter collection built for the dataset query is reused for this second
                // statement.
                using (IDataReader reader = data.ExecuteReader("SELECT TYPE_NAME FROM T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO", p))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("TYPE_NAME", reader.GetName(0));
                    // GetClob reads the text column through the open reader and must return the
                    // stored name.
                    Assert.Equal("VIP card", data.GetClob(reader, 0));
                }
            }
            finally
            {
                // Closing in finally releases the connection even when an assertion fails.
                data.Close();
            }
        }

        [Fact]
        public void TransactionCommitKeepsRowsAndRollbackUndoesThem()
        {
            // Two numbers: one row that must survive a commit and one that a rollback must remove.
            int kept = NewTypeNo(), undone = NewTypeNo();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // SingleTransaction wraps the data access that is already open; Begin comes after
            // Open.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            data.ExecuteNonQuery(NewCardType(new CardTypesData(), kept, "kept"), Insert());
            trans.Commit();
            data.Close();

            data.Open();
            trans = new SingleTransaction(data);
            trans.Begin();
            data.ExecuteNonQuery(NewCardType(new CardTypesData(), undone, "undone"), Insert());
            // Inside the open transaction the uncommitted row is visible on the same connection.
            Assert.Equal(1, Count(data, undone));
            trans.Rollback();
            data.Close();

            // A separate data access from CreateDataAccess(1) checks the outcome after both
            // transactions have ended, so the counts show what actually reached the database.
            data = DataAccessFactory.instance.CreateDataAccess(1);
            data.Open();
            Assert.Equal(1, Count(data, kept));
            Assert.Equal(0, Count(data, undone));
            data.Close();
        }

        [Fact]
        public void DataRowBindsCurrentValuesAndOriginalOnesForUnderscoreNames()
        {
            int before = NewTypeNo(), after = NewTypeNo();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                CardTypesData cards = new CardTypesData();
                DataRow row = NewCardType(cards, before, "before");
                data.ExecuteNonQuery(row, Insert());
                // AcceptChanges turns the inserted values into the row's original version; the
                // later @_TYPE_NO binding reads that version.
                cards.AcceptChanges();
                row["TYPE_NO"] = after;
                row["TYPE_NAME"] = "after";
                // @TYPE_NO and @_TYPE_NO both map to column TYPE_NO: the plain name binds the
                // current value (after) and the underscore name the original one (before), so the
                // WHERE finds the row still stored under the old number.
                SqlStruct update = new SqlStruct("UPDATE T_CARD_TYPES SET TYPE_NO=@TYPE_NO,TYPE_NAME=@TYPE_NAME WHERE TYPE_NO=@_TYPE_NO",
                    new ParamField[] { new ParamField("@TYPE_NO", "TYPE_NO"), new ParamField("@TYPE_NAME", "TYPE_NAME"), new ParamField("@_TYPE_NO", "TYPE_NO") });
                Assert.Equal(1, data.ExecuteNonQuery(row, update));
                Assert.Equal(0, Count(data, before));
                Assert.Equal(1, Count(data, after));
            }
            finally
            {
                data.Close();
            }
        }

        [Fact]
        public void EntityEditStateFollowsNewLoadedChangedAndRemoved()
        {
            EPadtypeData entity = new EPadtypeData();
            // A newly built entity starts as Added.
            Assert.Equal(EntityState.Added, entity.EditState);
            entity.Padname = "first";
            // Setting a property on an Added entity keeps it Added.
            Assert.Equal(EntityState.Added, entity.EditState);
            entity.AcceptChange();
            // After AcceptChange, assigning the value it already holds leaves it UnChanged; only
            // the real change to "second" marks it Modified.
            entity.Padname = "first";
            Assert.Equal(EntityState.UnChanged, entity.EditState);
            entity.Padname = "second";
            Assert.Equal(EntityState.Modified, entity.EditState);

            EPadtypeData fresh = new EPadtypeData();
            EntityList<EPadtypeData> list = new EntityList<EPadtypeData>();
            list.Add(entity);
            list.Add(fresh);
            // Removing the accepted entity moves it to DeleteList and marks it Deleted, while
            // removing the never-saved one drops it outright, so DeleteList ends with just one
            // entity.
            list.Remove(entity);
            list.Remove(fresh);
            Assert.Equal(new[] { entity }, list.DeleteList.ToArray());
            Assert.Equal(EntityState.Deleted, entity.EditState);
            // AcceptChange on the list empties DeleteList.
            list.AcceptChange();
            Assert.Empty(list.DeleteList);
        }

        [Fact]
        public void ColonsInQuotedTextAreLeftAsTheyAre()
        {
            int typeNo = NewTypeNo();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // The name carries a colon followed by digits, which would look like a placeholder
                // if quoted text were not skipped.
                data.ExecuteNonQuery(NewCardType(new CardTypesData(), typeNo, "早班 08:30"), Insert());
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add(":TYPE_NO", typeNo);
                // Were 08:30 taken for a parameter, the literal would no longer match and the
                // count would not be 1.
                Assert.Equal(1, Convert.ToInt32(data.ExecuteScalar("SELECT COUNT(*) FROM T_CARD_TYPES WHERE TYPE_NAME='早班 08:30' AND TYPE_NO=:TYPE_NO", p)));
            }
            finally
            {
                data.Close();
            }
        }

        [Fact]
        public void DateTimeTypedParameterKeepsTheTimeOfDay()
        {
            int typeNo = NewTypeNo();
            DateTime created = new DateTime(2026, 12, 1, 14, 30, 15);
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Each QueryParameter names a database type; with DATETIME the value must keep its
                // time of day and not only the date.
                data.ExecuteNonQuery("INSERT INTO T_CARD_TYPES (TYPE_NO,CREATE_DT) VALUES (@TYPE_NO,@CREATE_DT)", new QueryParameterCollection(
                    new QueryParameter("@TYPE_NO", typeNo, "INTEGER", ParameterDirection.Input),
                    new QueryParameter("@CREATE_DT", created, "DATETIME", ParameterDirection.Input)));
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@TYPE_NO", typeNo);
                // The value read back must equal the inserted one down to 14:30:15.
                Assert.Equal(created, Convert.ToDateTime(data.ExecuteScalar("SELECT CREATE_DT FROM T_CARD_TYPES WHERE TYPE_NO=@TYPE_NO", p)));
            }
            finally
            {
                data.Close();
            }
        }
    }
}
