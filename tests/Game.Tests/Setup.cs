using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from an empty scene and fresh engine state.</summary>
public abstract class EngineTest
{
    protected EngineTest() { Host.Reset(); }
}
