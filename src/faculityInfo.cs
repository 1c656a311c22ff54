namespace RALVOTRO
{
    /// <summary>
    /// One instructor. A struct, so List.Contains compares every field and an instructor is listed once.
    /// </summary>
    struct faculityInfo
    {
        public string username;
        public string lastName;
        public string firstName;
        public string email;
        public string instructor_id;
    }
}
