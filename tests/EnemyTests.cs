/*
 * Drives enemy and hazard scripts through frames of the simulated engine and checks health,
 * velocity, animator flags and the clones they leave behind. Foe builds a body with an Animator on
 * the enemy layer, and Hits adds the Enemyhealth that hits can pass through. The tests then call
 * TakeDamage directly or punch with the player's keys. Hits sent through Enemyhealth reach the
 * enemy's own script later and, as the asserts show, cost it 10 whatever amount was passed. A
 * death is checked by the destroyed object comparing equal to null and by Blood, Item or Potion
 * clones found by name.
 */
using System.Collections.Generic;
using Pathfinding;
using TMPro;
using UnityEngine;
using Xunit;

public class EnemyTests : World
{
    /// <summary>
    /// The player's current health, which enemy attacks in these tests lower from 100.
    /// </summary>
    int Health => stage.Health.currentHealth;

    // An object with a body, an Animator and a 1 x 1 trigger, on the enemies' layer.
    static GameObject Foe(string name, float x)
    {
        GameObject go = Thing(name, x, 0f, 1f, 1f, true);
        go.layer = Stage.EnemyLayer;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        return go;
    }

    static Enemyhealth Hits(GameObject go, int health)
    {
        Enemyhealth hits = go.AddComponent<Enemyhealth>();
        hits.dazedtime = 0.5f;
        hits.health = health;
        hits.ob = go.GetComponent<Rigidbody2D>();
        hits.blood = Stage.Prefab("Blood");
        hits.item = Stage.Prefab("Item");
        return hits;
    }

    [Fact]
    public void SharedHitHandlerDazesAndDropsOnDeath()
    {
        GameObject foe = Foe("Foe", 0f);
        Enemyhealth hits = Hits(foe, 20);
        Engine.Step();
        hits.TakeDamage(10);
        Assert.Equal(10, hits.health);
        Assert.True(foe.GetComponent<Animator>().GetBool("takedamage"));
        // A dazed foe is held still: the 3 units/s set here reads zero a frame later.
        hits.ob.velocity = new Vector2(3f, 0f);
        Engine.Step();
        Assert.Equal(Vector2.zero, hits.ob.velocity);
        // With randlenght 0 the death drops an Item, and the second case below, with randlenght
        // 20, drops none, so both ends of the drop are pinned.
        hits.randlenght = 0f;
        hits.TakeDamage(10);
        Engine.Step();
        Assert.True(foe == null);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.NotNull(GameObject.Find("Item(Clone)"));

        Engine.Reset();
        // A foe that starts at 0 health dies on its first frame without any hit.
        Hits(Foe("Other", 0f), 0).randlenght = 20f;
        Engine.Step();
        Assert.Null(GameObject.Find("Other"));
        Assert.Null(GameObject.Find("Item(Clone)"));
    }

    [Fact]
    public void OrcPatrolsAndTurnsAtTheGroundAhead()
    {
        Rig(s => s.BuildOrc());
        // A solid ground-layer block at x 18, raised 1.5, stands ahead of the orc; after the first
        // second (x about 14) the orc has turned 180 degrees about y within 1.5 s.
        GameObject block = Stage.Make("Block", null, 18f, 1.5f);
        block.layer = Stage.GroundLayer;
        Stage.Solid(block, 1f, 1f, false);
        Play("-:1");
        Assert.Equal(14f, stage.Orc.transform.position.x, 0);
        Play("-:1.5");
        Assert.Equal(180f, stage.Orc.transform.eulerAngles.y, 1);
        float x = stage.Orc.transform.position.x;
        // Facing back, it loses 1 unit of x in 0.5 s, a patrol speed of 2 units per second.
        Play("-:0.5");
        Assert.Equal(x - 1f, stage.Orc.transform.position.x, 1);
    }

    [Fact]
    public void OrcSwingsHitsAfterADelayUnlessDazed()
    {
        Rig(s => s.BuildOrc(), s => s.Orc.transform.position = new Vector3(1.5f, 0f, 0f));
        OrcMove orc = stage.Orc.GetComponent<OrcMove>();
        // Placed 1.5 from the player, the orc is already attacking right after Rig, with orcatt
        // set and sound2 playing.
        Assert.True(orc.sound2.isPlaying);
        Assert.True(orc.anim.GetBool("orcatt"));
        Assert.Equal(100, Health);
        // The first swing lands within 0.7 s, taking 10 health and playing sound1.
        Play("-:0.7");
        Assert.Equal(90, Health);
        Assert.True(orc.sound1.isPlaying);
        Play("-:0.9");
        // A hit 1.6 s in, sent through Enemyhealth, takes the orc to 20 and puts off its next
        // swing: health still reads 90 a second later and drops to 80 only after another 1.2 s.
        stage.Orc.GetComponent<Enemyhealth>().TakeDamage(1);
        Play("-:1");
        Assert.Equal(90, Health);
        Assert.Equal(20, orc.health);
        Play("-:1.2");
        Assert.Equal(80, Health);

        // The orc's own TakeDamage takes the amount as given, 20 − 5 = 15, and sets dazing to 0.5;
        // the upward velocity set next is cleared by the following frame.
        orc.TakeDamage(5);
        Assert.Equal((15, 0.5f), (orc.health, orc.dazing));
        orc.ob.velocity = Vector2.up;
        Play("-");
        Assert.Equal(Vector2.zero, orc.ob.velocity);
    }

    [Fact]
    public void OrcDiesOnceFromThreePunchesAndMayDropAPotion()
    {
        Rig(s => s.BuildOrc(), s => s.Orc.transform.position = new Vector3(1.5f, 0f, 0f));
        // With randlenght -1 the death drops a Potion, as this test expects.
        stage.Orc.GetComponent<OrcMove>().randlenght = -1f;
        // Each J punch takes 10: two leave 10, so the orc began at 30 and the third kills it.
        Play("J", "J");
        Assert.Equal(10, stage.Orc.GetComponent<OrcMove>().health);
        Play("J");
        Assert.True(stage.Orc == null);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.NotNull(GameObject.Find("Potion(Clone)"));
    }

    [Fact]
    public void SlimeAttacksTakesHitsNextFrameAndMayDropAPotion()
    {
        Rig();
        // The slime sits 0.8 from the player and deals orcdam 15; 0.8 s of play takes the player
        // from 100 to 85.
        GameObject go = Foe("Slime", 0.8f);
        Enemyhealth hits = Hits(go, 100);
        Slime slime = go.AddComponent<Slime>();
        slime.health = 20;
        slime.orcdam = 15;
        slime.PH = stage.Health;
        slime.groundDetection = go.transform;
        slime.anim = go.GetComponent<Animator>();
        slime.ob = go.GetComponent<Rigidbody2D>();
        slime.delayAttack = 2f;
        slime.blood = Stage.Prefab("Blood");
        slime.potion = Stage.Prefab("Potion");
        slime.randlenght = 15f;
        Play("-:0.8");
        Assert.Equal(85, Health);
        // The hit shows on slime.health only after the next frame: 20 − 10 = 10.
        hits.TakeDamage(10);
        Play("-");
        Assert.Equal(10, slime.health);
        // Eighty copies made with 0 health carry randlenght 15 and die too, so the Potion lookup
        // below does not rest on this one slime alone.
        for (int i = 0; i < 80; i++)
        {
            Object.Instantiate(go).GetComponent<Slime>().health = 0;
        }
        hits.TakeDamage(10);
        Play("-", "-");
        Assert.True(go == null);
        Assert.NotNull(GameObject.Find("Potion(Clone)"));
    }

    [Fact]
    public void WizardShootsAHomingFireballAndDies()
    {
        Rig();
        GameObject fire = Stage.Prefab("Fireball");
        // The fireball prefab gets a 0.5 x 0.5 trigger and its fireBall script; values set on the
        // prefab carry into clones made later, which the second shot below relies on.
        Stage.Solid(fire, 0.5f, 0.5f, true);
        fireBall ball = fire.AddComponent<fireBall>();
        ball.speed = 5f;
        ball.fireBallTime = 2f;
        GameObject go = Foe("Wizard", 3f);
        Hits(go, 100);
        Wizard_Move wizard = go.AddComponent<Wizard_Move>();
        wizard.groundDetection = wizard.attackPos = go.transform;
        wizard.anim = go.GetComponent<Animator>();
        wizard.wizard = go.GetComponent<Rigidbody2D>();
        wizard.delayAttack = 2f;
        wizard.health = 20;
        wizard.fireBall = fire;
        wizard.potion = Stage.Prefab("Potion");
        wizard.randlenght = -1f;
        // A layer mask holding only the player's layer.
        wizard.Player = 1 << Stage.PlayerLayer;
        // Within 0.74 s the wizard at x 3 starts shooting, and its ball appears at (3, 0.5, 0).
        Play("-:0.74");
        Assert.True(wizard.anim.GetBool("shoot"));
        Assert.Equal(new Vector3(3f, 0.5f, 0f), GameObject.Find("Fireball(Clone)").transform.position);
        // 0.6 s later the ball has reached the player, taking 30 health, and is gone.
        Play("-:0.6");
        Assert.Equal(70, Health);
        Assert.Null(GameObject.Find("Fireball(Clone)"));
        // A still ball with a 1 s life: found 1.5 s on, gone after one more second.
        ball.speed = 0f;
        ball.fireBallTime = 1f;
        Play("-:1.5");
        Assert.NotNull(GameObject.Find("Fireball(Clone)"));
        Play("-:1");
        Assert.Null(GameObject.Find("Fireball(Clone)"));

        // Direct damage sets hurt and takes 5 at once; a hit through Enemyhealth takes 10 after
        // the next frame (15 → 5), and the one after kills.
        wizard.TakeDamage(5);
        Assert.True(wizard.anim.GetBool("hurt"));
        Assert.Equal(15, wizard.health);
        go.GetComponent<Enemyhealth>().TakeDamage(1);
        Play("-");
        Assert.Equal(5, wizard.health);
        go.GetComponent<Enemyhealth>().TakeDamage(1);
        Play("-", "-");
        Assert.True(go == null);
        Assert.NotNull(GameObject.Find("Potion(Clone)"));
    }

    [Fact]
    public void PathfindingOrcFollowsFacesJumpsAttacksAndCountsItsDeath()
    {
        Rig();
        GameObject go = Foe("Hunter", 5f);
        AIPath path = go.AddComponent<AIPath>();
        path.target = stage.Player.transform;
        path.maxSpeed = 2f;
        Enemy hunter = go.AddComponent<Enemy>();
        hunter.aipath = path;
        hunter.health = 20;
        hunter.dazedtime = 0.5f;
        // The attack point sits on the orc and the jump check 0.2 below it, both made under the
        // orc so they move with it.
        hunter.orcattackpos = Stage.Make("attack", go, 0f, 0f).transform;
        hunter.whatIsPlayer = 1 << Stage.PlayerLayer;
        hunter.attackradius = 1f;
        hunter.orcjumppo = Stage.Make("jump", go, 0f, -0.2f).transform;
        hunter.whatIsObstacle = 1 << Stage.GroundLayer;
        hunter.checkob = 0.1f;
        hunter.jumpdelay = 1f;
        hunter.ec = Stage.Make("Kills", null, 0f, 0f).AddComponent<enemycount>();
        hunter.potion = Stage.Prefab("Potion");
        hunter.randlenght = -1f;
        Hits(go, 100);
        // In the first second the orc jumps (velocity.y about 100) and, with the player at its
        // left, keeps localScale x at +5; later, with the player at its right, the scale reads -5.
        Play("-:1");
        Rigidbody2D ob = go.GetComponent<Rigidbody2D>();
        Assert.Equal(100f, ob.velocity.y, 1);
        Assert.Equal(new Vector3(5f, 5f, 5f), go.transform.localScale);
        Assert.True(go.GetComponent<Animator>().GetBool("orcwalk"));
        ob.velocity = Vector2.zero;
        go.transform.position = new Vector3(go.transform.position.x, 0f, 0f);
        // After the reset it walks toward the player at the origin, passing below x 2 within 1.5 s
        // with no jump, and jumps again in the following 0.5 s.
        Play("-:1.5");
        Assert.True(go.transform.position.x < 2f);
        Assert.Equal(0f, ob.velocity.y);
        Play("-:0.5");
        Assert.Equal(100f, ob.velocity.y, 1);
        ob.velocity = Vector2.zero;
        go.transform.position = new Vector3(-5f, 0f, 0f);
        Play("-");
        Assert.Equal(new Vector3(-5f, 5f, 5f), go.transform.localScale);
        // Half a unit from the player it sets orcatt.
        go.transform.position = new Vector3(-0.5f, 0f, 0f);
        Play("-");
        Assert.True(go.GetComponent<Animator>().GetBool("orcatt"));

        go.transform.position = new Vector3(1.5f, 0f, 0f);
        Play("J");
        Assert.Equal(10, hunter.health);
        ob.velocity = Vector2.zero;
        // From x 1.5, right of the player, TakeDamage(0) sets velocity (20, 4), pointing away from
        // the player.
        hunter.TakeDamage(0);
        Assert.Equal(new Vector2(20f, 4f), ob.velocity);
        // The 0.6 s outlasts the 0.5 s daze before the last punch; a frame later the orc is gone,
        // counted once in ec, and a Potion has dropped.
        Play("-:0.6", "J", "-");
        Assert.True(go == null);
        Assert.Equal(1, hunter.ec.count);
        Assert.NotNull(GameObject.Find("Potion(Clone)"));
    }

    [Fact]
    public void OrcAttackBoxHitsTheNamedPlayer()
    {
        Rig();
        // The 1 x 1 trigger at x 5 misses the player; moved onto the origin, it takes orcdam 15
        // within one frame.
        GameObject box = Stage.Make("AttackBox", null, 5f, 0f);
        Stage.Solid(box, 1f, 1f, true);
        orcattack attack = box.AddComponent<orcattack>();
        attack.thiss = stage.Player;
        attack.PH = stage.Health;
        attack.orcdam = 15;
        Play("-");
        Assert.Equal(100, Health);
        box.transform.position = Vector3.zero;
        Play("-");
        Assert.Equal(85, Health);
    }

    [Fact]
    public void OrgerDiesTwoSecondsAfterThePunchThatKillsIt()
    {
        Rig();
        GameObject go = Foe("Orger", 1.5f);
        orger orc = go.AddComponent<orger>();
        orc.orchealth = 10;
        // After 3 s the player's attackenemy routine is invoked directly; the orger reaches 0
        // health with orcdeath set, and is destroyed between 1.9 and 2.1 s later.
        Play("-:3");
        stage.Movement.Invoke("attackenemy", 0f);
        Play("-:1.9");
        Assert.Equal(0, orc.orchealth);
        Assert.True(go.GetComponent<Animator>().GetBool("orcdeath"));
        Assert.False(go == null);
        Play("-:0.2");
        Assert.True(go == null);
    }

    /// <summary>
    /// Records where each spawned copy starts; the list is static and outlives a test, so the test
    /// that reads it clears it first.
    /// </summary>
    class Spawned : MonoBehaviour
    {
        public static List<Vector3> places = new List<Vector3>();

        void Start()
        {
            places.Add(transform.position);
        }
    }

    [Fact]
    public void EndlessModeSpawnsOnARateAndCountsKills()
    {
        Spawned.places.Clear();
        GameObject enemy = Stage.Prefab("Enemy");
        enemy.AddComponent<Spawned>();
        enemyspawn spawner = Stage.Make("Spawner", null, 0f, 3f).AddComponent<enemyspawn>();
        spawner.enemy = enemy;
        spawner.spawnRate = 1f;
        Engine.Step();
        // Three copies start within 2.1 s at spawnRate 1, all at the spawner's height y 3 and with
        // x from -20 to 20.
        Engine.Run(2.1f);
        Assert.Equal(3, Spawned.places.Count);
        Assert.All(Spawned.places, p => Assert.True(p.y == 3f && p.x >= -20f && p.x <= 20f));

        GameObject kills = Stage.Make("Kills", null, 0f, 0f);
        TextMeshProUGUI text = kills.AddComponent<TextMeshProUGUI>();
        enemycount count = kills.AddComponent<enemycount>();
        // The text field is not public, so reflection points it at the TextMeshProUGUI.
        typeof(enemycount).GetField("text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(count, text);
        count.count = 3;
        Engine.Step();
        // Dropping the count from 3 to 1 shows "KILL: 1", but best keeps 3.
        count.count = 1;
        Engine.Step();
        Assert.Equal(("KILL: 1", 3), (text.text, count.best));
    }

    [Fact]
    public void KickHitsEnemiesAndBreakables()
    {
        GameObject kick = Stage.Make("Kick", null, 0f, 0f);
        Stage.Solid(kick, 1f, 1f, true);
        kick.AddComponent<kicking>();
        Enemyhealth hits = Hits(Foe("Foe", 5f), 100);
        GameObject crate = Foe("Crate", 5f);
        crate.layer = Stage.BreakableLayer;
        breakable wall = crate.AddComponent<breakable>();
        wall.health = 30;
        Engine.Step();
        // Both targets move into the kick trigger together; one frame takes 25 from the foe's
        // Enemyhealth (100 → 75) and 10 from the breakable (30 → 20).
        hits.transform.position = crate.transform.position = Vector3.zero;
        Engine.Step();
        Assert.Equal((75, 20), (hits.health, wall.health));
    }

    [Fact]
    public void BreakableWallBreaksAtZeroWithItsSound()
    {
        GameObject go = Stage.Make("Wood", null, 0f, 0f);
        breakable wall = go.AddComponent<breakable>();
        wall.health = 20;
        // The sound is on its own object, so it outlives the wall and is still playing after the
        // wall is destroyed.
        wall.sound = Stage.Make("Sound", null, 0f, 0f).AddComponent<AudioSource>();
        // Takedamage(10) leaves 10 and the wall stays; the second hit reaches 0 and the wall is
        // gone a frame later.
        wall.Takedamage(10);
        Engine.Step();
        Assert.False(go == null);
        wall.Takedamage(10);
        Engine.Step();
        Assert.True(go == null);
        Assert.True(wall.sound.isPlaying);
    }

    [Fact]
    public void BombTakesTenPerHitAndGoesOffAtZero()
    {
        GameObject go = Foe("Bomb", 2f);
        Enemyhealth hits = Hits(go, 100);
        BOMBFADING bomb = go.AddComponent<BOMBFADING>();
        bomb.health = 20;
        bomb.dazedtime = 0.5f;
        bomb.ob = go.GetComponent<Rigidbody2D>();
        bomb.White = Stage.Make("White", null, 0f, 0f);
        bomb.White.SetActive(false);
        bomb.Thunder = Stage.Make("Thunder", null, 0f, 0f);
        bomb.BOMBSOUND = Stage.Prefab("BombSound");
        Engine.Step();
        bomb.TakeDamage(5);
        // Direct damage takes 5, and dazing reads 1.5 though dazedtime is 0.5.
        Assert.Equal((15, 1.5f), (bomb.health, bomb.dazing));
        // Through Enemyhealth a hit costs 10 after the next frame (15 → 5), and the daze clears
        // the upward velocity.
        hits.TakeDamage(1);
        bomb.ob.velocity = Vector2.up;
        Engine.Step();
        Assert.Equal(5, bomb.health);
        Assert.Equal(Vector2.zero, bomb.ob.velocity);
        hits.TakeDamage(1);
        // Within 0.04 s of the killing hit the bomb is destroyed, White is shown, Thunder is
        // hidden and a BombSound clone sits at the bomb's x of 2.
        Engine.Run(0.04f);
        Assert.True(go == null);
        Assert.True(bomb.White.activeSelf);
        Assert.False(bomb.Thunder.activeSelf);
        Assert.Equal(2f, GameObject.Find("BombSound(Clone)").transform.position.x);
    }
}
