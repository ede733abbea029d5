/*
 * Carries an operation's outcome as a success flag plus either a result value or a failure
 * message, built by two factory methods.
 */
namespace DbLikeSQLite
{
    public class OperationResult<T>
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }

        public static OperationResult<T> Ok(T data) => new OperationResult<T> { Success = true, Data = data };
        /// <summary>
        /// Fail leaves Data at default(T), so callers should check Success before reading it.
        /// </summary>
        public static OperationResult<T> Fail(string message) => new OperationResult<T> { Success = false, Message = message };
    }
}
