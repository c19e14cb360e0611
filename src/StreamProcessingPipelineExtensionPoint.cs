/*
 * Carries a service collection to register into and a pipeline object, which can implement
 * IManagePipeline to list its sections, each named by type.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace MessageHandler.Runtime.StreamProcessing
{
    public class StreamProcessingPipelineExtensionPoint
    {
        public IServiceCollection ServiceCollection { get; set; }

        public object Pipeline { get; set; }
    }

    public interface IManagePipeline
    {
        List<PipelineSectionSettings> PipelineSections { get; }
    }

    public class PipelineSectionSettings
    {
        public Type Type { get; set; }
    }
}
