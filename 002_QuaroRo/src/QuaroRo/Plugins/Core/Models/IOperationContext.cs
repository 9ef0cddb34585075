/*
 * Read-only data for one logged operation: id, plugin name and two-letter code, current context,
 * time of occurrence and user machine.
 */
using System;

namespace QuaroRo.Plugins.Core.Models
{
    public interface IOperationContext
    {
        int OperationId { get; }

        string PluginName { get; }

        string PluginTwoLetterCode { get; }

        ICurrentContext CurrentContext { get; }

        DateTime OccurredLogTime { get; }

        UserMachine UserMachine { get; }
    }
}
