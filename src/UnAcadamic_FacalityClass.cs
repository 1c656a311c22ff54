/*
 * Builds an instructor list CSV and an enrollment CSV with role P from a six-column report, and
 * disables enrollments found only in the previous copy of that report. readFiles turns each usable
 * row into one enrollment and adds the person to Instructors unless the list already contains an
 * equal faculityInfo. ReadOld needs readFiles first and keeps the old rows whose enrollment
 * enrollsList does not contain. Both enrollment writers finish by copying the current report over
 * the old path for the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVOTRO
{
    class UnAcadamic_FacalityClass
    {
        private string path;
        private string instructorPath;
        private string enrollmentPath;
        private string sourceKey;
        private string oldfile;

        /// <summary>
        /// Scratch objects reused between rows. They are replaced only after a row is kept, so a
        /// skipped row's values are simply overwritten by the next row.
        /// </summary>
        Enroll enroll = new Enroll();
        List<Enroll> enrollsList = new List<Enroll>();
        faculityInfo faculityinfo = new faculityInfo();
        List<faculityInfo> Instructors = new List<faculityInfo>();
        Enroll oenroll = new Enroll();
        List<Enroll> NotExistList = new List<Enroll>();

        public UnAcadamic_FacalityClass(string sourceKey , string path, string instructorPath, string enrollmentPath, string oldfile)
        {
            this.sourceKey = sourceKey;
            this.path = path;
            this.instructorPath = instructorPath;
            this.enrollmentPath = enrollmentPath;
            this.oldfile = oldfile;
        }

        public void readFiles()
        {
            String[] lines = File.ReadAllLines(path);
            foreach (String element in lines)
            {
                // All six columns are read before the skip test, so any row with fewer than six
                // fields throws IndexOutOfRangeException, even one that would otherwise be
                // skipped.
                string[] faculity = element.Split(',');
               
                faculityinfo.username = faculity[0];
                faculityinfo.lastName = faculity[1];
                faculityinfo.firstName = faculity[2];
                faculityinfo.email = faculity[3];
                faculityinfo.instructor_id = faculity[4];

                enroll.username = faculity[0];
                enroll.instructor_id = faculity[4];
                enroll.courseID = faculity[5];
                // first line 
                if (faculityinfo.instructor_id == "" || faculityinfo.username == "")
                        continue;


                // Duplicate detection depends on how faculityInfo defines equality. Each kept row
                // still adds its own enrollment below, so one instructor can have many
                // enrollments.
                if (!Instructors.Contains(faculityinfo))
                {
                    Instructors.Add(faculityinfo);
                }
                    enrollsList.Add(enroll);
                    faculityinfo = new faculityInfo();
                    enroll = new Enroll();
                
            }
        }
        // OLD ARGOS REPORT
        public void ReadOld()
        {

            String[] lines = File.ReadAllLines(oldfile);
            foreach (String element in lines)
            {
                string[] faculity = element.Split(',');

                
                oenroll.username = faculity[0];
                oenroll.instructor_id = faculity[4];
                oenroll.courseID = faculity[5];
                if (oenroll.instructor_id == "" || oenroll.username == "")
                    continue;

                // Membership uses Enroll's equality. An old row with no match in the current
                // enrollments is queued for a Disabled row.
                if (!enrollsList.Contains(oenroll))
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

            for (int i = 0; i < Instructors.Count; i++)
            {
                stringBuilder.Append(Instructors[i].username + "," + Instructors[i].username + "," + Instructors[i].firstName + "," + Instructors[i].lastName + "," + Instructors[i].email + "," + Instructors[i].instructor_id + "," + sourceKey);
                stringBuilder.AppendLine();

            }
           
            // The output is appended, so an existing file receives a second header.
            File.AppendAllText(instructorPath, stringBuilder.ToString());
           
        }

        public void enrollmentNoOldFile()
        {

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind,role");
            stringBuilder.AppendLine();

            for (int i = 0; i < enrollsList.Count; i++)
            {
                stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + enrollsList[i].courseID + "," + "Enabled" + "," + "Y" + ",P");
                stringBuilder.AppendLine();
            }

            File.AppendAllText(enrollmentPath, stringBuilder.ToString());
            // Overwrites the old copy, so ReadOld on the next run compares against this report.
            File.Copy(path, oldfile, true);
        }

        public void enrollmentFile()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind,role");
            stringBuilder.AppendLine();
            for (int i = 0; i < enrollsList.Count; i++)
            {
                stringBuilder.Append(enrollsList[i].username + "," + sourceKey + "," + enrollsList[i].courseID + "," + "Enabled" + "," + "Y" + ",P");
                stringBuilder.AppendLine();
            }
            // Disabled rows follow all the Enabled rows and carry the same role column.
            for (int i = 0; i < NotExistList.Count; i++)
            {
                    stringBuilder.Append(NotExistList[i].username + "," + sourceKey + "," + NotExistList[i].courseID + "," + "Disabled" + "," + "Y" + ",P");
                    stringBuilder.AppendLine();
            }
            File.AppendAllText(enrollmentPath, stringBuilder.ToString());
            // copy the file to be old file
            File.Copy(path, oldfile, true);
        }
    }
}
