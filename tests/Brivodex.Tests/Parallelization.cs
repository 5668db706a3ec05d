// Tests run one at a time: several parts start threads, timers and servers of their own, which a parallel run
// on a small machine starves.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
