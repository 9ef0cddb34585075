// Stand-in for the host (Nop.*): the host configuration, bound from the "Nop" section of appsettings.json.
namespace Nop.Core.Configuration
{
    /// <summary>
    /// Represents startup configuration parameters
    /// </summary>
    public partial class NopConfig
    {
        /// <summary>
        /// Gets or sets the connection string of the database (SQLite here, the stand-in for SQL Server);
        /// a relative "Data Source" is taken under the content root
        /// </summary>
        public string DataConnectionString { get; set; }
    }
}
