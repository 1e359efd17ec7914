using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine: the engine's state is static, as Unity's is.
public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
    }
}
