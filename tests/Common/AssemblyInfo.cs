using Xunit;

// Forms and the shared settings file are process-wide: run the test classes one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
