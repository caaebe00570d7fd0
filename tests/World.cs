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

    protected Stage stage;
    protected Rigidbody2D body;
    protected Animator anim;

    // The player rig on the ground, with the level's parts asked for, after its first frames.
    protected Stage Rig(params System.Action<Stage>[] parts)
    {
        stage = new Stage();
        stage.BuildRig();
        stage.BuildGround();
        foreach (System.Action<Stage> part in parts)
        {
            part(stage);
        }
        body = stage.Player.GetComponent<Rigidbody2D>();
        anim = stage.Player.GetComponent<Animator>();
        Engine.Run(0.04f);
        return stage;
    }

    protected static void Play(params string[] steps)
    {
        foreach (string step in steps)
        {
            Program.Play(step);
        }
    }
}
