namespace RALVOTRO
{
    /// <summary>
    /// One student of the student report. A struct, so List.Contains compares every field.
    /// </summary>
    struct StudentInfo
    {
        public string StudentName;
        public string lastName;
        public string firstName;
        public string StudentID;
    }
}
