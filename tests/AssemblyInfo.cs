// The parts keep process-wide state (connector and rule caches, the records store), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
