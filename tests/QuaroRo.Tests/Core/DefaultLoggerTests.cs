/*
 * Checks the text DefaultLogger passes to the host ILogger, with RecordingLogger as the sink. Info
 * prefixes the operation id and appends the time, machine name and memory. ErrorCode writes the
 * code and every message down the inner-exception chain. Error with an exception hands on only the
 * message, with no inner exception.
 */
using System;
using QuaroRo.Plugins.Core;
using Xunit;

namespace QuaroRo.Tests.Core
{
    public class DefaultLoggerTests
    {
        [Fact]
        public void Message_carries_operation_time_machine_and_memory()
        {
            var sink = new RecordingLogger();
            var context = new TestOperationContext { OccurredLogTime = new DateTime(2020, 1, 2) };

            new DefaultLogger(sink, context).Info("hello");

            Assert.Equal($"[7] Message: hello, time: {context.OccurredLogTime}, machineName: box, memory: 1 MB", sink.Entries[0]);
        }

        [Fact]
        public void Code_with_exception_lists_the_whole_chain_and_message_error_passes_only_the_message()
        {
            var sink = new RecordingLogger();
            var logger = new DefaultLogger(sink, new TestOperationContext());
            var exception = new Exception("outer", new Exception("inner"));

            logger.ErrorCode(5, exception);
            logger.Error("failed", exception);

            Assert.Equal("Code_[7] Code: 5 Exception: outer  InnerException: inner ", sink.Entries[0]);
            Assert.EndsWith("|outer|True", sink.Entries[1]);
        }
    }
}
