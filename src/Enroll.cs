namespace RALVOTRO
{
    /// <summary>
    /// One instructor enrollment. A struct, so List.Contains compares every field.
    /// </summary>
    struct Enroll
    {
        public string username;
        public string instructor_id;
        public string courseID;
    }
}
