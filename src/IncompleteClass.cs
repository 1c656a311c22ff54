/*
 * Turns a two-column report of student and course IDs into two import CSV files, an enrollment
 * list and a course list, each with its own header row. readFiles loads the report into one entry
 * per row and a list of distinct course IDs. ReadCrossListFile loads pairs that map a course ID to
 * another key. The cross writers replace any mapped course with its paired key, and the noCross
 * writers write IDs as they were read. readFiles must run before any writer, and ReadCrossListFile
 * must run before EnrollmentFile or courseListFile, or no mapping takes place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVOTRO
{
    class IncompleteClass
    {
        private string argosPath;
        private string crossListPath;
        private string EnrollmentPath;
        private string CoursesListPath;
        private string sourceKey;
        /// <summary>
        /// Scratch entry filled by readFiles. It is replaced after each Add, so every list element
        /// is a separate object.
        /// </summary>
        incompeleteStu incompeleteStudents = new incompeleteStu();
        List<incompeleteStu> StudentsList = new List<incompeleteStu>();
        /// <summary>
        /// Distinct course IDs in first-seen order. Only the course-list writers use this list.
        /// </summary>
        List<string> CoursesList = new List<string>();

        /// <summary>
        /// Parallel to ReplacedCourses. Index k of both lists holds one tab-separated pair: the key
        /// to write and the course ID it replaces.
        /// </summary>
        List<string> CrossedCourses = new List<string>();
        List<string> ReplacedCourses = new List<string>();

        public IncompleteClass(string sourceKey , string argosPath, string crossListPath, string EnrollmentPath, string CoursesListPath)
        {
            this.sourceKey = sourceKey;
            this.argosPath = argosPath;
            this.crossListPath = crossListPath;
            this.EnrollmentPath = EnrollmentPath;
            this.CoursesListPath = CoursesListPath;
        }

        public void readFiles()
        {
            // Every line is treated as data, so a header line in the report also becomes an entry.
            // A line without a comma throws IndexOutOfRangeException at student[1].
            String[] lines = File.ReadAllLines(argosPath);
            foreach (String element in lines)
            {
                string[] student = element.Split(',');
                incompeleteStudents.StudentID = student[0];
                incompeleteStudents.CourseID = student[1];
                StudentsList.Add(incompeleteStudents);
                incompeleteStudents = new incompeleteStu();

                if (!CoursesList.Contains(student[1]))
                {
                    CoursesList.Add(student[1]);
                }
            }
        }
        public void ReadCrossListFile()
        {
        
            String[] lines = File.ReadAllLines(crossListPath);
            foreach (String element in lines)
            {
                 // Column 0 is the key to write and column 1 is the course ID it stands for. A
                 // line with no tab throws at courseNames[1].
                 string[] courseNames = element.Split('\t');

                 CrossedCourses.Add(courseNames[0]);
                 ReplacedCourses.Add(courseNames[1]);

            }
        }

        public void EnrollmentFile()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind");
            stringBuilder.AppendLine();
            int x = 0;
            for (int i = 0; i < StudentsList.Count; i++)
                 {
                        // When a course ID appears more than once in ReplacedCourses, IndexOf
                        // returns the first pair. Example: with pairs (X, C1) and (Y, C1), a row
                        // for C1 is written with X.
                        if (ReplacedCourses.Contains(StudentsList[i].CourseID))
                            {
                                x = ReplacedCourses.IndexOf(StudentsList[i].CourseID);
                                stringBuilder.Append(StudentsList[i].StudentID + "," + sourceKey + "," + CrossedCourses[x] + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                        else
                            {
                                stringBuilder.Append(StudentsList[i].StudentID + "," + sourceKey + "," + StudentsList[i].CourseID + "," + "Enabled" + "," + "Y");
                                stringBuilder.AppendLine();
                            }
                
                 }
                    
            // AppendAllText creates the file if it is missing and otherwise adds to its end, so a
            // file that already has content receives another header partway through.
            File.AppendAllText(EnrollmentPath, stringBuilder.ToString());

        }

        public void EnrollmentFilenoCross()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_person_key,data_source_key,external_course_key,row_status,available_ind");
            stringBuilder.AppendLine();
            for (int i = 0; i < StudentsList.Count; i++)
            {
                stringBuilder.Append(StudentsList[i].StudentID + "," + sourceKey + "," + StudentsList[i].CourseID + "," + "Enabled" + "," + "Y");
                stringBuilder.AppendLine();
            }

            File.AppendAllText(EnrollmentPath, stringBuilder.ToString());

        }

        public void courseListFile()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_course_key,course_id,template_course_key,data_source_key,row_status,available_ind");
            stringBuilder.AppendLine();
            int x = 0;
            for (int i = 0; i < CoursesList.Count; i++)
            {
                // Each distinct course is looked up once. Two course IDs mapped to the same key
                // each produce a row, so that key is written twice.
                if (ReplacedCourses.Contains(CoursesList[i]))
                {
                    x = ReplacedCourses.IndexOf(CoursesList[i]);
                    // The mapped key fills both the course key column and the course ID column, as
                    // the unmapped branch below does with the raw ID.
                    stringBuilder.Append(CrossedCourses[x] + "," + CrossedCourses[x] + "," + "BB_Template" + "," + sourceKey + "," + "Enabled" + "," + "Y");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(CoursesList[i] + "," + CoursesList[i] + "," + "BB_Template" + "," + sourceKey + "," + "Enabled" + "," + "Y");
                    stringBuilder.AppendLine();
                }

            }

            File.AppendAllText(CoursesListPath, stringBuilder.ToString());

        }

        public void courseListFilenoCross()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("external_course_key,course_id,template_course_key,data_source_key,row_status,available_ind");
            stringBuilder.AppendLine();
            for (int i = 0; i < CoursesList.Count; i++)
            {
                    stringBuilder.Append(CoursesList[i] + "," + CoursesList[i] + "," + "BB_Template" + "," + sourceKey + "," + "Enabled" + "," + "Y");
                    stringBuilder.AppendLine();
            }

            File.AppendAllText(CoursesListPath, stringBuilder.ToString());

        }
    }
}
