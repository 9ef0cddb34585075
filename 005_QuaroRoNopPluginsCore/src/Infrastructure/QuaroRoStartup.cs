namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    using global::Nop.Core.Infrastructure;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    public class QuaroRoStartup : INopStartup
    {
        /// <summary>
        /// Create new instance of QuaroRoStartup
        /// </summary>
        public QuaroRoStartup()
        {
        }
        /// <summary>
        /// Gets order of this startup configuration implementation
        /// </summary>
        public int Order => Helpers.EmbeddedData.ReadInt32(52);

        public void Configure(IApplicationBuilder application)
        {
        }

        /// <summary>
        /// Add and configure any of the middleware
        /// </summary>
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // The expander is appended, so view locations from expanders added earlier are
            // consulted first.
            services.Configure<RazorViewEngineOptions>(options =>
            {
                options.ViewLocationExpanders.Add(new ViewLocationExpander());
            });
        }
    }
}
