using Xunit;

// The tests share the program's settings file, the message loop and the stand-ins' ports.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
