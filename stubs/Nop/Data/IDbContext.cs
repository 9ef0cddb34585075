// Stand-in for the host (Nop.*): a database context (the host's or a plugin's) over the one host database.
using Microsoft.EntityFrameworkCore;
using Nop.Core;

namespace Nop.Data
{
    /// <summary>
    /// Represents DB context
    /// </summary>
    public partial interface IDbContext
    {
        /// <summary>
        /// Creates a DbSet that can be used to query and save instances of entity
        /// </summary>
        DbSet<TEntity> Set<TEntity>() where TEntity : BaseEntity;

        /// <summary>
        /// Saves all changes made in this context to the database
        /// </summary>
        int SaveChanges();

        /// <summary>
        /// Generate a script to create all tables for the current model
        /// </summary>
        string GenerateCreateScript();

        /// <summary>
        /// Executes the given SQL against the database
        /// </summary>
        /// <param name="sql">The SQL to execute; parameters as {0}, {1} ...</param>
        /// <param name="doNotEnsureTransaction">false to run the command in a transaction</param>
        /// <param name="timeout">The timeout to use for command; null for the default</param>
        /// <param name="parameters">Parameters to use with the SQL</param>
        int ExecuteSqlCommand(string sql, bool doNotEnsureTransaction = false, int? timeout = null, params object[] parameters);
    }
}
