namespace Omron.Drives.Comm.Protocols
{
    #region NEXResponse

    /// <summary>
    /// Answer of the NEX middleware to one request: the returned body, or the HTTP status and the
    /// NEX error that came instead.
    /// </summary>
    public class NEXResponse
    {
        /// <summary>
        /// A text answer.
        /// </summary>
        public NEXResponse(string returnValue)
        {
            this.ReturnValue = returnValue;
        }

        /// <summary>
        /// A binary answer.
        /// </summary>
        public NEXResponse(byte[] returnValue)
        {
            this.ReturnValue = returnValue;
        }

        /// <summary>
        /// An error answer.
        /// </summary>
        public NEXResponse(string errorCode, string errorContent, int statusCode, string statusContent, string errorMessage)
        {
            this.ErrorDetected = true;
            this.ErrorCode = errorCode;
            this.ErrorContent = errorContent;
            this.StatusCode = statusCode;
            this.StatusContent = statusContent;
            this.ErrorMessage = errorMessage;
        }

        public bool ErrorDetected { get; private set; }

        public int StatusCode { get; private set; }

        public string StatusContent { get; private set; }

        public string ErrorCode { get; private set; }

        public string ErrorContent { get; private set; }

        public string ErrorMessage { get; private set; }

        /// <summary>
        /// The body returned: a string or a byte array, as the request was sent.
        /// </summary>
        public object ReturnValue { get; private set; }
    }

    #endregion
}
