using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and the scripts' static fields at their first values.
public abstract class World
{
    protected World()
    {
        Engine.Reset();
        movement.TimeCount = 0;
        movement.TimeCounting = true;
        movement.isCount = true;
        movement.TimeEndStage = 0;
        gamemaster.stage = 0;
        Soundtrack.isPlayingSound = 0;
        pause.GameIsPause = false;
    }

    protected static void Play(params string[] steps)
    {
        foreach (string step in steps)
        {
            Program.Play(step);
        }
    }
}
