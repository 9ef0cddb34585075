namespace DelegateBinding
{
    internal sealed class NotImplementedExceptionCreator
    {
        /// <summary>
        /// The exception thrown where the method offers no shipment tracker.
        /// </summary>
        internal static global::System.Exception Invoke()
            => new global::System.NotImplementedException();
    }
}
