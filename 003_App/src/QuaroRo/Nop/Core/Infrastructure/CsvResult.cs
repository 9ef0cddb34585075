using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QuaroRo.Nop.Core.Models;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using Nop.Core;

namespace QuaroRo.Nop.Core.Infrastructure
{
    /// <summary>
    /// Represents a sales CSV result
    /// </summary>
    public abstract class CsvResult
    {
        #region Constants

        /// <summary>
        /// Doubling an embedded quote is how CSV escapes it: a"b becomes a""b, and after wrapping,
        /// "a""b".
        /// </summary>
        private const string quote = "\"";
        private const string escapedQuote = "\"\"";

        #endregion

        #region Fields

        private readonly IBlobService _blobService;

        private readonly ILogger _logger;
        private readonly CsvSettings _settings;

        private readonly string _fileName;

        /// <summary>
        /// Characters that force a value to be wrapped in quotes; the delimiter and a space are
        /// checked separately in Sanitize.
        /// </summary>
        private static readonly char[] badCsvChars = new[]
        {
            '\"', ',', '\n', '\r', '\t'
        };

        #endregion

        #region Ctor

        public CsvResult(IBlobService blobService, ILogger logger, CsvSettings settings)
        {
            _blobService = blobService;
            _logger = logger;
            _settings = settings;
            _fileName = settings.FileName;
        }

        #endregion

        #region Properties

        public string FileDownloadName => _fileName;

        #endregion

        #region Methods

        protected abstract string[] WriteHeaders();

        protected abstract IEnumerable<string[]> GetLineValues();

        public Stream WriteFile()
        {
            // An empty or null delimiter falls back to the current culture's list separator, which
            // is comma or semicolon depending on locale, and the chosen value is written back into
            // the shared settings.
            if (string.IsNullOrEmpty(_settings.Delimiter))
            {
                _settings.Delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            }

            string path = _settings.FileName;
            // Any failure is logged and rethrown, so the caller never receives a stream over a
            // partly written file.
            try
            {
                // Create the file.
                using (var stream = _blobService.Create(path))
                using (var writer = new StreamWriter(stream, System.Text.Encoding.UTF8, 1024, leaveOpen: true))
                {
                    _logger.Info("Creating CSV fileOutbound: ");

                    // Now write the CSV file headers
                    writer.WriteLine(EncodeCsvValues(WriteHeaders()));

                    // now write all the part data
                    foreach (var line in GetLineValues())
                    {
                        writer.WriteLine(EncodeCsvValues(line));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error("An exception occurred while creating the CSV file during cart salesOutbound: ",
                    ex);
                throw;
            }

            // The blob is reopened by path after writing, so the returned stream reads the
            // finished file from the start.
            return new TemporaryBlobStream(_blobService.OpenRead(path), _blobService, path);
        }

        private string EncodeCsvValues(string[] values)
        {
            return string.Join(_settings.Delimiter, values.Select(EncodeCsvValue));
        }

        private string Sanitize(string val)
        {
            if (val == null)
            {
                return null;
            }

            // Quotes must be doubled before wrapping, or the added outer quotes would be doubled
            // too.
            if (val.Contains(quote))
            {
                val = val.Replace(quote, escapedQuote);
            }

            // If val contains delimiter then cover it in double quotes to encapsulate the value.
            // Example: users;fred;Hello, World
            // Becomes: users;fred;"Hello, World"
            if (val.IndexOfAny(badCsvChars) > -1 ||
                val.Contains(" ") ||
                val.Contains(_settings.Delimiter))
            {
                // Wrapping also covers spaces and the delimiter, so "Hello, World" stays one field
                // whatever delimiter is used.
                val = string.Format(quote + "{0}" + quote, val);
            }

            return val;
        }

        private string EncodeCsvValue(string val)
        {
            return Sanitize(val);
        }

        #endregion
    }
}
