using Xunit;

// Windows Forms under Mono is not safe for controls made on several threads at once, so the test
// classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
