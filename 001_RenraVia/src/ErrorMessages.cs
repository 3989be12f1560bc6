namespace RenraVia
{
    /// <summary>
    /// The error messages class
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// The empty string err message.
        /// </summary>
        public static string EmptyStringErrMessage = "can not be blank";

        /// <summary>
        /// The string lenght limit err message.
        /// </summary>
        public static string StringLenghtLimitErrMessage = "must be between 5 to 60 characters";
    }
}
