/*
 * Checks each feed end to end through Home.RunFeed, the entry Generate uses, with data source key
 * SK and fixed file names in a folder made for each test and deleted afterwards. Write creates
 * inputs, Run passes the report, old, users and enrollments paths, and the assertions read back
 * what was written. Since every run in one test reuses the same names, a test deletes the old or
 * enrollments file when a run must start without it. Expected rows pin column order, the status of
 * new and vanished records, and the copying of the report over the old report.
 */
using System;
using System.IO;
using System.Linq;
using RALVOTRO;
using Xunit;

namespace Feeds.Tests
{
    /// <summary>
    /// Runs each feed as the Home window's Generate does, on small reports in a temporary folder.
    /// </summary>
    public class FeedTests : IDisposable
    {
        /// <summary>
        /// Match the item order of the Feed list, which is also RunFeed's case numbering.
        /// </summary>
        const int Courses = 0, Faculty = 1, Students = 2, UnAcadamicFaculty = 3, UnAcadamicStudents = 4, Incomplete = 5;
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own empty folder under the
        /// temp path.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FeedTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// Recursive delete removes every input and output file the test created.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Returns the full path so the result can go straight to RunFeed, as CrossList does.
        /// </summary>
        string Write(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(dir, name), lines);
            return Path.Combine(dir, name);
        }

        string[] Read(string name) { return File.ReadAllLines(Path.Combine(dir, name)); }

        /// <summary>
        /// Output and old-report paths always use the same names; whether old exists picks the
        /// old-report branch, and an empty crossList the no-cross branch.
        /// </summary>
        void Run(int feed, string crossList)
        {
            Home.RunFeed(feed, "SK", Path.Combine(dir, "report"), crossList, Path.Combine(dir, "old"),
                Path.Combine(dir, "users"), Path.Combine(dir, "enrollments"));
        }

        /// <summary>
        /// One tab-separated line; in the expected rows CS200_202410 is written as XL_MATHCS-202410
        /// while MATH101_202410 is left as is.
        /// </summary>
        string CrossList() { return Write("cross", "XL_MATHCS-202410\tCS200_202410"); }

        [Fact]
        public void CoursesFeed()
        {
            // Pipe-separated rows with quoted term and name; the output drops the quotes and
            // builds names such as MATH101 - Algebra I (202410).
            Write("report", "\"202410\"|MATH101_202410|a|b|\"Algebra I\"", "\"202410\"|CS200_202410|a|b|\"Data Structures\"");
            Write("old", "\"202340\"|MATH101_202410|a|b|\"Algebra I\"", "\"202340\"|HIST9_202340|a|b|\"History\"");
            Run(Courses, CrossList());
            // MATH101 is in both reports and stays Enabled, CS200 takes its cross-listed key and
            // name prefix, and HIST9, only in the old report, follows as Disabled.
            Assert.Equal(new[] {
                "external_course_key,course_id,course_name,template_course_key,data_source_key,row_status,available_ind",
                "MATH101_202410,MATH101_202410,MATH101 - Algebra I (202410),BB_Template,SK,Enabled,Y",
                "XL_MATHCS-202410,XL_MATHCS-202410,XL-202410 - Data Structures (202410),BB_Template,SK,Enabled,Y",
                "HIST9_202340,HIST9_202340,HIST9 - History (202340),BB_Template,SK,Disabled,Y" }, Read("users"));
            // After the run the old report holds the same lines as the report, ready for the next
            // comparison.
            Assert.Equal(Read("report"), Read("old"));
        }

        [Fact]
        public void FacultyFeed()
        {
            // The row with an empty username and the row with an empty instructor id appear in
            // neither output, and jdoe's two rows give one user line.
            Write("report", "jdoe,Doe,Jane,jdoe@x.edu,I1,MATH101_202410", "jdoe,Doe,Jane,jdoe@x.edu,I1,CS200_202410",
                ",Nobody,No,no@x.edu,I2,MATH101_202410", "bsmith,Smith,Bob,bob@x.edu,,MATH101_202410");
            Write("old", "jdoe,Doe,Jane,jdoe@x.edu,I1,MATH101_202410", "gone,Old,Al,al@x.edu,I9,HIST9_202340");
            Run(Faculty, CrossList());
            // Users swap the second and third report columns: Doe,Jane becomes Jane,Doe.
            Assert.Equal(new[] {
                "external_person_key,user_id,firstname,lastname,email,id_number,data_source_key",
                "jdoe,jdoe,Jane,Doe,jdoe@x.edu,I1,SK" }, Read("users"));
            // jdoe's old MATH101 row matches a current row and is not disabled; only gone's HIST9
            // is.
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind,role",
                "jdoe,SK,MATH101_202410,Enabled,Y,P",
                "jdoe,SK,XL_MATHCS-202410,Enabled,Y,P",
                "gone,SK,HIST9_202340,Disabled,Y,P" }, Read("enrollments"));
            Assert.Equal(Read("report"), Read("old"));
        }

        [Fact]
        public void StudentsFeed()
        {
            // The all-empty row ends what is read: s3, after it, appears in neither users nor
            // enrollments.
            Write("report", "s1,\"Lee\",\"Ann\",MATH101_202410,1001", "s1,\"Lee\",\"Ann\",CS200_202410,1001",
                "s2,\"Kim\",\"Bo\",MATH101_202410,1002", ",,,,", "s3,\"Ng\",\"Cy\",MATH101_202410,1003");
            Write("old", "s1,\"Lee\",\"Ann\",HIST9_202340,1001", "s9,\"Gone\",\"Guy\",MATH101_202410,1009");
            Run(Students, CrossList());
            Assert.Equal(new[] {
                "external_person_key,user_id,firstname,lastname,email,id_number,data_source_key",
                "s1,s1,Ann,Lee,s1@university.example,1001,SK",
                "s2,s2,Bo,Kim,s2@university.example,1002,SK" }, Read("users"));
            // Rows are grouped by student: s1's current, cross-listed and old-only rows come
            // before s2, and s9, only in the old report, comes last as Disabled.
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind",
                "s1,SK,MATH101_202410,Enabled,Y",
                "s1,SK,XL_MATHCS-202410,Enabled,Y",
                "s1,SK,HIST9_202340,Disabled,Y",
                "s2,SK,MATH101_202410,Enabled,Y",
                "s9,SK,MATH101_202410,Disabled,Y" }, Read("enrollments"));
            Assert.Equal(Read("report"), Read("old"));

            // A blank first line stores no student, in the report and then in the old report.
            Write("report", "");
            Run(Students, "");
            // With the blank report the users file holds only its header.
            Assert.Single(Read("users"));
            Write("report", "s1,\"Lee\",\"Ann\",CS200_202410,1001");
            // The old report now holds the blank line, so nothing is disabled and the last row is
            // the current enrollment.
            Run(Students, "");
            Assert.Equal("s1,SK,CS200_202410,Enabled,Y", Read("enrollments").Last());
        }

        [Fact]
        public void NonAcademicFacultyFeed()
        {
            // No cross-list for this feed; u1's two courses give one user line.
            Write("report", "u1,Ua,Ub,u1@x.edu,N1,CLUB1", "u1,Ua,Ub,u1@x.edu,N1,CLUB3");
            Write("old", "u1,Ua,Ub,u1@x.edu,N1,CLUB1", "u2,Va,Vb,u2@x.edu,N2,CLUB2");
            Run(UnAcadamicFaculty, "");
            Assert.Equal(new[] {
                "external_person_key,user_id,firstname,lastname,email,id_number,data_source_key",
                "u1,u1,Ub,Ua,u1@x.edu,N1,SK" }, Read("users"));
            // CLUB1 is in both reports, CLUB3 is new, and u2's CLUB2 is only in the old report, so
            // it alone is Disabled.
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind,role",
                "u1,SK,CLUB1,Enabled,Y,P",
                "u1,SK,CLUB3,Enabled,Y,P",
                "u2,SK,CLUB2,Disabled,Y,P" }, Read("enrollments"));
            Assert.Equal(Read("report"), Read("old"));
        }

        [Fact]
        public void NonAcademicStudentsFeed()
        {
            // This feed takes the email from the sixth column instead of building one.
            Write("report", "n1,\"Ng\",\"Al\",CLUB1,2001,al@x.edu");
            Write("old", "n1,\"Ng\",\"Al\",CLUB2,2001,al@x.edu", "n2,\"Oh\",\"Bea\",CLUB1,2002,bea@x.edu");
            Run(UnAcadamicStudents, "");
            Assert.Equal(new[] {
                "external_person_key,user_id,firstname,lastname,email,id_number,data_source_key",
                "n1,n1,Al,Ng,al@x.edu,2001,SK" }, Read("users"));
            // n1's CLUB2 and all of n2 exist only in the old report and come out Disabled.
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind",
                "n1,SK,CLUB1,Enabled,Y",
                "n1,SK,CLUB2,Disabled,Y",
                "n2,SK,CLUB1,Disabled,Y" }, Read("enrollments"));
            Assert.Equal(Read("report"), Read("old"));

            // Same blank-then-one-row sequence as the student feed.
            Write("report", "");
            Run(UnAcadamicStudents, "");
            Assert.Single(Read("users"));
            Write("report", "n1,\"Ng\",\"Al\",CLUB1,2001,al@x.edu");
            Run(UnAcadamicStudents, "");
            Assert.Equal("n1,SK,CLUB1,Enabled,Y", Read("enrollments").Last());
        }

        [Fact]
        public void IncompleteFeed()
        {
            // Student id and course id pairs; this feed reads no old report.
            Write("report", "1001,MATH101_202410", "1002,CS200_202410", "1003,MATH101_202410");
            Run(Incomplete, CrossList());
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind",
                "1001,SK,MATH101_202410,Enabled,Y",
                "1002,SK,XL_MATHCS-202410,Enabled,Y",
                "1003,SK,MATH101_202410,Enabled,Y" }, Read("enrollments"));
            // The courses file lists each course once, though MATH101 has two enrollments, and
            // uses the cross-listed key for CS200.
            Assert.Equal(new[] {
                "external_course_key,course_id,template_course_key,data_source_key,row_status,available_ind",
                "MATH101_202410,MATH101_202410,BB_Template,SK,Enabled,Y",
                "XL_MATHCS-202410,XL_MATHCS-202410,BB_Template,SK,Enabled,Y" }, Read("users"));
        }

        [Fact]
        public void OldReportWithoutCrossListDisablesOnlyWhatIsGone()
        {
            Write("report", "\"202410\"|CS200_202410|a|b|\"Data Structures\"");
            Write("old", "\"202410\"|CS200_202410|a|b|\"Data Structures\"", "\"202340\"|HIST9_202340|a|b|\"History\"");
            Run(Courses, "");
            // Without a cross-list this output has an upper-case header, unlike the lower-case one
            // of the cross-list and old branch.
            Assert.Equal(new[] {
                "EXTERNAL_COURSE_KEY,COURSE_ID,COURSE_NAME,TEMPLATE_COURSE_KEY,data_source_key,ROW_STATUS,AVAILABLE_IND",
                "CS200_202410,CS200_202410,CS200 - Data Structures (202410),BB_Template,SK,Enabled,Y",
                "HIST9_202340,HIST9_202340,HIST9 - History (202340),BB_Template,SK,Disabled,Y" }, Read("users"));

            Write("report", "jdoe,Doe,Jane,jdoe@x.edu,I1,CS200_202410");
            Write("old", "jdoe,Doe,Jane,jdoe@x.edu,I1,CS200_202410", "jdoe,Doe,Jane,jdoe@x.edu,I1,HIST9_202340");
            // Deleted so the check reads only what this faculty run writes.
            File.Delete(Path.Combine(dir, "enrollments"));
            Run(Faculty, "");
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind,role",
                "jdoe,SK,CS200_202410,Enabled,Y,P",
                "jdoe,SK,HIST9_202340,Disabled,Y,P" }, Read("enrollments"));

            Write("report", "s1,\"Lee\",\"Ann\",CS200_202410,1001", "s2,\"Kim\",\"Bo\",CS200_202410,1002");
            Write("old", "s1,\"Lee\",\"Ann\",CS200_202410,1001", "s1,\"Lee\",\"Ann\",HIST9_202340,1001",
                "s2,\"Kim\",\"Bo\",CS200_202410,1002", "s9,\"Gone\",\"Guy\",CS200_202410,1009");
            File.Delete(Path.Combine(dir, "enrollments"));
            Run(Students, "");
            // The old-only HIST9 row follows s1's current row, and s9, gone from the report, is
            // written last.
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind",
                "s1,SK,CS200_202410,Enabled,Y",
                "s1,SK,HIST9_202340,Disabled,Y",
                "s2,SK,CS200_202410,Enabled,Y",
                "s9,SK,CS200_202410,Disabled,Y" }, Read("enrollments"));
        }

        [Fact]
        public void CrossListWithoutOldReportWritesCrossListedIds()
        {
            Write("report", "\"202410\"|CS200_202410|a|b|\"Data Structures\"");
            // No old report exists yet in this fresh folder, so this run takes the cross-list
            // without old branch.
            Run(Courses, CrossList());
            Assert.Equal("XL_MATHCS-202410,XL_MATHCS-202410,XL-202410 - Data Structures (202410),BB_Template,SK,Enabled,Y", Read("users")[1]);

            Write("report", "jdoe,Doe,Jane,jdoe@x.edu,I1,CS200_202410");
            // The courses run above left an old report; deleting it keeps the faculty run in the
            // no-old branch.
            File.Delete(Path.Combine(dir, "old"));
            Run(Faculty, CrossList());
            Assert.Equal("jdoe,SK,XL_MATHCS-202410,Enabled,Y,P", Read("enrollments")[1]);

            Write("report", "s1,\"Lee\",\"Ann\",CS200_202410,1001");
            File.Delete(Path.Combine(dir, "old"));
            // Removed as well so the single expected row is all the file holds.
            File.Delete(Path.Combine(dir, "enrollments"));
            Run(Students, CrossList());
            Assert.Equal(new[] {
                "external_person_key,data_source_key,external_course_key,row_status,available_ind",
                "s1,SK,XL_MATHCS-202410,Enabled,Y" }, Read("enrollments"));
        }

        [Fact]
        public void FirstRunWithNeitherWritesEnabledRowsAndLeavesTheReportAsOld()
        {
            // One single-row report per feed, indexed by the feed constants.
            var reports = new[] {
                new[] { "\"202410\"|CS200_202410|a|b|\"Data Structures\"" },
                new[] { "jdoe,Doe,Jane,jdoe@x.edu,I1,CS200_202410" },
                new[] { "s1,\"Lee\",\"Ann\",CS200_202410,1001" },
                new[] { "u1,Ua,Ub,u1@x.edu,N1,CS200_202410" },
                new[] { "n1,\"Ng\",\"Al\",CS200_202410,2001,al@x.edu" },
                new[] { "1001,CS200_202410" } };
            var enabled = new[] {
                "CS200_202410,CS200_202410,CS200 - Data Structures (202410),BB_Template,SK,Enabled,Y",
                "jdoe,SK,CS200_202410,Enabled,Y,P",
                "s1,SK,CS200_202410,Enabled,Y",
                "u1,SK,CS200_202410,Enabled,Y,P",
                "n1,SK,CS200_202410,Enabled,Y",
                "1001,SK,CS200_202410,Enabled,Y" };
            for (int feed = Courses; feed <= Incomplete; feed++)
            {
                // Clearing old and both outputs makes every feed start as a first run.
                foreach (var name in new[] { "old", "users", "enrollments" })
                    File.Delete(Path.Combine(dir, name));
                Write("report", reports[feed]);
                Run(feed, "");
                // Courses writes its rows to the users/courses path; the other feeds' checked rows
                // are in the enrollments file.
                string[] written = Read(feed == Courses ? "users" : "enrollments");
                // Header plus one Enabled row.
                Assert.Equal(2, written.Length);
                Assert.Equal(enabled[feed], written[1]);
                // The incomplete feed leaves no old report; every other feed copies the report to
                // it.
                if (feed == Incomplete) Assert.False(File.Exists(Path.Combine(dir, "old")));
                else Assert.Equal(Read("report"), Read("old"));
            }
        }
    }
}
