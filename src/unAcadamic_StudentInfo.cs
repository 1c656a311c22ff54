namespace RALVOTRO
{
    /// <summary>
    /// One non-academic student, with email. A struct, so List.Contains compares every field.
    /// </summary>
    struct unAcadamic_StudentInfo
    {
        public string StudentName;
        public string lastName;
        public string firstName;
        public string StudentID;
        public string email;
    }
}
