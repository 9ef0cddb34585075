/*
 * Pairs an OperationResult with a typed payload. The static helpers build either a successful
 * result that holds content or a failed one that holds only an error message.
 */
namespace QuaroRo.Plugins.Core
{
    public static class OperationContentResult
    {
        public static OperationContentResult<T> Successful<T>(T content)
        {
            return new OperationContentResult<T>(true, content, string.Empty);
        }

        public static OperationContentResult<T> Fail<T>(string errorMessage)
        {
            return new OperationContentResult<T>(errorMessage);
        }
    }

    public class OperationContentResult<T> : OperationResult
    {
        private readonly T content;

        /// <summary>
        /// A failed result built here leaves Content at the default value of T.
        /// </summary>
        public OperationContentResult(string errorMessage) : base(false, errorMessage)
        {
        }

        public OperationContentResult(bool isSuccessful, T content, string errorMessage) : base(isSuccessful, string.Empty)
        {
            this.content = content;
        }

        public T Content { get => content; }
    }
}
