/*
 * Drives the feeds from the window: Generate hands the feed index and the six typed paths to
 * RunFeed, which builds that feed's class and calls its steps in a fixed order. Each feed first
 * calls its report-reading method, then the reads for whichever optional inputs it uses, then
 * output calls picked by which of those inputs are present. RunFeed is static, so the tests call
 * it without opening the window.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RALVOTRO
{
    /// <summary>
    /// The main window. Pick a feed, type the file paths, and Generate runs that feed's class.
    /// </summary>
    public partial class Home : Form
    {
        public Home()
        {
            InitializeComponent();
            // Starts on Courses so Generate never passes -1; an index outside 0 to 5 matches no
            // case in RunFeed, which then writes nothing, yet the done message would still appear.
            feedComboBox.SelectedIndex = 0;
        }

        private void generateButton_Click(object sender, EventArgs e)
        {
            RunFeed(feedComboBox.SelectedIndex, keyTextBox.Text, reportTextBox.Text, crossListTextBox.Text,
                oldReportTextBox.Text, usersOrCoursesTextBox.Text, enrollmentsTextBox.Text);
            // Shown only after RunFeed returns; an exception from a feed skips this message.
            MessageBox.Show(feedComboBox.Text + " feed is done.");
        }

        /// <summary>
        /// Runs feed number feed (the order of the Feed list). The cross-list is read when its
        /// path is not empty, and the old report is compared when that file exists.
        /// </summary>
        internal static void RunFeed(int feed, string key, string report, string crossList, string oldReport, string usersOrCoursesFile, string enrollmentsFile)
        {
            // Any text other than the empty string counts as a cross-list path, even whitespace;
            // the path itself is not checked here.
            bool cross = crossList != "";
            // File.Exists is false for an empty path and for a file not yet created, so both cases
            // select the no-old branches.
            bool old = File.Exists(oldReport);
            switch (feed)
            {
                case 0:
                    CoursesClass courses = new CoursesClass(key, report, crossList, usersOrCoursesFile, oldReport);
                    courses.ReadFile();
                    if (cross) courses.ReadCrossListFile();
                    if (old) courses.ReadOld();
                    // Exactly one output call runs, covering all four pairs of the two flags, and
                    // it always follows the reads above.
                    if (cross && old) courses.getOutputAllExist();
                    else if (cross) courses.getOutputNoOld();
                    else if (old) courses.getOutputNoCrossCourses();
                    else courses.getOutputFile();
                    break;
                case 1:
                    FaculityClass faculity = new FaculityClass(key, report, crossList, usersOrCoursesFile, enrollmentsFile, oldReport);
                    faculity.readFiles();
                    if (cross) faculity.ReadCrossListFile();
                    if (old) faculity.ReadOld();
                    // Runs after all reads and before the enrollment output, whatever the flags
                    // are.
                    faculity.InstructorList();
                    if (cross && old) faculity.enrollmentAllExist();
                    else if (cross) faculity.enrollmentNoOldFile();
                    else if (old) faculity.enrollmentNoCrosslist();
                    else faculity.enrollment();
                    break;
                case 2:
                    StudentsClass students = new StudentsClass(key, report, crossList, usersOrCoursesFile, enrollmentsFile, oldReport);
                    students.ReadFile();
                    if (cross) students.ReadCrossListFile();
                    if (old) students.ReadOld();
                    if (cross && old) students.EnrolmentFileAllExist();
                    else if (cross) students.noOldFileEnrollment();
                    else if (old) students.noCrossListFileEnrollment();
                    else students.getEnrollmentFile();
                    // Runs after whichever enrollment call was chosen, in every branch.
                    students.CreatStudentFileAndOld();
                    break;
                case 3:
                    // The non-academic feeds take no cross-list path, so the cross flag is ignored
                    // for feeds 3 and 4.
                    UnAcadamic_FacalityClass unAcadamicFaculity = new UnAcadamic_FacalityClass(key, report, usersOrCoursesFile, enrollmentsFile, oldReport);
                    unAcadamicFaculity.readFiles();
                    if (old) unAcadamicFaculity.ReadOld();
                    unAcadamicFaculity.InstructorList();
                    if (old) unAcadamicFaculity.enrollmentFile();
                    else unAcadamicFaculity.enrollmentNoOldFile();
                    break;
                case 4:
                    UnAcadamic_StudentsClass unAcadamicStudents = new UnAcadamic_StudentsClass(key, report, usersOrCoursesFile, enrollmentsFile, oldReport);
                    unAcadamicStudents.ReadFile();
                    // ReadOld and FileEnrollment run together only when the old report exists;
                    // otherwise noOldFileEnrollment runs with no old-report read.
                    if (old)
                    {
                        unAcadamicStudents.ReadOld();
                        unAcadamicStudents.FileEnrollment();
                    }
                    else unAcadamicStudents.noOldFileEnrollment();
                    unAcadamicStudents.CreatStudentFileAndOld();
                    break;
                case 5:
                    // Passes the enrollments path before the users/courses path, unlike the feeds
                    // above, and takes no old-report path, so the old flag plays no part here.
                    IncompleteClass incomplete = new IncompleteClass(key, report, crossList, enrollmentsFile, usersOrCoursesFile);
                    incomplete.readFiles();
                    if (cross)
                    {
                        incomplete.ReadCrossListFile();
                        incomplete.EnrollmentFile();
                        incomplete.courseListFile();
                    }
                    else
                    {
                        incomplete.EnrollmentFilenoCross();
                        incomplete.courseListFilenoCross();
                    }
                    break;
            }
        }
    }
}
