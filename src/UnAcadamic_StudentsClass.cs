/*
 * Works like the academic student flow but without a cross list. It produces a student list CSV,
 * with email taken from column 5, and an enrollment CSV that disables courses dropped since the
 * previous report. ReadFile folds each run of adjacent rows sharing the ID in column 4 into one
 * entry plus a comma-joined course string from column 3, stored at the same index of StudentsList
 * and CoursesCode. ReadOld groups the old report the same way and sorts each group by whether
 * StudentsList contains it, so ReadFile must come first. CreatStudentFileAndOld overwrites the old
 * report with the current one, so it belongs after ReadOld.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace RALVOTRO
{
    class UnAcadamic_StudentsClass
    {
        private string sourceKey;
        private string path;
        private string SLpath;
        private string SEpath;
        private string oldfile;
        // File ARGOS REPORT
        unAcadamic_StudentInfo StudentInfos = new unAcadamic_StudentInfo();
        /// <summary>
        /// Parallel to CoursesCode: index i of both lists is one student group.
        /// </summary>
        List<unAcadamic_StudentInfo> StudentsList = new List<unAcadamic_StudentInfo>();
        List<string> CoursesCode = new List<string>();
        // Old ARGOS REPORT
        unAcadamic_StudentInfo oStudentInfos = new unAcadamic_StudentInfo();
        /// <summary>
        /// Old groups found in StudentsList, in old-report order, with their course strings at
        /// matching indexes of oCoursesCode.
        /// </summary>
        List<unAcadamic_StudentInfo> oStudentsList = new List<unAcadamic_StudentInfo>();
        List<string> oCoursesCode = new List<string>();

        List<unAcadamic_StudentInfo> NotExistList = new List<unAcadamic_StudentInfo>();
        List<string> NotExistCoursesCode = new List<string>();

        /// <summary>
        /// Current IDs, one per group. Used to withhold Disabled rows from old groups whose ID is
        /// still present.
        /// </summary>
        List<string> StudentsID = new List<string>();

        public UnAcadamic_StudentsClass(string sourceKey, string path, string SLpath, string SEpath, string oldfile)
        {
            this.sourceKey = sourceKey;
            this.path = path;
            this.SLpath = SLpath;
            this.SEpath = SEpath;
            this.oldfile = oldfile;
        }
        // ARGOS REPORT
        public void ReadFile()
        {
            // temp is the ID of the open group and stays null until the first row; tempCourseCode
            // holds its codes, each followed by a comma. Example: rows for ID 10 with C1 and C2,
            // then ID 20 with C3, yield "C1,C2" and "C3".
            string temp = null;
            string tempCourseCode = null;
            String[] lines = File.ReadAllLines(path);
            
            if (lines == null || lines.Length == 0)
            {
                
            }
            else
            {
                foreach (String element in lines)
                {
                    // Each non-blank row needs six fields. A row whose first field is empty stops
                    // the read, and any rows after it are ignored.
                    string[] student = element.Split(',');
                    // check first line
                    if (student[0] == "")
                        break;

                    // Only the first row of a group sets the name, email and ID. Later rows with
                    // the same ID add just their course code.
                    if (student[4] == temp || temp == null)
                    {
                        if (temp == null)
                        {
                            temp = student[4];

                            StudentInfos.StudentName = student[0]; // user name
                            StudentInfos.lastName = student[1];
                            StudentInfos.lastName = StudentInfos.lastName.Trim('"');
                            StudentInfos.firstName = student[2];
                            StudentInfos.firstName = StudentInfos.firstName.Trim('"');
                            StudentInfos.StudentID = student[4];
                            StudentInfos.email = student[5];

                            StudentsID.Add(student[4]);
                        }

                        tempCourseCode = tempCourseCode + student[3] + ",";
                    }
                    else
                    {
                        // An ID change stores the finished group and starts a new one from this
                        // row. Non-adjacent rows with one ID therefore become separate groups.
                        tempCourseCode = tempCourseCode.TrimEnd(',');
                        CoursesCode.Add(tempCourseCode);
                        StudentsList.Add(StudentInfos);
                        StudentInfos = new unAcadamic_StudentInfo();
                        temp = student[4];
                        tempCourseCode = null;

                        StudentInfos.StudentName = student[0]; // user name
                        StudentInfos.lastName = student[1];
                        StudentInfos.lastName = StudentInfos.lastName.Trim('"');
                        StudentInfos.firstName = student[2];
                        StudentInfos.firstName = StudentInfos.firstName.Trim('"');
                        StudentInfos.StudentID = student[4];
                        StudentInfos.email = student[5];

                        StudentsID.Add(student[4]);

                        tempCourseCode = tempCourseCode + student[3] + ",";

                    }

                }
                // Stores the last group, which the loop never closes. There is none when the first
                // row's first field is empty.
                if (temp == null) return;
                tempCourseCode = tempCourseCode.TrimEnd(',');
                CoursesCode.Add(tempCourseCode);
                StudentsList.Add(StudentInfos);
                StudentInfos = new unAcadamic_StudentInfo();
            }
        }
        // OLD ARGOS REPORT
        public void ReadOld()
        {

            // Mirrors ReadFile's grouping on the old report. Each group is classified as it
            // closes, using unAcadamic_StudentInfo equality against StudentsList.
            string temp = null;
            string tempCourseCode = null;
            String[] lines = File.ReadAllLines(oldfile);
            foreach (String element in lines)
            {
                string[] student = element.Split(',');
                // check first line
                if (student[0] == "")
                    break;

                if (student[4] == temp || temp == null)
                {
                    if (temp == null)
                    {
                        temp = student[4];

                        oStudentInfos.StudentName = student[0]; // user name
                        oStudentInfos.lastName = student[1];
                        oStudentInfos.lastName = oStudentInfos.lastName.Trim('"');
                        oStudentInfos.firstName = student[2];
                        oStudentInfos.firstName = oStudentInfos.firstName.Trim('"');
                        oStudentInfos.email = student[5];
                        oStudentInfos.StudentID = student[4];

                    }
                    tempCourseCode = tempCourseCode + student[3] + ",";
                }
                else
                {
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
                    oStudentInfos = new unAcadamic_StudentInfo();
                    
                    temp = student[4];
                    tempCourseCode = null;

                    oStudentInfos.StudentName = student[0]; // user name
                    oStudentInfos.lastName = student[1];
                    oStudentInfos.lastName = oStudentInfos.lastName.Trim('"');
                    oStudentInfos.firstName = student[2];
                    oStudentInfos.firstName = oStudentInfos.firstName.Trim('"');
                    oStudentInfos.StudentID = student[4];
                    oStudentInfos.email = student[5];

                    tempCourseCode = tempCourseCode + student[3] + ",";

                }

            }
            // Classifies the final old group left open by the loop. There is none when the old
            // report is empty or its first row's first field is empty.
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
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,user_id,firstname,lastname,email,id_number,data_source_key");
            stringBuilder.AppendLine();

            for (int i = 0; i < StudentsList.Count; i++)
            {
                // The user name fills the first two columns, and the email comes from the report
                // rather than being built.
                stringBuilder.Append(StudentsList[i].StudentName + "," + StudentsList[i].StudentName + "," + StudentsList[i].firstName + "," + StudentsList[i].lastName + "," + StudentsList[i].email + "," + StudentsList[i].StudentID + "," + sourceKey);
                stringBuilder.AppendLine();

            }
            // The student list is rewritten each time, whereas enrollments are appended.
            File.WriteAllText(SLpath, stringBuilder.ToString());
            File.Copy(path, oldfile, true);
        }
        //No Existed file Students Enrollment
        public void noOldFileEnrollment()
        {
            // First-run writer: every current course is Enabled and nothing is disabled.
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
        // enrollments file build 
        public void FileEnrollment()
        {

            // Walks StudentsList with i and oStudentsList with z, advancing z only on equal user
            // names, so dropped courses are found only when old groups appear in the same relative
            // order as current ones. Example: with current A, B and old B, A does not match and is
            // only enabled, then B matches and its dropped codes are disabled.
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

                        for (int p = 0; p < m.Length; p++)
                        {
                            // A code is disabled when the old group had it and the current group
                            // with the same name does not.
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
            // Old groups missing from StudentsList get Disabled rows for all their codes, unless
            // their ID is still among the current IDs.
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
            // AppendAllText keeps earlier content, so each run adds its own header and rows.
            File.AppendAllText(SEpath, stringBuilder.ToString());

        }
    }
}
