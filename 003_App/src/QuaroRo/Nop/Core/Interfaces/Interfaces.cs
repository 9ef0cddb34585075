using QuaroRo.Nop.Core.Domains;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using Nop.Core;
using Nop.Core.Domain.Security;
using Nop.Core.Infrastructure;
using Nop.Services.Security;

namespace QuaroRo.Nop.Core.Interfaces
{
    /// <summary>
    /// Интерфейс фабрики сервисов
    /// </summary>
    public interface ICoreServiceFactory : IServiceFactory
    {
        /// <summary>
        /// Фабрика сервисов управлениям собственными страницами плагинов
        /// </summary>
        IPluginPagesService CreatePluginPages();
        /// <summary>
        /// Фабрика сервисов для управления разрешениями
        /// </summary>
        IPermissionService CreatePermissionService();
        /// <summary>
        /// Создание менеджера для добавления разрешений
        /// </summary>
        QuaroRoPluginPermissions CreatePluginPermissions();
        /// <summary>
        /// Плагин
        /// </summary>
        IPlugin CreatePlugin();
        /// <summary>
        /// Runs the plugin's setup service on install and uninstall
        /// </summary>
        ContentManagement ContentManagement { get; }
        /// <summary>
        /// The plugin, asked whether it is available in a store
        /// </summary>
        Plugin PluginService { get; }
        /// <summary>
        /// The host's current store
        /// </summary>
        IStoreContext StoreContext { get; }
    }

    /// <summary>
    /// Factory for logging of customer activity. Unlike ICoreServiceFactory, it does not extend
    /// IServiceFactory, so it must be requested on its own. Its single method takes an existing
    /// ICustomerActivityService and returns the same type, so the caller must already hold a
    /// service instance to pass in.
    /// </summary>
    public interface ILogServiceFactory
    {
        /// <summary>
        /// Фабрика сервисов клиентов
        /// </summary>
        ICustomerActivityService CreateCustomerActivityService(ICustomerActivityService service);        
    }

    /// <summary>
    /// Сервис для управлениями разрешениями
    /// </summary>
    public interface IPermissionService
    {
        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permission">Permission record</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool IsAuthorized(PermissionRecord permission);

        /// <summary>
        /// Установка разрешения
        /// </summary>
        void InstallPermissions(IPermissionProvider permissionProvider);

        /// <summary>
        /// Удаление разрешения
        /// </summary>
        void UninstallPermissions(IPermissionProvider permissionProvider);
    }

    /// <summary>
    /// Страницы плагинов
    /// </summary>
    public interface IPluginPagesService
    {
        /// <summary>
        /// Получение страницы конфигурации плагина
        /// </summary>
        PageRoute GetConfigurationPage();

        /// <summary>
        /// Получение страницы рендеринга
        /// </summary>
        PageRoute GetDisplayWidgetPage();
    }
}
