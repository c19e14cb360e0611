/*
 * Counts Process calls per UTC second in static state shared by every instance.
 */
using System;

namespace MessageHandler.Runtime.StreamProcessing
{
    public class CountMessagesPerSecondPipelineSection
    {
        private static long currentSecond;

        public static int MessagesPerSecond { get; private set; }

        public void Process(object message)
        {
            var second = DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond;
            // A call landing in a new second restarts the count at 1.
            MessagesPerSecond = second == currentSecond ? MessagesPerSecond + 1 : 1;
            currentSecond = second;
        }
    }
}
