// The parts keep their state in statics (Firm, Settings, the working directory) and open windows, so the
// test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
