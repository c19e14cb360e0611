/*
 * Adds a messages-per-second counting section to a stream processing pipeline at most once, and
 * registers that section type as transient with the configuration's services. It returns the same
 * configuration so further extension calls can be chained.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace MessageHandler.Runtime.StreamProcessing
{
    public static class Metrics
    {
        public static StreamProcessingPipelineExtensionPoint CountMessagesPerSecond(this StreamProcessingPipelineExtensionPoint configuration)
        {
            var services = configuration.ServiceCollection;

            // If the pipeline does not implement IManagePipeline, nothing is added or registered.
            if (configuration.Pipeline is IManagePipeline pl)
            {
                var pipeline = pl.PipelineSections;
                // This guards against duplicates, so calling this twice still leaves one section.
                if (pipeline.All(r => r.Type != typeof(CountMessagesPerSecondPipelineSection)))
                {
                    pipeline.Add(new PipelineSectionSettings
                    {
                        Type = typeof(CountMessagesPerSecondPipelineSection)
                    });
                    services.AddTransient<CountMessagesPerSecondPipelineSection>();
                }
            }

            return configuration;
        }
    }
}
