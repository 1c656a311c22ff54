/*
 * Builds a student list CSV and an enrollment CSV from a comma-separated report, and marks as
 * Disabled the enrollments that dropped out since a previous copy of that report. ReadFile and
 * ReadOld each fold runs of consecutive rows with the same ID (column 4) into one StudentInfo plus
 * a comma-joined string of its course codes (column 3), kept at matching indexes of two parallel
 * lists. ReadOld files each old group under oStudentsList if StudentsList contains it, and under
 * NotExistList otherwise. The enrollment writers walk the current and old lists together, enabling
 * current courses and disabling old ones, and some swap course codes through the cross-list pairs.
 * CreatStudentFileAndOld copies the current report over the old path, so it must run after
 * ReadOld.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVOTRO
{
    public class StudentsClass
    {
        private string sourceKey;
        private string argosPath;
        private string crossListPath;
        private string SLpath;
        private string SEpath;
        /// <summary>
        /// Path of the previous report. ReadOld reads it and CreatStudentFileAndOld overwrites it.
        /// </summary>
        private string oldfile;
        //cross list list
        List<string> CrossedCourses = new List<string>();
        /// <summary>
        /// Parallel to CrossedCourses. A course code found here at index k is written as
        /// CrossedCourses[k].
        /// </summary>
        List<string> ReplacedCourses = new List<string>();
        // ARGOS REPORT
        StudentInfo StudentInfos = new StudentInfo();
        /// <summary>
        /// StudentsList[i] and CoursesCode[i] describe the same student. Every writer indexes both
        /// lists with one counter, so they must stay the same length.
        /// </summary>
        List<StudentInfo> StudentsList = new List<StudentInfo>();
        List<string> CoursesCode = new List<string>();
        // Old ARGOS REPORT
        StudentInfo oStudentInfos = new StudentInfo();
        /// <summary>
        /// Old groups that StudentsList contains, with their course strings at the same index in
        /// oCoursesCode.
        /// </summary>
        List<StudentInfo> oStudentsList = new List<StudentInfo>();
        List<string> oCoursesCode = new List<string>();

        /// <summary>
        /// Old groups that StudentsList does not contain. The writers disable their courses unless
        /// the ID is still in StudentsID.
        /// </summary>
        List<StudentInfo> NotExistList = new List<StudentInfo>();
        List<string> NotExistCoursesCode = new List<string>();
        /// <summary>
        /// Holds one ID per current group, so an ID split across non-adjacent runs is listed more
        /// than once.
        /// </summary>
        List<string> StudentsID = new List<string>();
        public StudentsClass(string sourceKey , string argosPath, string crossListPath, string SLpath, string SEpath , string oldfile)
        {
            this.sourceKey = sourceKey;
            this.argosPath = argosPath;
            this.crossListPath = crossListPath;
            this.SLpath = SLpath;
            this.SEpath = SEpath;
            this.oldfile = oldfile;
        }
        // ARGOS REPORT
        public void ReadFile()
        {
            // Rows are grouped only while they are adjacent. For rows (u1,..,C1,10),
            // (u1,..,C2,10), (u2,..,C3,20), the result is two students with course strings "C1,C2"
            // and "C3". temp holds the ID of the open group, and tempCourseCode holds its codes
            // with a trailing comma.
            string temp = null;
            string tempCourseCode = null;
            String[] lines = File.ReadAllLines(argosPath);
            if (lines == null || lines.Length == 0)
            {
                
            }
            else
            {
                foreach (String element in lines)
                    {
                        // A row whose first field is empty ends the read, and every row after it
                        // is ignored. A non-blank row with fewer than five fields throws at
                        // student[4].
                        string[] student = element.Split(',');
                        // check first line
                        if (student[0] == "")
                            break;

                        // The row joins the open group when it has the same ID or is the very
                        // first row. Only a group's first row sets the name fields, so later rows
                        // with the same ID but different names change nothing.
                        if (student[4] == temp || temp == null)
                        {
                            if (temp == null)
                            {
                                temp = student[4];

                                StudentInfos.StudentName = student[0]; // user name
                                StudentInfos.lastName = student[1];
                                // Double quotes are trimmed from both ends of the name fields.
                                StudentInfos.lastName = StudentInfos.lastName.Trim('"');
                                StudentInfos.firstName = student[2];
                                StudentInfos.firstName = StudentInfos.firstName.Trim('"');
                                StudentInfos.StudentID = student[4];

                                StudentsID.Add(student[4]);
                            }


                            tempCourseCode = tempCourseCode + student[3] + ",";
                        }
                        else
                        {
                            // A new ID closes the open group: its trailing comma is dropped and
                            // the group is stored before a fresh StudentInfo is started from this
                            // row.
                            tempCourseCode = tempCourseCode.TrimEnd(',');
                            CoursesCode.Add(tempCourseCode);
                            StudentsList.Add(StudentInfos);
                            StudentInfos = new StudentInfo();

                            temp = student[4];
                            tempCourseCode = null;

                            StudentInfos.StudentName = student[0]; // user name
                            StudentInfos.lastName = student[1];
                            StudentInfos.lastName = StudentInfos.lastName.Trim('"');
                            StudentInfos.firstName = student[2];
                            StudentInfos.firstName = StudentInfos.firstName.Trim('"');
                            StudentInfos.StudentID = student[4];

                            StudentsID.Add(student[4]);

                            tempCourseCode = tempCourseCode + student[3] + ",";
                            
                        }

                    }
                // Stores the last group, which the loop never closes because no later row reaches
                // the else branch. There is none when the first row's first field is empty.
                if (temp == null) return;
                tempCourseCode = tempCourseCode.TrimEnd(',');
                CoursesCode.Add(tempCourseCode);
                StudentsList.Add(StudentInfos);
                StudentInfos = new StudentInfo();
            }
        }
        // Crosslist file
        public void ReadCrossListFile()
        {
            // Each line must contain a tab. Column 0 goes to CrossedCourses and column 1 goes to
            // ReplacedCourses at the same index.
            String[] lines= File.ReadAllLines(crossListPath);
                foreach (String element in lines)
                {
                    string[] courseNames = element.Split('\t');

                    CrossedCourses.Add(courseNames[0]);
                    ReplacedCourses.Add(courseNames[1]);

                }
        }
        // OLD ARGOS REPORT
        public void ReadOld()
        {
           
            // Groups the old report exactly as ReadFile groups the current one, then decides as
            // each group closes whether StudentsList contains it. That test uses StudentInfo's
            // equality, so ReadFile must run first; with an empty StudentsList, every old group
            // lands in NotExistList. This method does not add to StudentsID.
            string temp = null;
            string tempCourseCode = null;
            String[] lines = File.ReadAllLines(oldfile);
            foreach (String element in lines)
            {
                string[] student = element.Split(',');
                // check first line
                if (student[0] == "")
                    break;

                if (student[4] == temp || temp== null)
                {
                    if (temp == null)
                    {
                        temp = student[4];

                        oStudentInfos.StudentName = student[0]; // user name
                        oStudentInfos.lastName = student[1];
                        oStudentInfos.lastName = oStudentInfos.lastName.Trim('"');
                        oStudentInfos.firstName = student[2];
                        oStudentInfos.firstName = oStudentInfos.firstName.Trim('"');
                        oStudentInfos.StudentID = student[4];

                    }
                    tempCourseCode = tempCourseCode + student[3] +",";
                }
                else
                {
                    // An old group is classified only when the next ID begins. The final group is
                    // handled after the loop.
                    if (!StudentsList.Contains(oStudentInfos))
                    {
                        tempCourseCode = tempCourseCode.TrimEnd(',');
                        NotExistCoursesCode.Add(tempCourseCode);
                        NotExistList.Add(oStudentInfos);
                    }
                    else
                    {
                        tempCourseCode = tempCourseCode.TrimEnd(',');
                        oCoursesCode.Add(tempCourseCode);
                        oStudentsList.Add(oStudentInfos);
                    }
                    oStudentInfos = new StudentInfo();

                    temp = student[4];
                    tempCourseCode = null;

                    oStudentInfos.StudentName = student[0]; // user name
                    oStudentInfos.lastName = student[1];
                    oStudentInfos.lastName = oStudentInfos.lastName.Trim('"');
                    oStudentInfos.firstName = student[2];
                    oStudentInfos.firstName = oStudentInfos.firstName.Trim('"');
                    oStudentInfos.StudentID = student[4];

                    tempCourseCode = tempCourseCode + student[3] + ",";

                }

            }
            // Classifies the final old group, which the loop leaves open. There is none when the
            // old report is empty or its first row's first field is empty.
            if (temp == null) return;
            if (!StudentsList.Contains(oStudentInfos))
            {
                tempCourseCode = tempCourseCode.TrimEnd(',');
                NotExistCoursesCode.Add(tempCourseCode);
                NotExistList.Add(oStudentInfos);
            }
            else
            {
                tempCourseCode = tempCourseCode.TrimEnd(',');
                oCoursesCode.Add(tempCourseCode);
                oStudentsList.Add(oStudentInfos);
            }

        }
        // build student file and copy current file
        public void CreatStudentFileAndOld()
        {
            // The user name fills the first two key columns, and the email column is the user name
            // followed by a fixed domain suffix.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,user_id,firstname,lastname,email,id_number,data_source_key");
            stringBuilder.AppendLine();

            for (int i = 0; i < StudentsList.Count; i++)
            {
                stringBuilder.Append(StudentsList[i].StudentName + "," + StudentsList[i].StudentName + "," + StudentsList[i].firstName + "," + StudentsList[i].lastName + "," + StudentsList[i].StudentName + "@university.example," + StudentsList[i].StudentID + "," + sourceKey);
                stringBuilder.AppendLine();
              
            }
            // WriteAllText replaces any earlier student list, whereas the enrollment writers
            // append.
            File.WriteAllText(SLpath, stringBuilder.ToString());
            // The current report becomes the old one for the next run. The third argument allows
            // the copy to overwrite an existing file.
            File.Copy(argosPath, oldfile, true);
        }
        // all of the students in old file and new file
        public void EnrolmentFileAllExist()
        {

            // Merges the two lists in order: i walks StudentsList, z walks oStudentsList, and z
            // advances only when both point at the same user name. Example: with current A, B, C
            // and old B, C, A gets only Enabled rows, then B and C each match. If old were C, B
            // instead, C would match but B's old entry would never be reached, so B would get no
            // Disabled rows.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind");
            stringBuilder.AppendLine();

            int x = 0;
            int z = 0;
            for (int i = 0; i < StudentsList.Count;)
            {
                // The stored course string is split back into codes. A group whose only code was
                // empty yields a single empty code.
                string[] n = CoursesCode[i].Split(',');
                //reach end of the list go and see what to disable
                if (z >= oStudentsList.Count)
                {
                   
                        // Once every old entry has been consumed, the remaining current students
                        // are only enabled.
                        for (int j = 0; j < n.Length; j++)
                        {
                            if (ReplacedCourses.Contains(n[j]))
                            {
                                x = ReplacedCourses.IndexOf(n[j]);
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + CrossedCourses[x] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                            else
                            {
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                        }
                        i++;
                }
                else
                {
                    string[] m = oCoursesCode[z].Split(',');
                    // same student
                    if (string.Compare(StudentsList[i].StudentName, oStudentsList[z].StudentName) == 0)
                    {

                        for (int j = 0; j < n.Length; j++)
                        {
                            if (ReplacedCourses.Contains(n[j]))
                            {
                                x = ReplacedCourses.IndexOf(n[j]);
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + CrossedCourses[x] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                            else
                            {
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                            
                        }

                        // Old codes missing from the current set are disabled. The test compares
                        // raw codes before any cross-list swap, and a mapped code is written under
                        // its crossed key, just as an enabled one would be.
                        for (int p = 0; p < m.Length; p++)
                        {
                            if (!n.Contains(m[p]))
                            {
                                if (ReplacedCourses.Contains(m[p]))
                                {
                                    x = ReplacedCourses.IndexOf(m[p]);
                                    stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + CrossedCourses[x] + "," + "Disabled" + "," + "Y");
                                    stringBuilder.AppendLine();
                                }
                                else
                                {
                                    stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + m[p] + "," + "Disabled" + "," + "Y");
                                    stringBuilder.AppendLine();
                                }
                               
                            }
                        }
                        i++;
                        z++;

                    }
                    else
                    {   // student is not exist in categories 
                       
                        // The names differ, so this current student is treated as new. z stays put
                        // so the old entry can still match a later student.
                        for (int j = 0; j < n.Length; j++)
                        {
                            if (ReplacedCourses.Contains(n[j]))
                            {
                                x = ReplacedCourses.IndexOf(n[j]);
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + CrossedCourses[x] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                            else
                            {
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                            
                        }

                        i++;
                    }
                }
            }
            // Writes Disabled rows for old groups absent from StudentsList, but skips them when
            // the same ID still appears in the current report. The ID check repeats for each
            // course but gives the same answer every time.
            for (int i = 0; i < NotExistList.Count; i++)
            {
                string[] n = NotExistCoursesCode[i].Split(',');
                for (int j = 0; j < n.Length; j++)
                {
                    if (ReplacedCourses.Contains(n[j]))
                    {
                        if (!StudentsID.Contains(NotExistList[i].StudentID))
                        { 
                            x = ReplacedCourses.IndexOf(n[j]);
                            stringBuilder.Append(NotExistList[i].StudentName + "," + sourceKey + "," + CrossedCourses[x] + "," + "Disabled" + "," + "Y");
                            stringBuilder.AppendLine();
                        }
                    }
                    else
                    {
                        if (!StudentsID.Contains(NotExistList[i].StudentID))
                        {
                            stringBuilder.Append(NotExistList[i].StudentName + "," + sourceKey + "," +  n[j] + "," + "Disabled" + "," + "Y");
                            stringBuilder.AppendLine();
                        }
                    }
                }
            }
            // The output is appended, so the header row follows any text already in the file.
            File.AppendAllText(SEpath, stringBuilder.ToString());

        }
        // No OLD File build Segistration with no disable

        public void noOldFileEnrollment()
        {
         
                // For a first run with no old report, every current course is Enabled, with
                // cross-list codes swapped, and nothing is disabled.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind");
                stringBuilder.AppendLine();

            int x = 0;
            for (int i = 0; i < StudentsList.Count; i++)
            {
                string[] n = CoursesCode[i].Split(',');
                for (int j = 0; j < n.Length; j++)
                {
                    if (ReplacedCourses.Contains(n[j]))
                    {
                        x = ReplacedCourses.IndexOf(n[j]);
                        stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + CrossedCourses[x] + "," + "Enabled" + "," + "Y");
                        stringBuilder.AppendLine();
                    }
                    else
                    {
                        stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                        stringBuilder.AppendLine();
                    }

                }

            }
                File.AppendAllText(SEpath, stringBuilder.ToString());
        }
        //Not cross list file
        public void noCrossListFileEnrollment()
        {

            // Uses the same merge as EnrolmentFileAllExist, but writes course codes as read with
            // no cross-list swap, so ReadCrossListFile is not needed.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind");
            stringBuilder.AppendLine();

            int z = 0;
            for (int i = 0; i < StudentsList.Count;)
            {
                string[] n = CoursesCode[i].Split(',');
                //reach end of the list go and see what to disable
                if (z >= oStudentsList.Count)
                {

                    for (int j = 0; j < n.Length; j++)
                    {
                        stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                        stringBuilder.AppendLine();
                    }
                    i++;
                }
                else
                {
                    string[] m = oCoursesCode[z].Split(',');
                    // same student
                    if (string.Compare(StudentsList[i].StudentName, oStudentsList[z].StudentName) == 0)
                    {

                        for (int j = 0; j < n.Length; j++)
                        {
                            stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                            stringBuilder.AppendLine();
                        }

                        // Old codes absent from the current student's set become Disabled rows.
                        for (int p = 0; p < m.Length; p++)
                        {
                            if (!n.Contains(m[p]))
                            {
                                stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + m[p] + "," + "Disabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                        }
                        i++;
                        z++;

                    }
                    else
                    {   // student is not exist in categories 

                        for (int j = 0; j < n.Length; j++)
                        {
                            stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                            stringBuilder.AppendLine();
                        }

                        i++;
                    }
                }
            }
            for (int i = 0; i < NotExistList.Count; i++)
            {
                string[] n = NotExistCoursesCode[i].Split(',');
                for (int j = 0; j < n.Length; j++)
                {
                    if (!StudentsID.Contains(NotExistList[i].StudentID))
                    {
                        stringBuilder.Append(NotExistList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Disabled" + "," + "Y");
                        stringBuilder.AppendLine();
                    }
                }
            }
            File.AppendAllText(SEpath, stringBuilder.ToString());
        }
        /// <summary>
        /// The simplest writer: every current course is Enabled, with no cross-list swap and no
        /// comparison against the old report.
        /// </summary>
        public void getEnrollmentFile()
        {

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind");
            stringBuilder.AppendLine();
        
                for (int i = 0; i < StudentsList.Count; i++)
                {
                    string[] n = CoursesCode[i].Split(',');
                    for (int j = 0; j < n.Length; j++)
                    {
                        stringBuilder.Append(StudentsList[i].StudentName + "," + sourceKey + "," + n[j] + "," + "Enabled" + "," + "Y");
                        stringBuilder.AppendLine();
                    }

                }
            File.AppendAllText(SEpath, stringBuilder.ToString());
        }
    }
}
