/*
 * Adds one accession through the server's facade and reads it back both by its two-part key and by
 * patient id.
 */
using System;
using BusinessFacade.His.HAccession;
using EntityData.His.HAccession;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>HAccession, through the server's facade.</summary>
    [Collection("server")]
    public class HAccessionTests
    {
        private readonly ServerFixture server;

        public HAccessionTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void AccessionIsAddedAndReadByKeyAndByPatient()
        {
            // The patient id ends in the tick count minus its first seven digits, and the
            // accession number is derived from it, so each run uses fresh keys.
            string patientId = "P" + DateTime.Now.Ticks.ToString().Substring(7);
            HAccessionData accession = new HAccessionData();
            accession.Accessionno = "A" + patientId;
            accession.Petientid = patientId;
            accession.Checkitem = "胸部CT";
            accession.Checkdate = new DateTime(2026, 12, 12, 10, 30, 0);
            accession.Operatorid = "0001";
            accession.Useflag = "0";
            HAccessionFacade accessions = server.Get<HAccessionFacade>();
            // Insert is expected to report 1 for the single accession written.
            Assert.Equal(1, accessions.Insert(accession));

            HAccessionData read = accessions.GetByPrimaryKey("A" + patientId, patientId);
            Assert.Equal("胸部CT", read.Checkitem);
            Assert.Equal(new DateTime(2026, 12, 12, 10, 30, 0), read.Checkdate);
            // With null as the second argument, the lookup by patient id alone is expected to
            // return just this accession.
            EntityList<HAccessionData> byPatient = accessions.GetByPetientID(patientId, null);
            Assert.Single(byPatient);
            Assert.Equal("A" + patientId, byPatient[0].Accessionno);
        }
    }
}
