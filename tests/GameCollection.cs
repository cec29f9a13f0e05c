using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The engine stand-in is one static world: tests that play the game run one at a time.
[CollectionDefinition ("Game", DisableParallelization = true)]
public class GameCollection
{
}
