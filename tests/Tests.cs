/*
 * Checks that the counting extension registers nothing for a pipeline that doesn't implement
 * IManagePipeline, and exactly one resolvable section for one that does, even when called twice.
 */
#:sdk MSTest.Sdk@4.5.3
#:project ../src/StreamProcessing.csproj
#:property PublishAot=false
using MessageHandler.Runtime.StreamProcessing;
using Microsoft.Extensions.DependencyInjection;

[TestClass]
public class MetricsTests : IManagePipeline
{
    public List<PipelineSectionSettings> PipelineSections { get; } = new();

    [TestMethod]
    public void AddsCountingSectionOnceOnManagedPipelinesOnly()
    {
        // A plain object pipeline isn't managed, so no services should be registered.
        var other = new StreamProcessingPipelineExtensionPoint { ServiceCollection = new ServiceCollection(), Pipeline = new object() };
        other.CountMessagesPerSecond();
        Assert.AreEqual(0, other.ServiceCollection.Count);

        var configuration = new StreamProcessingPipelineExtensionPoint { ServiceCollection = new ServiceCollection(), Pipeline = this };
        // Chained twice to check the section is not added again; Single below fails on duplicates.
        configuration.CountMessagesPerSecond().CountMessagesPerSecond();
        var section = (CountMessagesPerSecondPipelineSection)configuration.ServiceCollection.BuildServiceProvider().GetRequiredService(PipelineSections.Single().Type);
        section.Process("a");
        section.Process("b");
        Assert.AreEqual(2, CountMessagesPerSecondPipelineSection.MessagesPerSecond);
    }
}
