/*
 * Tests for the EMR pad facades, run against the shared server: pad types and patient pad records
 * are inserted and read back, grades get record types allotted and replaced, a stay's pads are
 * submitted and then signed, and a rule list is saved after one of its rules is removed and added
 * again. Keys come from the clock so that runs against the same database do not collide. The
 * signing test depends on call order: submitting comes before signing.
 */
using System;
using BusinessFacade.His.EMRPAD;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>EMRPAD, through the server's facades.</summary>
    [Collection("server")]
    public class EMRPADTests
    {
        private readonly ServerFixture server;

        public EMRPADTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PadTypeIsAddedAndRead()
        {
            EPadtype_EMRFacade types = server.Get<EPadtype_EMRFacade>();
            // The key is the millisecond count modulo 100000. For example, ticks
            // 638712345678901234 give 63871234567890 ms, then 67890, and the key "T67890".
            string id = "T" + (DateTime.Now.Ticks / 10000 % 100000);
            EPadtypeData type = new EPadtypeData();
            type.Padnameid = id;
            type.Padname = "Admission note " + id;
            type.Padtypeid = "TYPE" + id;
            type.Allowmanypad = 1;
            type.Padnameorder = 3;
            Assert.Equal(1, types.Insert(type));

            // Padnameid is the key that GetByPrimaryKey looks up.
            EPadtypeData found = types.GetByPrimaryKey(id);
            Assert.Equal("Admission note " + id, found.Padname);
            Assert.Equal(3, found.Padnameorder);
            Assert.Single(types.Get("PADTYPEID='TYPE" + id + "'"));

            EPatientpadrecord_EMRFacade records = server.Get<EPatientpadrecord_EMRFacade>();
            EPatientpadrecordData record = new EPatientpadrecordData();
            record.Inhosid = "IH" + id;
            record.Inhostimes = 1;
            record.Padnameid = id;
            record.Padname = type.Padname;
            // The file name is given as only the extension; the assertion below expects the stored
            // name to start with the record number.
            record.Filename = ".xml";
            record.Registerdoctorid = "D1";
            record.Padstate = "0";
            Assert.Equal(1, records.Insert(record));

            EntityList<EPatientpadrecordData> read = records.Get("INHOSID='IH" + id + "' AND INHOSTIMES=1");
            Assert.Single(read);
            // For example, if the insert assigns Padrecordno "42", the stored Filename is expected
            // to be "42.xml".
            Assert.Equal(read[0].Padrecordno + ".xml", read[0].Filename);
            Assert.Equal("Admission note " + id, read[0].Padname);
        }

        [Fact]
        public void GradeAllottedAnEmptyListKeepsNoneOfItsRecordTypes()
        {
            EGrademedrectypeFacade grades = server.Get<EGrademedrectypeFacade>();
            string gradeId = "G" + (DateTime.Now.Ticks / 10000 % 100000);
            EntityList<EGrademedrectypeData> types = new EntityList<EGrademedrectypeData>();
            foreach (string medrecId in new[] { "M1", "M2" })
            {
                EGrademedrectypeData type = new EGrademedrectypeData();
                type.Gradeid = gradeId;
                type.Medrecid = medrecId;
                types.Add(type);
            }
            // Allot is given the complete set of record types for the grade; here that set has two
            // entries.
            grades.Allot(types, gradeId, null);
            Assert.Equal(2, grades.GetByGradeId(gradeId, null).Count);

            // Passing an empty list is the edge case: the grade is expected to end up with no
            // record types at all, rather than keeping the old two.
            grades.Allot(new EntityList<EGrademedrectypeData>(), gradeId, null);

            Assert.Empty(grades.GetByGradeId(gradeId, null));
        }

        [Fact]
        public void SubmittedPadsOfAStayAreSignedOff()
        {
            EPatientpadrecord_EMRFacade records = server.Get<EPatientpadrecord_EMRFacade>();
            string inhosid = "SG" + (DateTime.Now.Ticks / 10000 % 100000);
            EPatientpadrecordData record = new EPatientpadrecordData();
            record.Inhosid = inhosid;
            record.Inhostimes = 1;
            record.Padnameid = "N1";
            record.Filename = ".xml";
            record.Padstate = "书写";
            Assert.Equal(1, records.Insert(record));
            // A freshly inserted pad in this state counts as not submitted for stay inhosid, visit
            // 1.
            Assert.True(records.HasPadNotSubmit(inhosid, 1, null));

            // Submitting comes first; the signature check stays false until the signing call
            // below.
            records.SubmitPadByInhosidAndInhostimes(inhosid, 1, null);
            Assert.False(records.HasPadNotSubmit(inhosid, 1, null));
            Assert.False(records.ValidatePadIsSignature(inhosid, 1, null));
            string message = null;
            // The message is passed by ref, so the call can hand back text alongside its boolean
            // result.
            Assert.True(records.SignaturePadByInhosidAndInhostimes(inhosid, 1, ref message, null));
            Assert.True(records.ValidatePadIsSignature(inhosid, 1, null));
        }

        [Fact]
        public void RuleRemovedAndAddedAgainWithTheSameKeyStaysAfterTheSave()
        {
            string type = "RT" + (DateTime.Now.Ticks / 10000 % 100000);
            EPadruleFacade rules = server.Get<EPadruleFacade>();
            EPadruleData rule = new EPadruleData();
            rule.Aimelementname = "体温";
            rule.Keyword = "发热";
            rule.Padruletypeid = type;
            Assert.Equal(1, rules.Insert(rule));

            EntityList<EPadruleData> list = rules.Get("PADRULETYPEID='" + type + "'");
            // Removing the loaded rule and adding a new one with the same field values puts a
            // delete and an insert of the same rule into one Save.
            list.Remove(list[0]);
            EPadruleData again = new EPadruleData();
            again.Aimelementname = "体温";
            again.Keyword = "发热";
            again.Padruletypeid = type;
            list.Add(again);
            rules.Save(list);

            // Exactly one row is expected: the re-added rule has to survive the delete, and there
            // must not be a duplicate of it.
            Assert.Single(rules.Get("PADRULETYPEID='" + type + "'"));
        }
    }
}
