/*
 * Holds a success flag and an error message for an operation, set through its constructors or the
 * Successful and Fail helpers. Both values can still be changed afterwards through their setters.
 */
namespace QuaroRo.Plugins.Core
{
    public class OperationResult
    {
        private bool _isSuccessful;
        private string _errorMessage;

        public OperationResult(bool isSuccessful, string errorMessage)
        {
            _isSuccessful = isSuccessful;
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// Leaves the message empty whichever flag is passed, so Fail or the two-argument
        /// constructor is how text gets attached.
        /// </summary>
        public OperationResult(bool isSuccessful) : this(isSuccessful, string.Empty)
        {

        }

        /// <summary>
        /// A successful result with an empty error message.
        /// </summary>
        public OperationResult() : this(true)
        {

        }

        /// <summary>
        /// A failed result carrying the given error message.
        /// </summary>
        public OperationResult(string errorMessage) : this(false, errorMessage)
        {

        }

        public static OperationResult Successful()
        {
            return new OperationResult(true);
        }

        /// <summary>
        /// Nothing checks errorMessage, so a null or empty text still gives a failed result.
        /// </summary>
        public static OperationResult Fail(string errorMessage)
        {
            return new OperationResult(false, errorMessage);
        }

        public bool IsSuccessful { get =>  _isSuccessful; set => _isSuccessful = value;}
        public string ErrorMessage { get => _errorMessage; set => _errorMessage = value; }
    }
}
