// Stand-in for the host (Nop.*): ILogger writing the Log table (named apart from the toolkit's DefaultLogger).
using System;
using Microsoft.AspNetCore.Http;
using Nop.Core.Data;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Logging;

namespace Nop.Services.Logging
{
    /// <summary>
    /// Default logger
    /// </summary>
    public partial class NopLogger : ILogger
    {
        private readonly IRepository<Log> _logRepository;
        private readonly IHttpContextAccessor _httpContextAccessor;

        public NopLogger(IRepository<Log> logRepository, IHttpContextAccessor httpContextAccessor)
        {
            _logRepository = logRepository;
            _httpContextAccessor = httpContextAccessor;
        }

        public virtual Log InsertLog(LogLevel logLevel, string shortMessage, string fullMessage = "", Customer customer = null)
        {
            var request = _httpContextAccessor.HttpContext?.Request;
            var log = new Log
            {
                LogLevel = logLevel,
                ShortMessage = shortMessage,
                FullMessage = fullMessage,
                CustomerId = customer?.Id,
                PageUrl = request == null ? null : $"{request.Path}{request.QueryString}",
                CreatedOnUtc = DateTime.UtcNow
            };

            _logRepository.Insert(log);
            return log;
        }
    }
}
