/*
 * Log levels; Error, Warning, Debug and Info each take a separate bit.
 */
using System;

namespace QuaroRo.Plugins.Core.Models
{
    [Flags]
	public enum Log
    {
        Fatal = 0,

        Error = 1,

        Warning = 2,

        Debug = 4,

        Info = 8
    }
}
