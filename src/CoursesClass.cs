/*
 * Builds a comma-separated course feed from a pipe-delimited source file, marking courses in the
 * current run as Enabled and courses found only in the previous run's copy as Disabled. ReadFile
 * fills the current course list, ReadOld must follow it because it compares against that list, and
 * ReadCrossListFile loads a tab-separated mapping that renames course IDs. The four output methods
 * cover the four combinations of using old data and using the mapping. Each one overwrites the
 * output file, then copies the source over the old-file path so the next run compares against this
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RALVOTRO
{
    class CoursesClass
    {
        /// <summary>
        /// Paths and the data source key are set once by the constructor; argosPath is the source
        /// that is read and later copied onto oldfile.
        /// </summary>
        string sourceKey;
        string argosPath;
        string crossCourses;
        string output;
        string oldfile;
        /// <summary>
        /// Reusable parse buffers: each accepted row is added to a list and the buffer is replaced
        /// with a fresh instance before the next row is read.
        /// </summary>
        public CoursesStruct cl = new CoursesStruct();
        public CoursesStruct oCL = new CoursesStruct();
        /// <summary>
        /// coursesList holds the current source rows, and ocoursesList holds old rows not found in
        /// coursesList.
        /// </summary>
        List<CoursesStruct> coursesList = new List<CoursesStruct>();
        List<CoursesStruct> ocoursesList = new List<CoursesStruct>();
        /// <summary>
        /// Parallel lists: CrossedCourses[i] is the ID that replaces ReplacedCourses[i], so both
        /// must stay the same length and order.
        /// </summary>
        List<string> CrossedCourses = new List<string>();
        List<string> ReplacedCourses = new List<string>();
        /// <summary>
        /// Overwritten on every parsed line, so the output rows all carry the first field of the
        /// last line read.
        /// </summary>
        string FirstIndex;
        string oFirstIndex;

        public CoursesClass(string sourceKey, string argosPath, string crossCourses, string output, string oldfile)
        {
            this.sourceKey = sourceKey;
            this.argosPath = argosPath;
            this.crossCourses = crossCourses;
            this.output = output;
            this.oldfile = oldfile;
        }

        public void ReadFile()
        {
            // File.ReadAllLines never returns null, so only the empty check can take effect; an
            // empty file leaves coursesList and FirstIndex unset.
            string[] file = File.ReadAllLines(argosPath);
            if (file == null || file.Length == 0) return;
            else
            {
                foreach (var line in file)
                {
                    // Each line needs at least five pipe-separated fields, otherwise indexing
                    // throws; fields 1 to 4 are used as they are, and only fields 0 and 4 lose
                    // their surrounding quotes.
                    string[] lineSplit = line.Split('|');
                    FirstIndex = lineSplit[0].Trim('"');
                    cl.CourseID = lineSplit[1];
                    // The key is the part before the first underscore, e.g. "ABC101_X" gives
                    // "ABC101"; an ID with no underscore becomes its own key.
                    cl.CourseKey = cl.CourseID.Split('_')[0];
                    cl.secondIndex = lineSplit[2];
                    cl.thirdIndex = lineSplit[3];
                    cl.FullCourseName = lineSplit[4];
                    cl.FullCourseName = cl.FullCourseName.Trim('"');
                    coursesList.Add(cl);
                    cl = new CoursesStruct();
                }
            }
        }

        public void ReadCrossListFile()
        {
            // Each cross-list line is split on tabs into the cross-listed ID and the ID it
            // replaces.
            var crossList = File.ReadAllLines(crossCourses);
            // A line without a tab has no second field and throws when indexed.
            foreach (string line in crossList)
            {
                var cr = line.Split('\t');
                CrossedCourses.Add(cr[0]);
                ReplacedCourses.Add(cr[1]);
            }
        }

        public void ReadOld()
        {
            // Parses the old copy with the same layout as ReadFile, so ReadFile has to run first
            // or every old row counts as absent.
            string[] file = File.ReadAllLines(oldfile);
            foreach (var line in file)
            {
                string[] lineSplit = line.Split('|');
                oFirstIndex = lineSplit[0].Trim('"');
                oCL.CourseID = lineSplit[1];
                oCL.CourseKey = oCL.CourseID.Split('_')[0];
                oCL.secondIndex = lineSplit[2];
                oCL.thirdIndex = lineSplit[3];
                oCL.FullCourseName = lineSplit[4];
                oCL.FullCourseName = oCL.FullCourseName.Trim('"');
                // Contains uses the equality of CoursesStruct, so an old row is dropped only when
                // it matches a current row under that comparison.
                if (!(coursesList.Contains(oCL)))
                {
                    ocoursesList.Add(oCL);
                    oCL = new CoursesStruct();
                }
            }
        }

        public void getOutputNoCrossCourses()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // This header is upper-case, while the other three output methods write lower-case
            // column names.
            stringBuilder.Append("EXTERNAL_COURSE_KEY,COURSE_ID,COURSE_NAME,TEMPLATE_COURSE_KEY,data_source_key,ROW_STATUS,AVAILABLE_IND");
            stringBuilder.AppendLine();
            for (int i = 0; i < coursesList.Count; ++i)
            {
                // Row layout: the ID twice, a name built as "key - full name (first field)", the
                // template literal, the source key, the status and Y.
                stringBuilder.Append(coursesList[i].CourseID + "," + coursesList[i].CourseID + ","
                    + coursesList[i].CourseKey + " - " + coursesList[i].FullCourseName + " (" + FirstIndex + ")"
                    + ",BB_Template," + sourceKey + ",Enabled,Y");
                stringBuilder.AppendLine();
            }
            // Old rows that are missing from the current source are written with Disabled status
            // and use the old file's own first field.
            for (int i = 0; i < ocoursesList.Count; i++)
            {
                stringBuilder.Append(ocoursesList[i].CourseID + "," + ocoursesList[i].CourseID + ","
                    + ocoursesList[i].CourseKey + " - " + ocoursesList[i].FullCourseName + " (" + oFirstIndex + ")"
                    + ",BB_Template," + sourceKey + ",Disabled,Y");
                stringBuilder.AppendLine();
            }
            // WriteAllText replaces any earlier output; the copy then makes this run's source the
            // baseline for the next ReadOld.
            File.WriteAllText(output, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);
        }
        /// <summary>
        /// Writes only the current rows, without the old-row comparison or the cross-list renaming.
        /// </summary>
        public void getOutputFile()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("external_course_key,course_id,course_name,template_course_key,data_source_key,row_status,available_ind");
            stringBuilder.AppendLine();
            for (int i = 0; i < coursesList.Count; ++i)
            {
                stringBuilder.Append(coursesList[i].CourseID + "," + coursesList[i].CourseID + "," 
                    +coursesList[i].CourseKey + " - "+ coursesList[i].FullCourseName + " (" + FirstIndex + ")" +
                    ",BB_Template," + sourceKey + ",Enabled,Y");
                stringBuilder.AppendLine();
            }
            File.WriteAllText(output, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);
        }
        public void getOutputNoOld()
        {
            int tempCrosslist;
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("external_course_key,course_id,course_name,template_course_key,data_source_key,row_status,available_ind");
            stringBuilder.AppendLine();
            for (int i = 0; i < coursesList.Count; ++i)
            {
                // Only the first matching mapping entry is used, because IndexOf returns the
                // lowest index.
                if (ReplacedCourses.Contains(coursesList[i].CourseID))
                {
                    tempCrosslist = ReplacedCourses.IndexOf(coursesList[i].CourseID);
                    // The second piece after splitting on '_' and '-' is treated as the season and
                    // removed. For example, "ABC101_X-1" splits into ABC101, X and 1, so X is
                    // removed, giving "ABC101_-1", and removing underscores then gives "ABC101-1".
                    // A mapped ID with no separator throws here.
                    var split = CrossedCourses[tempCrosslist].Split('_', '-');
                    string season = split[1];
                    // A mapped row takes both its IDs and its key from the cross-list entry, but
                    // keeps the full name from the source row.
                    stringBuilder.Append(CrossedCourses[tempCrosslist]  + "," + CrossedCourses[tempCrosslist] + "," 
                        + CrossedCourses[tempCrosslist].Replace(season, "").Replace("_","") + " - " + coursesList[i].FullCourseName 
                        + " (" + FirstIndex + ")" + ",BB_Template," + sourceKey + ",Enabled,Y");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(coursesList[i].CourseID + "," + coursesList[i].CourseID + "," + 
                    coursesList[i].CourseKey + " - "+ coursesList[i].FullCourseName + " (" + FirstIndex + ")" +
                    ",BB_Template," + sourceKey + ",Enabled,Y");
                    stringBuilder.AppendLine();
                }
            }
            File.WriteAllText(output, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);
        }

        /// <summary>
        /// Combines both passes: current rows are Enabled and old-only rows are Disabled, with the
        /// cross-list renaming applied to both.
        /// </summary>
        public void getOutputAllExist()
        {
            int tempCrosslist;
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("external_course_key,course_id,course_name,template_course_key,data_source_key,row_status,available_ind");
            stringBuilder.AppendLine();
            for (int i = 0; i < coursesList.Count; ++i)
            {
                if (ReplacedCourses.Contains(coursesList[i].CourseID))
                {
                    tempCrosslist = ReplacedCourses.IndexOf(coursesList[i].CourseID);
                    var split = CrossedCourses[tempCrosslist].Split('_', '-');
                    string season = split[1];
                    stringBuilder.Append(CrossedCourses[tempCrosslist]  + "," + CrossedCourses[tempCrosslist] + "," 
                        + CrossedCourses[tempCrosslist].Replace(season, "").Replace("_","") 
                        + " - " + coursesList[i].FullCourseName + " (" + FirstIndex + ")" + ",BB_Template," + sourceKey + ",Enabled,Y");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(coursesList[i].CourseID + "," + coursesList[i].CourseID + "," + 
                        coursesList[i].CourseKey + " - " + coursesList[i].FullCourseName + 
                        " (" + FirstIndex + ")" + ",BB_Template," + sourceKey + ",Enabled,Y");
                    stringBuilder.AppendLine();
                }
            }
            for (int i = 0; i < ocoursesList.Count; ++i)
            {
                // Old rows are looked up in the same mapping, so a disabled course is written
                // under its cross-listed ID when one exists.
                if (ReplacedCourses.Contains(ocoursesList[i].CourseID))
                {
                    tempCrosslist = ReplacedCourses.IndexOf(ocoursesList[i].CourseID);
                    var split = CrossedCourses[tempCrosslist].Split('_', '-');
                    string season = split[1];
                    stringBuilder.Append(CrossedCourses[tempCrosslist]  + "," + CrossedCourses[tempCrosslist] + "," +
                        CrossedCourses[tempCrosslist].Replace(season,"").Replace("_","") + " - " + ocoursesList[i].FullCourseName 
                        + " (" + oFirstIndex + ")" + ",BB_Template," + sourceKey + ",Disabled,Y");
                    stringBuilder.AppendLine();
                }
                else
                {
                    stringBuilder.Append(ocoursesList[i].CourseID + "," + ocoursesList[i].CourseID + "," + ocoursesList[i].CourseKey +
                        " - " + ocoursesList[i].FullCourseName + " (" + oFirstIndex + ")" + ",BB_Template," + sourceKey + ",Disabled,Y");
                    stringBuilder.AppendLine();
                }
            }
            File.WriteAllText(output, stringBuilder.ToString());
            File.Copy(argosPath, oldfile, true);
        }
    }
}
