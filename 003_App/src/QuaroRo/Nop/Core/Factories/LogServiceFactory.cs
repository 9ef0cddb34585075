/*
 * Implements ILogServiceFactory with no state; its one factory method refuses every request
 * instead of producing a customer activity service.
 */
using System;
using Autofac;
using Autofac.Features.Indexed;
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using Nop.Core.Infrastructure;

namespace QuaroRo.Nop.Core.Factories
{
    public class LogServiceFactory : ILogServiceFactory
    {
        public LogServiceFactory()
        {
        }

        public ICustomerActivityService CreateCustomerActivityService(ICustomerActivityService service)
        {
            // Throws for any argument, null included, so callers never get a service back from
            // this factory.
            throw new NotSupportedException();
        }
    }
}
