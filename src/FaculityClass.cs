/*
 * Turns comma-separated instructor-course rows into an instructor feed and an enrollment feed.
 * readFiles parses each row into a deduplicated instructor entry and an enrollment, and ReadOld,
 * run after readFiles, collects earlier enrollments absent from the current ones.
 * ReadCrossListFile loads the same tab-separated ID mapping used for courses. InstructorList and
 * the four enrollment methods append their text, header included, to their target files. The
 * enrollment methods then copy the source over the old-file path for the next comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVOTRO
{
    class FaculityClass
    {
        string argosPath;
        string crossListPath;
        string instructorPath;
        string enrollmentPath;
        string sourceKey;
        string oldfile;
        /// <summary>
        /// Reusable parse buffers; readFiles swaps in fresh instances after each row it keeps.
        /// </summary>
        Enroll enroll = new Enroll();
        List<Enroll> enrollsList = new List<Enroll>();
        faculityInfo faculityinfo = new faculityInfo();
        List<faculityInfo> Instructors = new List<faculityInfo>();
        Enroll oenroll = new Enroll();
        /// <summary>
        /// Enrollments from the old copy that are not in enrollsList; these are written as
        /// Disabled.
        /// </summary>
        List<Enroll> NotExistList = new List<Enroll>();
        /// <summary>
        /// Parallel lists filled by ReadCrossListFile, where CrossedCourses[i] replaces
        /// ReplacedCourses[i].
        /// </summary>
        List<string> CrossedCourses = new List<string>();
        List<string> ReplacedCourses = new List<string>();

        public FaculityClass(string sourceKey, string argosPath, string crossListPath, string instructorPath, string enrollmentPath, string oldfile)
        {
            this.sourceKey = sourceKey;
            this.argosPath = argosPath;
            this.crossListPath = crossListPath;
            this.instructorPath = instructorPath;
            this.enrollmentPath = enrollmentPath;
            this.oldfile = oldfile;
        }
        public void readFiles()
        {
            var argos = File.ReadAllLines(argosPath);
            foreach (var line in argos)
            {
                // Expected columns are username, last name, first name, email, instructor id and
                // course ID; a row with fewer than six fields throws.
                var lineSplited = line.Split(',');
                faculityinfo.username = lineSplited[0];
                faculityinfo.lastName = lineSplited[1];
                faculityinfo.firstName = lineSplited[2];
                faculityinfo.email = lineSplited[3];
                faculityinfo.instructor_id = lineSplited[4];

                enroll.username = lineSplited[0];
                enroll.instructor_id = lineSplited[4];
                enroll.courseID = lineSplited[5];

                // Rows missing an instructor id or a username are skipped before they reach either
                // list.
                if (faculityinfo.instructor_id == "" ||faculityinfo.username == "")
                {
                    continue;
                }

                // An instructor with several course rows is listed once, as long as the Contains
                // equality treats the repeated entries as equal, while every kept row still yields
                // an enrollment.
                if (!(Instructors.Contains(faculityinfo)))
                {
                    Instructors.Add(faculityinfo);
                }
                enrollsList.Add(enroll);
                faculityinfo = new faculityInfo();
                enroll = new Enroll();

            }
        }
        public void ReadCrossListFile()
        {

            var crossList = File.ReadAllLines(crossListPath);
            foreach (string line in crossList)
            {
                var cr = line.Split('\t');
                CrossedCourses.Add(cr[0]);
                ReplacedCourses.Add(cr[1]);
            }
        }
        public void ReadOld()
        {
            // Reads the previous source copy with the same column positions as readFiles.
            string[] file = File.ReadAllLines(oldfile);
            foreach (var line in file)
            {
                var lineSplited = line.Split(',');
                oenroll.username = lineSplited[0];
                oenroll.instructor_id = lineSplited[4];
                oenroll.courseID = lineSplited[5];

                if (oenroll.instructor_id == "" || oenroll.username == "") continue;
                // Only old enrollments with no equal entry in the current list are kept, which is
                // why readFiles must run first.
                if (!(enrollsList.Contains(oenroll)))
                {
                    NotExistList.Add(oenroll);
                }
                oenroll = new Enroll();
            }
        }
        public void InstructorList()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("external_person_key,user_id,firstname,lastname,email,id_number,data_source_key");
            stringBuilder.AppendLine();
            for (int i = 0; i < Instructors.Count; ++i)
            {
                // The username fills both the external key and the user ID columns; first name
                // comes before last name here, which is the reverse of the source column order.
                stringBuilder.Append(Instructors[i].username + "," + Instructors[i].username + "," + Instructors[i].firstName + "," 
                    + Instructors[i].lastName + "," + Instructors[i].email + "," + Instructors[i].instructor_id + "," + sourceKey);
                stringBuilder.AppendLine();
            }
            // AppendAllText adds to an existing file, so each call adds another header line as
            // well as its rows.
            File.AppendAllText(instructorPath, stringBuilder.ToString());
        }
        public void enrollmentNoOldFile()
        {
            int tempCrosslist;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind,role");
            stringBuilder.AppendLine();
            for (int i = 0; i < enrollsList.Count; ++i)
            {
                // A mapped course is replaced by the first matching cross-listed ID; the role
                // column is always P.
                if (ReplacedCourses.Contains(enrollsList[i].courseID))
                {
                    tempCrosslist = ReplacedCourses.IndexOf(enrollsList[i].courseID);
                    stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + CrossedCourses[tempCrosslist] + ",Enabled,Y,P");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + enrollsList[i].courseID + ",Enabled,Y,P");
                    stringBuilder.AppendLine();
                }
            }
            File.AppendAllText(enrollmentPath, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);
        }
        /// <summary>
        /// Writes the current enrollments as Enabled and the old-only ones as Disabled, applying
        /// the cross-list mapping to both groups.
        /// </summary>
        public void enrollmentAllExist()
        {
            int tempCrosslist;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind,role");
            stringBuilder.AppendLine();
            for (int i = 0; i < enrollsList.Count; ++i)
            {
                if (ReplacedCourses.Contains(enrollsList[i].courseID))
                {
                    tempCrosslist = ReplacedCourses.IndexOf(enrollsList[i].courseID);
                    stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + CrossedCourses[tempCrosslist] + ",Enabled,Y,P");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + enrollsList[i].courseID + ",Enabled,Y,P");
                    stringBuilder.AppendLine();
                }
            }
            for (int i = 0; i < NotExistList.Count; ++i)
            {
                if (ReplacedCourses.Contains(NotExistList[i].courseID))
                {
                    tempCrosslist = ReplacedCourses.IndexOf(NotExistList[i].courseID);
                    stringBuilder.Append(NotExistList[i].username + "," + sourceKey + "," + CrossedCourses[tempCrosslist] + ",Disabled,Y,P");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(NotExistList[i].username + "," + sourceKey + "," + NotExistList[i].courseID + ",Disabled,Y,P");
                    stringBuilder.AppendLine();
                }
            }
            File.AppendAllText(enrollmentPath, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);
        }
        /// <summary>
        /// Writes the current enrollments with their source course IDs, using neither the old
        /// comparison nor the mapping.
        /// </summary>
        public void enrollment()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind,role");
            stringBuilder.AppendLine();
            for (int i = 0; i < enrollsList.Count; ++i)
            {
                stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + enrollsList[i].courseID + ",Enabled,Y,P");
                stringBuilder.AppendLine();
            }
            File.AppendAllText(enrollmentPath, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);

        }
        /// <summary>
        /// Includes the Disabled old-only enrollments but leaves the course IDs unmapped.
        /// </summary>
        public void enrollmentNoCrosslist()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind,role");
            stringBuilder.AppendLine();
            for (int i = 0; i < enrollsList.Count; ++i)
            {
                stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + enrollsList[i].courseID + ",Enabled,Y,P");
                stringBuilder.AppendLine();
            }
            for (int i = 0; i < NotExistList.Count; ++i)
            {
                stringBuilder.Append(NotExistList[i].username + "," + sourceKey + "," + NotExistList[i].courseID + ",Disabled,Y,P");
                stringBuilder.AppendLine();
            }
            File.AppendAllText(enrollmentPath, stringBuilder.ToString());
            // Copying after appending makes this run's source the baseline that the next ReadOld
            // compares against.
            File.Copy(argosPath, oldfile, true);
        }
    }
}
