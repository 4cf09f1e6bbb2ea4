using Xunit;

// The program's state is static (master data, the project DataSet), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
