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

    // A root object at (x, y) with a box collider of that size.
    protected static GameObject Thing(string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject go = Stage.Make(name, null, x, y);
        Stage.Solid(go, width, height, trigger);
        return go;
    }

    protected float X => stage.Player.transform.position.x;

    protected static void Play(params string[] steps)
    {
        foreach (string step in steps)
        {
            Program.Play(step);
        }
    }
}
