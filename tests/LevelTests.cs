/*
 * Runs level pieces, traps, lifts, levers, pickups, checkpoints, cameras and scenery through
 * frames of the simulated engine and checks positions, active flags, animator flags and sounds.
 * Most tests call Rig for a stage with a player and often move the player with the Player property
 * rather than walking, so a trigger is entered or left within a single frame. Timed behaviour is
 * mostly checked from both sides, once just before the expected moment and once just after. Tests
 * that need no player build their objects with Stage.Make and advance time with Engine.Run or
 * Engine.Step.
 */
using UnityEngine;
using Xunit;

public class LevelTests : World
{
    /// <summary>
    /// Reads and sets the player's world position; setting it moves the player in one jump,
    /// skipping the space in between.
    /// </summary>
    Vector3 Player
    {
        get { return stage.Player.transform.position; }
        set { stage.Player.transform.position = value; }
    }

    [Fact]
    public void FallingGroundDropsAfterTheWait()
    {
        Rig();
        GameObject ground = Thing("Falling", 0f, -0.7f, 1f, 0.5f, true);
        ground.AddComponent<Rigidbody2D>().isKinematic = true;
        // With timeBeforeFall 0.5 the ground is still kinematic at 0.4 s and falling by 0.6 s.
        ground.AddComponent<FallingGround>().timeBeforeFall = 0.5f;
        Play("-:0.4");
        Assert.True(ground.GetComponent<Rigidbody2D>().isKinematic);
        Play("-:0.2");
        Assert.False(ground.GetComponent<Rigidbody2D>().isKinematic);
    }

    [Fact]
    public void BreakingWallGoesASecondAfterTheTouch()
    {
        Rig();
        GameObject wall = Thing("Wood", 3f, 0f, 1f, 1f, false);
        wall.AddComponent<LostAbleWall>();
        AudioSource crack = GameObject.Find("Player/sound/WoodBreakSound").GetComponent<AudioSource>();
        // Half a second walking right takes the player into the wall at x 3; the wall still stands
        // 0.7 s after that and is gone, with WoodBreakSound playing, 0.4 s later.
        Play("D:0.5", "-:0.7");
        Assert.False(wall == null || crack.isPlaying);
        Play("-:0.4");
        Assert.True(wall == null && crack.isPlaying);
    }

    [Fact]
    public void HiddenWallShowsItsCopyWhenPassed()
    {
        Rig();
        GameObject trigger = Thing("Hidden", 5f, 0f, 1f, 1f, true);
        // Before the player arrives nothing is copied; once the player stands in the trigger, the
        // trigger is destroyed and an untagged copy appears where it was.
        trigger.AddComponent<lostWallRegen>();
        Play("-");
        Assert.Null(GameObject.Find("Hidden(Clone)"));
        Player = new Vector3(5f, 0f, 0f);
        Play("-");
        GameObject copy = GameObject.Find("Hidden(Clone)");
        Assert.True(trigger == null);
        Assert.Equal(("Untagged", new Vector3(5f, 0f, 0f)), (copy.tag, copy.transform.position));
    }

    [Fact]
    public void MovingSpikeSlidesOnAndItsTriggerPutsItBack()
    {
        Rig();
        GameObject spike = Thing("Spike", 1f, 0f, 1f, 1f, true);
        spike.AddComponent<SpikeMoving>();
        GameObject trigger = Thing("Reset", 20f, 0f, 1f, 1f, true);
        MovingSpikeTrigger reset = trigger.AddComponent<MovingSpikeTrigger>();
        reset.movingSpike = spike;
        reset.checkpointSpike = Stage.Make("Mark", null, -4f, 0f);
        // The spike slides right at about 3 units per second: x 1 → 4 in one second.
        Play("-:1");
        Assert.Equal(4f, spike.transform.position.x, 1);
        Player = new Vector3(20f, 0f, 0f);
        // The reset puts the spike on the Mark at x -4, and that frame's motion adds 0.06, giving
        // -3.94 and implying a 0.02 s frame; one second later it is at -0.94.
        Play("-");
        Assert.Equal(-3.94f, spike.transform.position.x, 2);
        Play("-:1");
        Assert.Equal(-0.94f, spike.transform.position.x, 2);
    }

    [Fact]
    public void TrapSpikesShowAndHideEachPeriod()
    {
        trapspike trap = Stage.Make("Trap", null, 0f, 0f).AddComponent<trapspike>();
        trap.spiking = Stage.Make("Spikes", null, 0f, 0f);
        trap.spikeSound = trap.gameObject.AddComponent<AudioSource>();
        trap.timing = 1f;
        // With timing 1 the spikes flip each second: on with their sound at 1.1 s, off at 2.1 s,
        // on again at 3.1 s.
        Engine.Run(1.1f);
        Assert.True(trap.spiking.activeSelf && trap.spikeSound.isPlaying);
        Engine.Run(1f);
        Assert.False(trap.spiking.activeSelf);
        Engine.Run(1f);
        Assert.True(trap.spiking.activeSelf);
    }

    [Fact]
    public void RocksFallFromEveryChild()
    {
        GameObject rocks = Stage.Make("Rocks", null, 0f, 10f);
        for (int i = 0; i < 2; i++)
        {
            // Two kinematic rocks at x 0 and 1, made under the Rocks object at y 10.
            Stage.Make("Rock" + i, rocks, i, 0f).AddComponent<Rigidbody2D>().isKinematic = true;
        }
        rocks.AddComponent<rockfall>();
        bool[] fell = new bool[2];
        // For 30 s the test looks once a second for a falling copy of each rock; any copy found
        // must sit at its rock's x, move freely and carry ObjectSelfDestroy, and fell records
        // which rocks have produced one.
        for (int n = 0; n < 30; n++)
        {
            Engine.Run(1f);
            for (int i = 0; i < 2; i++)
            {
                GameObject rock = GameObject.Find("Rock" + i + "(Clone)");
                if (rock != null)
                {
                    fell[i] = true;
                    Assert.Equal((float)i, rock.transform.position.x);
                    Assert.False(rock.GetComponent<Rigidbody2D>().isKinematic);
                    Assert.NotNull(rock.GetComponent<ObjectSelfDestroy>());
                }
            }
        }
        Assert.Equal(new[] { true, true }, fell);
    }

    [Fact]
    public void SlidingPlatesFollowTheirRulesAndCarryThePlayer()
    {
        Rig();
        slidingPlate[] plates = new slidingPlate[2];
        for (int i = 0; i < 2; i++)
        {
            // Plate 0 sits under the player and plate 1 ten units below; only plate 0 has
            // StartAndEnd.
            plates[i] = Thing("Plate" + i, 0f, -0.5f - 10 * i, 2f, 0.4f, true).AddComponent<slidingPlate>();
            plates[i].speed = 1;
            plates[i].time = 1;
            plates[i].StartAndEnd = i == 0;
            plates[i].Player = stage.Player;
        }
        // After one second the player rides plate 0 as its child, and plate 1 has moved 1 unit
        // right.
        Play("-:1");
        Assert.Same(plates[0].transform, stage.Player.transform.parent);
        Assert.Equal(1f, plates[1].transform.position.x, 1);
        Assert.Equal(1f, X, 1);
        Play("-:2");
        // Rounded readings at 3 and 5 s: plate 1 goes to -1 and back to 1, past where it began,
        // while plate 0 reads 1 at each check.
        Assert.Equal((1f, -1f), (Round(plates[0].transform.position.x), Round(plates[1].transform.position.x)));
        Play("-:2");
        Assert.Equal((1f, 1f), (Round(plates[0].transform.position.x), Round(plates[1].transform.position.x)));
        Player = new Vector3(30f, 0f, 0f);
        // Moved off the plate, the player is unparented within a frame.
        Play("-");
        Assert.Null(stage.Player.transform.parent);
    }

    /// <summary>
    /// Plate positions are compared only to the nearest whole unit.
    /// </summary>
    static float Round(float x)
    {
        return (float)System.Math.Round(x);
    }

    [Fact]
    public void LiftRisesWhileThePlateIsSteppedOnAndSinksAfter()
    {
        Rig();
        GameObject plate = Thing("Plate", 0f, -0.5f, 2f, 0.4f, true);
        lifting lift = plate.AddComponent<lifting>();
        lift.speedOfLift = 1f;
        lift.timeMax = 1f;
        lift.Lift = Stage.Make("Lift", null, 10f, 0f);
        lift.sound = Stage.Make("Sound", null, 0f, 0f);
        lift.gearsound = Stage.Make("Gear", null, 0f, 0f);
        // Stepping on presses the plate 0.1 down, to -0.6, and switches on both sounds.
        Play("-");
        Assert.Equal(-0.6f, plate.transform.position.y, 2);
        Assert.True(lift.sound.activeSelf && lift.gearsound.activeSelf);
        // Standing for 2.1 s more raises the Lift from 0 to 2 at speedOfLift 1, and the gear sound
        // stops.
        Play("-:2.1");
        Assert.Equal(2f, lift.Lift.transform.position.y, 1);
        Assert.False(lift.gearsound.activeSelf);
        Player = new Vector3(30f, 0f, 0f);
        // Leaving lets the plate back up to -0.5 and stops the sound; the Lift then sinks from 2
        // to 1 in one second.
        Play("-");
        Assert.Equal(-0.5f, plate.transform.position.y, 2);
        Assert.False(lift.sound.activeSelf);
        Play("-:1");
        Assert.Equal(1f, lift.Lift.transform.position.y, 1);
    }

    [Fact]
    public void LeverOpensTheGateThenWarpsThePlayer()
    {
        Rig();
        GameObject handle = Thing("Lever", 0f, 0f, 1f, 1f, true);
        handle.AddComponent<Animator>();
        lever pull = handle.AddComponent<lever>();
        pull.theplayer = stage.Player;
        pull.warpportal = Stage.Make("Portal", null, 40f, 5f).transform;
        pull.warpportal.position = new Vector3(40f, 5f, 3f);
        GameObject gate = Stage.Make("Gate", null, 5f, 0f);
        gate.AddComponent<AudioSource>();
        pull.Gate = gate.AddComponent<Animator>();
        // One frame passes, then P pressed while standing in the lever's trigger sets PullLever.
        Play("-", "P");
        Assert.True(handle.GetComponent<Animator>().GetBool("PullLever"));
        // 0.3 s later the gate plays its sound and gets leverPulled.
        Play("-:0.3");
        Assert.True(gate.GetComponent<AudioSource>().isPlaying && pull.Gate.GetBool("leverPulled"));
        Assert.Equal(0f, X);
        // A second on, the player is at the portal's x and y, 40 and 5, with z 0 instead of the
        // portal's 3.
        Play("-:1");
        Assert.Equal(new Vector3(40f, 5f, 0f), Player);
    }

    [Fact]
    public void EndLeverLoadsTheStageSelectWithTheRunTime()
    {
        Rig();
        GameObject handle = Thing("End", 0f, 0f, 1f, 1f, true);
        handle.AddComponent<Animator>();
        endstate end = handle.AddComponent<endstate>();
        end.theplayer = stage.Player;
        end.Gate = Stage.Make("Gate", null, 5f, 0f).AddComponent<Animator>();
        // The load comes between 1.2 and 1.3 s after the pull: before it stage is still 0, and
        // after it stage, TimeEndStage, isPlayingSound and the active scene take the values below.
        Play("-", "-", "P", "-:1.2");
        Assert.Equal(0, gamemaster.stage);
        Play("-:0.1");
        Assert.Equal((1, 1, 3), (gamemaster.stage, movement.TimeEndStage, Soundtrack.isPlayingSound));
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void InventoryTakesItemsIntoFreeSlotsAndTheLeverIsPlacedFromItsSlot()
    {
        Rig();
        Inventory inventory = stage.Player.GetComponent<Inventory>();
        // Two slots, the player's own first slot and a new Slot2 on the canvas, both marked empty.
        inventory.slots = new GameObject[] { inventory.slots[0], Stage.Make("Slot2", stage.Canvas, 0f, 0f) };
        inventory.isFull = new bool[2];
        GameObject button = Stage.Prefab("LeverButton");
        button.tag = "lever";
        PickUp[] items = new PickUp[3];
        for (int i = 0; i < 3; i++)
        {
            // Items lie at x 5, 10 and 15; the first carries the button tagged lever, the others
            // Gem1 and Gem2.
            items[i] = Thing("Item" + i, 5f + 5 * i, 0f, 0.5f, 0.5f, true).AddComponent<PickUp>();
            items[i].itemButton = i == 0 ? button : Stage.Prefab("Gem" + i);
            items[i].PickupSound = items[i].gameObject.AddComponent<AudioSource>();
        }
        GameObject place = Thing("LeverPlace", 20f, 0f, 1f, 1f, true);
        getLever placing = place.AddComponent<getLever>();
        placing.Lever = Stage.Make("Lever", null, 20f, 1f);
        placing.Lever.SetActive(false);
        // Standing on the first item takes it into the first free slot, plays its sound and
        // destroys it.
        Player = new Vector3(5f, 0f, 0f);
        Play("-");
        Assert.True(items[0] == null && items[0].PickupSound.isPlaying && inventory.isFull[0]);
        Assert.NotNull(GameObject.Find("Canvas/Slot/LeverButton(Clone)"));
        Player = new Vector3(10f, 0f, 0f);
        Play("-");
        // Gem1 fills Slot2; with both slots full, the item at 15 is left lying.
        Player = new Vector3(15f, 0f, 0f);
        Play("-");
        Assert.False(items[2] == null);
        Player = new Vector3(20f, 0f, 0f);
        // P at the LeverPlace uses the lever button: its clone leaves slot one, which is freed,
        // the Lever is shown and the place is hidden.
        Play("-", "P", "-");
        Assert.Null(GameObject.Find("Canvas/Slot/LeverButton(Clone)"));
        Assert.True(placing.Lever.activeSelf);
        Assert.False(place.activeSelf || inventory.isFull[0]);
        Assert.True(inventory.isFull[1]);
        // Back at x 15, Gem2 now fits into the freed first slot.
        Player = new Vector3(15f, 0f, 0f);
        Play("-");
        Assert.NotNull(GameObject.Find("Canvas/Slot/Gem2(Clone)"));
        Assert.NotNull(GameObject.Find("Canvas/Slot2/Gem1(Clone)"));
    }

    [Fact]
    public void GateSeesThePlayerInFront()
    {
        Rig();
        GameObject gate = Stage.Make("Gate", null, 3f, 0f);
        gateopen open = gate.AddComponent<gateopen>();
        gate.AddComponent<Animator>();
        open.playercheck = gate.transform;
        open.playerCheckRadius = 1f;
        open.whatIsPlayer = 1 << Stage.PlayerLayer;
        // The gate is at x 3 with a check radius of 1: the player at 0 is outside, at 2 inside,
        // and back at 0 outside again.
        Play("-");
        Assert.False(gate.GetComponent<Animator>().GetBool("playerfront"));
        Player = new Vector3(2f, 0f, 0f);
        Play("-");
        Assert.True(gate.GetComponent<Animator>().GetBool("playerfront"));
        Player = Vector3.zero;
        Play("-");
        Assert.False(gate.GetComponent<Animator>().GetBool("playerfront"));
    }

    [Fact]
    public void CheckpointOutlivesAReloadAndPlacesThePlayer()
    {
        Rig();
        Thing("Checkpoint", 5f, 1f, 1f, 1f, true).AddComponent<checkpoint>();
        GameObject gm = stage.GM;
        // Touching the checkpoint stores its own position, (5, 1, 0), not the player's.
        Player = new Vector3(5f, 0f, 3f);
        Play("-");
        Assert.Equal(new Vector3(5f, 1f, 0f), gm.GetComponent<gamemaster>().lastcheckpoint);
        // A reload to scene 2 destroys the player; after Rig builds again, the new stage's
        // gamemaster is gone while the first one is kept, and playpos puts the new player at the
        // stored checkpoint.
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        Play("-");
        Assert.True(stage.Player == null);
        Rig(s => s.Player.AddComponent<playpos>());
        Assert.True(stage.GM == null);
        Assert.Equal(new Vector3(5f, 1f, 0f), Player);
        // Setting the static stage to 1 makes the kept gamemaster destroy itself within a frame.
        gamemaster.stage = 1;
        Play("-");
        Assert.True(gm == null);

        respawnpoint respawn = Stage.Make("Respawn", null, 0f, 0f).AddComponent<respawnpoint>();
        respawn.player = body;
        respawn.Resposition = Stage.Make("Spot", null, -7f, 2f).transform;
        // respawn() moves the player to the Resposition spot, (-7, 2, 0).
        respawn.respawn();
        Assert.Equal(new Vector3(-7f, 2f, 0f), Player);
    }

    [Fact]
    public void LiftSignShowsWhileThePlayerIsInside()
    {
        Rig();
        // The sign's next object shows only while the player stands in its trigger at x 5.
        Niggavator sign = Thing("Call", 5f, 0f, 1f, 1f, true).AddComponent<Niggavator>();
        sign.Player = stage.Player;
        sign.next = Stage.Make("Next", null, 0f, 0f);
        Play("-");
        Assert.False(sign.next.activeSelf);
        Player = new Vector3(5f, 0f, 0f);
        Play("-");
        Assert.True(sign.next.activeSelf);
        Player = Vector3.zero;
        Play("-");
        Assert.False(sign.next.activeSelf);
    }

    [Fact]
    public void WarpKeysPutThePlayerInTheRooms()
    {
        Rig();
        WarpGod warp = Stage.Make("Warp", null, 0f, 0f).AddComponent<WarpGod>();
        warp.Player = stage.Player.transform;
        warp.room2 = Stage.Make("Room2", null, 20f, 0f).transform;
        warp.room7 = Stage.Make("Room7", null, 70f, 0f).transform;
        // Alpha1 held with Alpha3 puts the player at room2 (x 20); pressing Alpha8, then Alpha1
        // with Alpha8, puts the player at room7 (x 70).
        Play("Alpha1+Alpha3");
        Assert.Equal(20f, X);
        Play("Alpha8", "Alpha1+Alpha8");
        Assert.Equal(70f, X);
    }

    [Fact]
    public void CamerasFollowThePlayerAndShake()
    {
        Rig();
        camfollow follow = Stage.Make("Other Camera", null, 0f, 0f).AddComponent<camfollow>();
        follow.player = stage.Player.transform;
        follow.transform.position = new Vector3(0f, 0f, -5f);
        Player = new Vector3(3f, 2f, 0f);
        // The main camera follows to the player's x and y at z -10; camfollow does the same but
        // keeps its own z of -5.
        Play("-");
        Assert.Equal(new Vector3(3f, 2f, -10f), stage.Camera.transform.position);
        Assert.Equal(new Vector3(3f, 2f, -5f), follow.transform.position);
        // shakeTheCam sets camShake on the Animator of the camera child.
        GameObject.Find("Main Camera/Camera").GetComponent<camShake>().shakeTheCam();
        Assert.True(GameObject.Find("Main Camera/Camera").GetComponent<Animator>().GetBool("camShake"));
    }

    [Fact]
    public void ThunderFlashesInTurnAndStartsAgain()
    {
        thunder storm = Stage.Make("Storm", null, 0f, 0f).AddComponent<thunder>();
        storm.thunderLight = new GameObject[4];
        storm.thunderLightning = new bool[4];
        for (int i = 0; i < 4; i++)
        {
            storm.thunderLight[i] = Stage.Make("Light" + i, null, 0f, 0f);
            storm.thunderLightning[i] = true;
        }
        storm.timeDelay = 5f;
        // All four lights are flagged. Counting time from the start: at 0.04 s light 0 is on, at
        // 0.38 s light 1 replaces it, by 0.98 s light 3 is on with its flag cleared, and at 6.98
        // s, past the 5 s delay, a new round has set flag 3 again and cleared flag 0.
        Engine.Run(0.04f);
        Assert.True(storm.thunderLight[0].activeSelf && !storm.thunderLight[1].activeSelf);
        Engine.Run(0.34f);
        Assert.True(storm.thunderLight[1].activeSelf && !storm.thunderLight[0].activeSelf);
        Engine.Run(0.6f);
        Assert.True(storm.thunderLight[3].activeSelf && !storm.thunderLightning[3]);
        Engine.Run(6f);
        Assert.True(storm.thunderLightning[3] && !storm.thunderLightning[0]);
    }

    [Fact]
    public void AmbienceLightsPotionsBloodAndBoxes()
    {
        GameObject lamp = Stage.Make("Lamp", null, 0f, 0f);
        Animator lights = lamp.AddComponent<Animator>();
        lamp.AddComponent<lightRandom>();
        GameObject potion = Stage.Make("Potion", null, 0f, 1f);
        potionfloat bob = potion.AddComponent<potionfloat>();
        bob.amplitude = 0.2f;
        bob.speed = 2f;
        GameObject blood = Stage.Make("Blood", null, 0f, 0f);
        blood.AddComponent<bloodCountDown>();
        // A bare Stage with only ground and a box, without Rig.
        Stage level = new Stage();
        level.BuildGround();
        level.BuildBox();
        AudioSource landing = level.Box.GetComponent<Box>().boxsound.GetComponent<AudioSource>();
        // After 0.4 s exactly one of the three light flags is set, the potion bobs as 1 + 0.2
        // sin(2t) within 0.8 to 1.2, and the blood and the resting box are still quiet.
        Engine.Run(0.4f);
        Assert.Single(new[] { "light1", "light2", "light3" }, name => lights.GetBool(name));
        Assert.InRange(potion.transform.position.y, 0.8f, 1.2f);
        Assert.Equal(1f + 0.2f * Mathf.Sin(2f * Time.time), potion.transform.position.y, 4);
        Assert.False(blood == null || landing.isPlaying);
        Engine.Run(0.2f);
        // The blood is gone between 0.4 and 0.6 s.
        Assert.True(blood == null);
        // Lifted to y 5 for one frame and dropped back onto the ground, the box plays its landing
        // sound.
        level.Box.transform.position = new Vector3(-3f, 5f, 0f);
        Engine.Step();
        level.Box.transform.position = new Vector3(-3f, 0f, 0f);
        Engine.Step();
        Assert.True(landing.isPlaying);
    }
}
