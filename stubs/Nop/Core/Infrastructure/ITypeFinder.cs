// Stand-in for the host (Nop.*): finds types in the host and plugin assemblies.
using System;
using System.Collections.Generic;

namespace Nop.Core.Infrastructure
{
    /// <summary>
    /// Classes implementing this interface provide information about types in the application
    /// </summary>
    public interface ITypeFinder
    {
        /// <summary>
        /// Find classes of type (implementing or deriving from T)
        /// </summary>
        IEnumerable<Type> FindClassesOfType<T>(bool onlyConcreteClasses = true);
    }
}
