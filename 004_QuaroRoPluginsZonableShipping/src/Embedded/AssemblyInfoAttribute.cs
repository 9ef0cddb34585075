namespace Embedded
{
    using System;

    /// <summary>
    /// Carries no data: the constructor ignores its string argument and stores nothing.
    /// </summary>
    internal class AssemblyInfoAttribute : Attribute
    {
        /// Initializes a new instance of the AssemblyInfoAttribute class.
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
