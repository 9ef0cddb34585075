// Stand-in for the host (Nop.*): ITypeFinder over a given list of assemblies (the host's and the loaded plugins').
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Nop.Core.Infrastructure
{
    /// <summary>
    /// Finds types in the assemblies it was given
    /// </summary>
    public class AppDomainTypeFinder : ITypeFinder
    {
        private readonly List<Assembly> _assemblies;

        public AppDomainTypeFinder(IEnumerable<Assembly> assemblies)
        {
            _assemblies = assemblies.Distinct().ToList();
        }

        public IEnumerable<Type> FindClassesOfType<T>(bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(typeof(T), onlyConcreteClasses);
        }

        public IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, bool onlyConcreteClasses = true)
        {
            var result = new List<Type>();
            foreach (var assembly in _assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                // Open generic types match nothing here, since only IsAssignableFrom is tested,
                // unlike nopCommerce, whose finder also returns classes implementing an open
                // generic.
                result.AddRange(types.Where(t => assignTypeFrom.IsAssignableFrom(t) && t != assignTypeFrom && !t.IsInterface
                    && (!onlyConcreteClasses || (t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))));
            }

            return result;
        }
    }
}
