/*
 * Adds nurse files and learner records through the server's facades and reads them back. Keys the
 * server assigns are found again through a lookup by user id or through a full listing. The last
 * test puts office and user rows straight into the database, so that the learner form can be
 * filled from a user's code.
 */
using System;
using System.Data;
using BusinessFacade.His.Nurse;
using EntityData.His.Nurse;
using Xunit;

namespace Tests
{
    /// <summary>Nurse, through the server's facades.</summary>
    [Collection("server")]
    public class NurseTests
    {
        private readonly ServerFixture server;

        public NurseTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void NurseFileIsAddedAndReadBack()
        {
            NNursefilesFacade files = server.Get<NNursefilesFacade>();
            // Modulo ten billion keeps the last ten digits of the tick count.
            string id = "NF" + DateTime.Now.Ticks % 10000000000L;
            NNursefilesData file = new NNursefilesData();
            file.Userid = "U" + id;
            file.Age = 31;
            file.Degree = "Bachelor";
            file.Specialty = "Nursing";
            file.Worktime = new DateTime(2015, 7, 1);
            file.Operatordate = new DateTime(2026, 12, 1);
            Assert.Equal(1, files.Insert(file));

            DataTable byUser = files.GetUserID("U" + id).Tables[0];
            Assert.Single(byUser.Rows);
            // The test does not set the file's own key; it is read from the row found by user id
            // and is expected to be ten characters long.
            string fileId = (string)byUser.Rows[0]["NURSEFILESID"];
            Assert.Equal(10, fileId.Length);

            NNursefilesData found = files.GetByPrimaryKey(fileId);
            Assert.Equal(31, found.Age);
            Assert.Equal("Nursing", found.Specialty);
            Assert.Equal(new DateTime(2015, 7, 1), found.Worktime);
        }

        [Fact]
        public void LearnerIsAddedAndReadBackWithItsGroup()
        {
            NNlearnpmanagementFacade learners = server.Get<NNlearnpmanagementFacade>();
            string user = "NL" + DateTime.Now.Ticks % 10000000000L;
            NNlearnpmanagementData learner = new NNlearnpmanagementData();
            learner.Userid = user;
            learner.Group = "第二组";
            Assert.Equal(1, learners.Insert(learner));

            // Learnpmanagementid is also left unset, so the record is first found in the full
            // listing by its user id.
            NNlearnpmanagementData found = learners.GetAll().Find(l => l.Userid == user);
            Assert.Equal("第二组", learners.GetByPrimaryKey(found.Learnpmanagementid).Group);
        }

        [Fact]
        public void LearnerFormIsFilledFromTheUsersCodeAndAnAddedLearnerIsFoundByIt()
        {
            string key = "NC" + DateTime.Now.Ticks % 10000000000L;
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,'护理部')", key);
            // The same key serves as user id, code number and office id, so the user row points at
            // the office row just put in.
            ServerFixture.Put("INSERT INTO T_USERS (USERID,CODENO,USERNAME,OFFICEID) VALUES (@P0,@P0,'Nurse Li',@P0)", key);
            NNlearnpmanagementFacade learners = server.Get<NNlearnpmanagementFacade>();
            DataTable user = learners.GetDataFill(key).Tables[0];
            Assert.Equal("护理部", user.Rows[0]["OFFICE"]);
            NNlearnpmanagementData learner = new NNlearnpmanagementData();
            learner.Userid = key;
            learners.Insert(learner);
            Assert.Equal(key, learners.GetID(key).Tables[0].Rows[0]["USERID"]);
        }
    }
}
