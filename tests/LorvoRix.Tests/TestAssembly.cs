using Xunit;

// The tests share the device stand-ins, the configuration files the ConfigCreators write and the
// serial device's reply timing: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
