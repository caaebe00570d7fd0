/*
 * Drives the player rig through keyboard steps with Play and checks walking, running, jumping,
 * wall sliding, combat, carrying, dashing, stamina, health, the run timer and the death and pause
 * menus. Each test builds the rig with Rig, adding a wall, orc, box, spike or potion where needed.
 * Between steps it reads positions, velocities, Animator flags and the Health and Movement
 * components. The timer, stage and music state live in statics on movement, gamemaster and
 * Soundtrack, which World's constructor resets.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : World
{
    /// <summary>
    /// Current stamina on the player's Health component, the figure every cost below is measured
    /// against.
    /// </summary>
    int Stamina => stage.Health.currentStamina;

    [Fact]
    public void WalkRunAndTurn()
    {
        Rig();
        // One second of D moves 5 units; a second of LeftShift+D adds 10 more, to 15, and costs 2
        // stamina.
        Play("D:1");
        Assert.Equal(5f, X, 1);
        int stamina = Stamina;
        Play("LeftShift+D:1");
        Assert.Equal(15f, X, 1);
        Assert.Equal(stamina - 2, Stamina);
        // Facing left flips localScale.x negative and moves attackPos to the player's left.
        Play("A");
        Assert.True(stage.Player.transform.localScale.x < 0f);
        Assert.True(stage.Movement.attackPos.position.x < X);
    }

    [Fact]
    public void JumpCostsStaminaAndNeedsFive()
    {
        Rig();
        // Jumping needs 5 stamina: at 4 nothing happens, at 100 the jump gives an upward speed of
        // 10 and leaves 95.
        stage.Health.currentStamina = 4;
        Play("W");
        Assert.Equal(0f, body.velocity.y);
        stage.Health.currentStamina = 100;
        Play("W");
        Assert.Equal(10f, body.velocity.y);
        Assert.Equal(95, Stamina);
        Assert.True(stage.Movement.jump.isPlaying);
    }

    [Fact]
    public void WallSlideCapsTheFallAndWallJumpPushesOffOnce()
    {
        Rig(s => s.BuildWall());
        // At x = -8.8, holding A against the wall caps a fall of -20 at -2; W then pushes off to
        // (5, 10).
        stage.Player.transform.position = new Vector3(-8.8f, 2f, 0f);
        Engine.Press(KeyCode.A);
        Engine.Step();
        body.velocity = new Vector2(0f, -20f);
        Engine.Step();
        Assert.Equal(-2f, body.velocity.y);
        Play("W");
        Assert.Equal(new Vector2(5f, 10f), body.velocity);
        // A second W after the push-off must leave the -1 fall unchanged.
        body.velocity = new Vector2(0f, -1f);
        Play("W");
        Assert.Equal(-1f, body.velocity.y);
    }

    [Fact]
    public void PunchComboHitsEnemiesStepsTheAttacksAndResets()
    {
        Rig(s => s.BuildOrc());
        stage.Orc.transform.position = new Vector3(1.5f, 0f, 0f);
        Enemyhealth orc = stage.Orc.GetComponent<Enemyhealth>();
        int stamina = Stamina;
        // One punch takes the orc from 100 to 90, spawns Punch(Clone) and costs 10 stamina; two
        // more J presses reach attack3 and clear attack2, and 1.1 s idle resets the combo count
        // NumJ to 0.
        Play("J");
        Assert.Equal(90, orc.health);
        Assert.NotNull(GameObject.Find("Punch(Clone)"));
        Assert.Equal(stamina - 10, Stamina);
        Assert.True(anim.GetBool("attack1"));
        Play("J", "J");
        Assert.True(anim.GetBool("attack3"));
        Assert.False(anim.GetBool("attack2"));
        Play("-:1.1");
        Assert.False(anim.GetBool("attack3"));
        Assert.Equal(0, stage.Movement.NumJ);
    }

    [Fact]
    public void PunchDamagesBreakablesAndTheWallInReachWithoutMovingEnemies()
    {
        Rig(s => s.BuildWall(), s => s.BuildOrc());
        GameObject crate = Stage.Make("Crate", null, -10f, 0f);
        crate.layer = Stage.BreakableLayer;
        Stage.Solid(crate, 1f, 1f, false);
        crate.AddComponent<breakable>().health = 30;
        // Facing left at -8.5, one punch reaches both the wall and the crate at -10, taking each
        // from 30 to 20 for a single 10-stamina cost and setting camShake.
        stage.Player.transform.position = new Vector3(-8.5f, 0f, 0f);
        Play("A");
        int stamina = Stamina;
        Play("J");
        Assert.Equal(20, stage.Wall.GetComponent<breakable>().health);
        Assert.Equal(20, crate.GetComponent<breakable>().health);
        Assert.Equal(stamina - 10, Stamina);
        Assert.True(GameObject.Find("Main Camera/Camera").GetComponent<Animator>().GetBool("camShake"));
        // With the orc moved to -10.8, a punch takes it to 90 health and must leave it at -10.8.
        stage.Orc.transform.position = new Vector3(-10.8f, 0f, 0f);
        Play("J");
        Assert.Equal(10, stage.Wall.GetComponent<breakable>().health);
        Assert.Equal(90, stage.Orc.GetComponent<Enemyhealth>().health);
        Assert.Equal(-10.8f, stage.Orc.transform.position.x, 1);
    }

    [Fact]
    public void AirKickOncePerJumpWithoutStamina()
    {
        Rig();
        stage.Player.transform.position = new Vector3(0f, 3f, 0f);
        // At height 3 the first J is an air kick with animator layer 4 at full weight; a second J
        // must not change jk or stamina.
        Play("-", "J");
        Assert.True(anim.GetBool("jumpkick"));
        Assert.Equal(1f, anim.GetLayerWeight(4));
        int stamina = Stamina;
        Assert.Equal(0, stage.Movement.jk);
        Play("J");
        Assert.Equal(0, stage.Movement.jk);
        Assert.Equal(stamina, Stamina);
    }

    [Fact]
    public void BlockStopsDrainsAndIgnoresHits()
    {
        Rig();
        Engine.Press(KeyCode.D);
        Engine.Press(KeyCode.H);
        // The first 0.1 s lets blocking start before stamina is read; a second of blocking then
        // stops sideways motion, costs 2 stamina and turns away a 30-point hit.
        Engine.Run(0.1f);
        int stamina = Stamina;
        Engine.Run(1f);
        Assert.Equal(0f, body.velocity.x);
        Assert.True(anim.GetBool("block"));
        Assert.Equal(1f, anim.GetLayerWeight(3));
        Assert.Equal(stamina - 2, Stamina);
        stage.Health.Ptakedamage(30);
        Assert.Equal(100, stage.Health.currentHealth);
    }

    [Fact]
    public void CarryThrowAndDropABox()
    {
        Rig(s => s.BuildBox());
        stage.Player.transform.position = new Vector3(-2.5f, 0f, 0f);
        // After K near the box and a short walk right, the box is parented to holdpoint at its
        // position; K again throws it at speed 10 and costs 10 stamina.
        Play("-", "K", "D:0.2");
        Transform hold = stage.Movement.holdpoint;
        Assert.Same(hold, stage.Box.transform.parent);
        Assert.Equal(hold.position, stage.Box.transform.position);
        int stamina = Stamina;
        Play("K");
        Assert.Null(stage.Box.transform.parent);
        Assert.Equal(10f, stage.Box.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(stamina - 10, Stamina);

        Play("-:0.5");
        stage.Box.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        stage.Box.transform.position = stage.Player.transform.position;
        Play("-", "K");
        Assert.Same(hold, stage.Box.transform.parent);
        // With stamina set to 10 the held box is dropped on the next frame and stays put while the
        // player walks; dashing works again once stamina is restored.
        stage.Health.currentStamina = 10;
        Play("-");
        Assert.Null(stage.Box.transform.parent);
        Vector3 dropped = stage.Box.transform.position;
        Play("D:0.2");
        Assert.Equal(dropped, stage.Box.transform.position);
        stage.Health.currentStamina = 100;
        Play("Space");
        Assert.Equal(new Vector2(20f, 0f), body.velocity);
    }

    [Fact]
    public void TiredAtZeroStaminaThenRegenerates()
    {
        Rig();
        // At 0 stamina the player cannot move and is Tired; 2 s of rest must bring stamina to
        // between 10 and 20 and clear Tired.
        stage.Health.currentStamina = 0;
        Play("D:0.2");
        Assert.Equal(0f, X);
        Assert.True(anim.GetBool("Tired"));
        Assert.True(stage.Movement.tired.isPlaying);
        Play("-:2");
        Assert.InRange(Stamina, 10, 20);
        Assert.False(anim.GetBool("Tired"));
        staminabar bar = GameObject.Find("Canvas/StaminaBar").GetComponent<staminabar>();
        Assert.Equal(Stamina, bar.slider.value);
        // The stamina bar's fill colour is read from its gradient at stamina divided by 200.
        Assert.Equal(bar.gradient.Evaluate(Stamina / 200f), bar.fill.color);
        Play("D:1");
        Assert.True(X > 3f);
    }

    [Fact]
    public void DashSendsThePlayerFacingWayWithEchoes()
    {
        Rig();
        int stamina = Stamina;
        // A dash sets (20, 0), costs 20 stamina and disables Movement; pressing Space again 0.06 s
        // later costs nothing, and about 0.26 s after the dash Movement is back with the player
        // near x = 3.
        Play("Space");
        Assert.Equal(new Vector2(20f, 0f), body.velocity);
        Assert.Equal(stamina - 20, Stamina);
        Assert.True(stage.Dash.GetComponent<AudioSource>().isPlaying);
        Assert.False(stage.Movement.enabled);
        Play("-:0.06", "Space");
        Assert.Equal(stamina - 20, Stamina);
        Play("-:0.2");
        Assert.True(stage.Movement.enabled);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.Equal(3f, X, 0);
        Assert.NotNull(GameObject.Find("echo3(Clone)"));
        Play("-:1");
        Assert.Null(GameObject.Find("echo1(Clone)"));
        Assert.Null(GameObject.Find("echo3(Clone)"));

        // Facing left with 19 stamina, one short of the dash cost, Space must not move the player;
        // at 100 the dash goes left and echo1 is turned 180 degrees about y.
        Play("A", "-:1");
        stage.Health.currentStamina = 19;
        stage.Health.stamregening = 0;
        float x = X;
        Play("Space", "-:0.2");
        Assert.Equal(x, X);
        stage.Health.currentStamina = 100;
        Play("Space");
        Assert.Equal(new Vector2(-20f, 0f), body.velocity);
        Assert.Equal(180f, stage.Dash.GetComponent<DetectDirectionFollowPlayerThatMakesPlayerDash>().echo1.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void HitsInvincibilitySpikesPotionsAndDeath()
    {
        Rig(s => s.BuildOrc(), s => s.BuildSpike(), s => s.BuildPotion());
        stage.Orc.transform.position = new Vector3(1.5f, 0f, 0f);
        // The orc at 1.5 must hit the player to 90 within 0.8 s, after which a 10-point
        // Ptakedamage is ignored; the health bar uses health divided by 100, 0.9 here.
        Play("-:0.8");
        Assert.Equal(90, stage.Health.currentHealth);
        Assert.True(stage.Movement.hurt.isPlaying);
        Assert.True(anim.GetBool("ouch"));
        stage.Health.Ptakedamage(10);
        Assert.Equal(90, stage.Health.currentHealth);
        healthbar bar = GameObject.Find("Canvas/HealthBar").GetComponent<healthbar>();
        Assert.Equal(90f, bar.slider.value);
        Assert.Equal(bar.gradient.Evaluate(0.9f), bar.fill.color);

        // The spike takes 20 (90 to 70), and the potion heals 20 back to 90 and is destroyed.
        stage.Player.transform.position = stage.Spike.transform.position;
        Play("-");
        Assert.Equal(70, stage.Health.currentHealth);
        stage.Player.transform.position = stage.Potion.transform.position;
        Play("-");
        Assert.Equal(90, stage.Health.currentHealth);
        Assert.True(stage.Potion == null);

        // SPtakedamage of 90 from 90 kills the player on the next frame, playing death and
        // stopping the timer.
        stage.Health.SPtakedamage(90);
        Play("-");
        Assert.False(stage.Movement.isAlive);
        Assert.True(anim.GetBool("death"));
        Assert.False(movement.TimeCounting);
    }

    [Fact]
    public void DeathMenuShowsWhileDeadAndRestartCostsTenSeconds()
    {
        Rig();
        GameObject menu = GameObject.Find("Canvas/DeathMenu").GetComponent<Deathmenu>().deathmenuUI;
        Assert.False(menu.activeSelf);
        stage.Health.SPtakedamage(100);
        Play("-", "-");
        Assert.True(menu.activeSelf);
        // Restarting from the death menu adds 10 to TimeCount, 5 to 15, and destroys the player.
        movement.TimeCount = 5;
        menu.transform.parent.GetComponent<Deathmenu>().restartDth();
        Play("-");
        Assert.Equal(15, movement.TimeCount);
        Assert.True(stage.Player == null);
    }

    [Fact]
    public void RunTimerCountsSeconds()
    {
        Rig();
        // Rig already ran 0.04 s, so 3.1 s in all must show 3 whole seconds as "Time:3s".
        Play("-:3.06");
        Assert.Equal(3, movement.TimeCount);
        Assert.Equal("Time:3s", GameObject.Find("Canvas/Timer").GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void PauseFreezesThePlayerAndTimerAndExitGoesToTheMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        Engine.Step();
        Rig();
        Engine.Press(KeyCode.D);
        // Escape with D held opens the pause menu and disables Movement; 2 s paused must change
        // neither X nor TimeCount, and Escape again resumes walking and timing.
        Play("-:0.2", "Escape", "-:1.1");
        pause pausing = GameObject.Find("Canvas/Pause").GetComponent<pause>();
        Assert.True(pausing.pauseMenuUI.activeSelf);
        Assert.False(stage.Movement.enabled);
        float x = X;
        int time = movement.TimeCount;
        Play("-:2");
        Assert.Equal((x, time), (X, movement.TimeCount));
        Play("Escape", "-:0.2");
        Assert.False(pausing.pauseMenuUI.activeSelf);
        Assert.True(X > x);
        Assert.True(movement.TimeCounting);

        Play("Escape");
        movement.TimeEndStage = 40;
        Soundtrack.isPlayingSound = 3;
        // Exiting from the pause menu must set stage to 1, zero the sound state and TimeCount, and
        // load scene 0.
        pausing.exitgame();
        Play("-");
        Assert.Equal((1, 0, 0), (gamemaster.stage, Soundtrack.isPlayingSound, movement.TimeCount));
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        // A new rig after the exit must still open the pause menu on Escape.
        Rig();
        Play("Escape");
        Assert.True(GameObject.Find("Canvas/Pause").GetComponent<pause>().pauseMenuUI.activeSelf);
    }
}
