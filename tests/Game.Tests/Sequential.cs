using Xunit;

// Tests share the game's static state (singletons, the Lua state): run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
