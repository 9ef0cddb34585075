// Stand-in for the host (Nop.*): helpers a data context (the host's or a plugin's) implements IDbContext with.
using Microsoft.EntityFrameworkCore;

namespace Nop.Data
{
    /// <summary>
    /// Represents database context extensions
    /// </summary>
    public static class DbContextExtensions
    {
        /// <summary>
        /// Executes the given SQL (parameters as {0}, {1} ...) and returns the number of rows affected
        /// </summary>
        public static int ExecuteSql(this DbContext context, string sql, bool doNotEnsureTransaction = false, int? timeout = null, params object[] parameters)
        {
            var previousTimeout = context.Database.GetCommandTimeout();
            context.Database.SetCommandTimeout(timeout);

            var result = 0;
            if (!doNotEnsureTransaction)
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    result = context.Database.ExecuteSqlRaw(sql, parameters);
                    transaction.Commit();
                }
            }
            else
            {
                result = context.Database.ExecuteSqlRaw(sql, parameters);
            }

            context.Database.SetCommandTimeout(previousTimeout);
            return result;
        }
    }
}
