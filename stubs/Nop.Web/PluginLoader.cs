// Stand-in for the host program: finds the plugins (Plugins/*/plugin.json), loads their assemblies and runs their hooks, recording a plugin's error and going on with the others.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Newtonsoft.Json.Linq;
using Nop.Core.Infrastructure;
using Nop.Services.Plugins;

namespace Nop.Web
{
    /// <summary>
    /// Loads the plugins found under the Plugins folder of the application
    /// </summary>
    public static class PluginLoader
    {
        /// <summary>
        /// Reads every Plugins/*/plugin.json under the base directory and loads the plugin assemblies
        /// </summary>
        /// <param name="baseDirectory">The application's base directory</param>
        /// <param name="installedPluginsFile">The file that keeps the installed plugin names</param>
        public static PluginsInfo LoadPlugins(string baseDirectory, string installedPluginsFile)
        {
            var pluginsInfo = new PluginsInfo(installedPluginsFile);
            var pluginsDirectory = Path.Combine(baseDirectory, "Plugins");
            var manifests = Directory.Exists(pluginsDirectory)
                ? Directory.GetFiles(pluginsDirectory, "plugin.json", SearchOption.AllDirectories).OrderBy(file => file).ToList()
                : new List<string>();

            // dependencies of a plugin that is not referenced by the host are looked for beside it
            AssemblyLoadContext.Default.Resolving += (context, name) =>
                manifests.Select(Path.GetDirectoryName).Append(baseDirectory).Select(directory => Path.Combine(directory, name.Name + ".dll"))
                    .Where(File.Exists).Select(context.LoadFromAssemblyPath).FirstOrDefault();

            foreach (var manifest in manifests)
            {
                var json = JObject.Parse(File.ReadAllText(manifest));
                var descriptor = new PluginDescriptor
                {
                    SystemName = (string)json["SystemName"],
                    FriendlyName = (string)json["FriendlyName"],
                    Group = (string)json["Group"],
                    Version = (string)json["Version"],
                    Author = (string)json["Author"],
                    PluginFileName = (string)json["FileName"],
                    ManifestFile = manifest
                };
                pluginsInfo.PluginDescriptors.Add(descriptor);

                try
                {
                    var assemblyFile = new[] { Path.GetDirectoryName(manifest), baseDirectory }
                        .Select(directory => Path.Combine(directory, descriptor.PluginFileName))
                        .FirstOrDefault(File.Exists) ?? throw new FileNotFoundException($"Plugin assembly {descriptor.PluginFileName} is not found");

                    descriptor.ReferencedAssembly = LoadAssembly(assemblyFile);
                    descriptor.PluginType = descriptor.ReferencedAssembly.GetTypes()
                        .FirstOrDefault(type => typeof(IPlugin).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                        ?? throw new InvalidOperationException($"No plugin class found in {descriptor.PluginFileName}");
                }
                catch (Exception exception)
                {
                    AddError(descriptor, exception);
                }
            }

            pluginsInfo.LoadInstalledPluginNames();
            return pluginsInfo;
        }

        private static Assembly LoadAssembly(string assemblyFile)
        {
            var assemblyName = AssemblyName.GetAssemblyName(assemblyFile);
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => AssemblyName.ReferenceMatchesDefinition(assembly.GetName(), assemblyName));
            if (loaded != null)
                return loaded;

            try
            {
                // a plugin the host references is loaded by name, like its other dependencies
                return Assembly.Load(assemblyName);
            }
            catch (FileNotFoundException)
            {
                return AssemblyLoadContext.Default.LoadFromAssemblyPath(assemblyFile);
            }
        }

        /// <summary>
        /// Creates the plugin classes of type T (start-ups, registrars) found in the plugin assemblies, ordered by their order;
        /// a class that cannot be created or ordered is recorded as its plugin's error and left out
        /// </summary>
        public static IList<T> CreateInstances<T>(PluginsInfo pluginsInfo, ITypeFinder typeFinder, Func<T, int> order)
        {
            var instances = new List<(T Instance, int Order)>();
            foreach (var type in typeFinder.FindClassesOfType<T>())
            {
                var descriptor = GetDescriptor(pluginsInfo, type.Assembly);
                if (descriptor == null)
                    continue;

                try
                {
                    var instance = (T)Activator.CreateInstance(type);
                    instances.Add((instance, order(instance)));
                }
                catch (Exception exception)
                {
                    AddError(descriptor, exception, type);
                }
            }

            return instances.OrderBy(item => item.Order).Select(item => item.Instance).ToList();
        }

        /// <summary>
        /// Runs a hook of a plugin class; a failure is recorded as the plugin's error
        /// </summary>
        public static void Run(PluginsInfo pluginsInfo, object pluginClass, Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                AddError(GetDescriptor(pluginsInfo, pluginClass.GetType().Assembly), exception, pluginClass.GetType());
            }
        }

        /// <summary>
        /// Records an error on the plugin descriptor
        /// </summary>
        public static void AddError(PluginDescriptor descriptor, Exception exception, Type source = null)
        {
            var error = $"{(source == null ? string.Empty : source.Name + ": ")}{FormatError(exception)}";
            descriptor.Error = string.IsNullOrEmpty(descriptor.Error) ? error : descriptor.Error + Environment.NewLine + error;
        }

        /// <summary>
        /// Describes an error by its innermost exception and the method that threw it
        /// </summary>
        public static string FormatError(Exception exception)
        {
            var baseException = exception.GetBaseException();
            var method = new StackTrace(baseException).GetFrame(0)?.GetMethod();
            return $"{baseException.GetType().Name}: {baseException.Message}"
                + (method == null ? string.Empty : $" (at {method.DeclaringType?.FullName}.{method.Name})");
        }

        private static PluginDescriptor GetDescriptor(PluginsInfo pluginsInfo, Assembly assembly)
        {
            return pluginsInfo.PluginDescriptors.FirstOrDefault(descriptor => descriptor.ReferencedAssembly == assembly);
        }
    }
}
