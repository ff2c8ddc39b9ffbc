using Xunit;

// Forms and the shared settings file are process-wide: run the test classes one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A dialog's answer armed by a test ends with that test.
[assembly: Enterprise.Tests.Modal.EndPendingAnswers]
