namespace RALVOTRO
{
    /// <summary>
    /// One course row of the course report. A struct, so List.Contains compares every field.
    /// </summary>
    struct CoursesStruct
    {
        public string CourseID;
        public string CourseKey;
        public string secondIndex;
        public string thirdIndex;
        public string FullCourseName;
    }
}
