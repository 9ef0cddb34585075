/*
 * Binds the license base to one hasher and text combiner and fixes the revision stamped into every
 * signature.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing.Models;
using QuaroRo.Plugins.Core.Exceptions;

namespace App
{
    internal sealed class DefaultLicenseManager : ProductLicenseManagerBase
    {
        internal DefaultLicenseManager(ILogger logger, ILoggerCodes generalLoggerCodes) 
            : base(new Sha512Hasher(), new TextComposer(), logger, generalLoggerCodes)
        {

        }

        /// <summary>
        /// Changing this value makes every license signed with the old value fail Verify.
        /// </summary>
        public override int Revision => 880;
    }
}
