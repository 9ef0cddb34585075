/*
 * Declares a factory contract for obtaining a ResourceTranslatorService, on top of the members it
 * inherits from ICoreServiceFactory and IServiceFactory.
 */
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.ResourceTranslator;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure.Interfaces
{
    public interface IResourceTranslatorServiceFactory : ICoreServiceFactory, IServiceFactory
    {
        ResourceTranslatorService CreateResourceTranslatorService();
    }
}
