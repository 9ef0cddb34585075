namespace QuaroRo.Nop.Core.Security
{
    /// <summary>
    ///     Codes of the messages the xml validator logs
    /// </summary>
    public static class LoggerCodes
    {
        public const int _1000 = 1000;
        public const int _1001 = 1001;
        public const int _1002 = 1002;
        public const int _1003 = 1003;
    }
}
