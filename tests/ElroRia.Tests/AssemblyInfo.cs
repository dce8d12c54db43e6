using Xunit;

// The engine stand-in's frame loop and the client's registries are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
