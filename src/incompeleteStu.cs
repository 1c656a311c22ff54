namespace RALVOTRO
{
    /// <summary>
    /// One incomplete-grade enrollment.
    /// </summary>
    struct incompeleteStu
    {
        public string StudentID;
        public string CourseID;
    }
}
