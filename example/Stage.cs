// The host's part of the first level: builds its objects as the level's scene would wire them,
// with the names, tags and layers that the scripts look up and plain values where the inspector
// would set them. The scene itself is not in this repo.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Stage
{
    public const int GroundLayer = 8;
    public const int WallLayer = 9;
    public const int EnemyLayer = 10;
    public const int PlayerLayer = 11;
    public const int FacingLayer = 13;
    public const int BreakableLayer = 15;

    public GameObject Camera;
    public GameObject Player;
    public movement Movement;
    public playerhealth Health;
    public GameObject Dash;
    public GameObject Canvas;
    public GameObject GM;
    public GameObject Ground;
    public GameObject Wall;
    public GameObject Orc;
    public GameObject Box;
    public GameObject Spike;
    public GameObject Potion;

    public static Stage Build()
    {
        Stage stage = new Stage();
        stage.BuildRig();
        stage.BuildLevel();
        return stage;
    }

    // The camera, the canvas, the player, its dash and the gamemaster.
    public void BuildRig()
    {
        Camera = Make("Main Camera", null, 0f, 0f);
        Camera.transform.position = new Vector3(0f, 0f, -10f);
        GameObject lens = Make("Camera", Camera, 0f, 0f);
        lens.AddComponent<camShake>().Cam = lens.AddComponent<Animator>();

        Canvas = Make("Canvas", null, 0f, 0f);
        GameObject slot = Make("Slot", Canvas, 0f, 0f);
        GameObject healthBar = Make("HealthBar", Canvas, 0f, 0f);
        healthbar hb = healthBar.AddComponent<healthbar>();
        hb.slider = healthBar.AddComponent<Slider>();
        hb.fill = healthBar.AddComponent<Image>();
        hb.gradient = Colours();
        GameObject staminaBar = Make("StaminaBar", Canvas, 0f, 0f);
        staminabar sb = staminaBar.AddComponent<staminabar>();
        sb.slider = staminaBar.AddComponent<Slider>();
        sb.fill = staminaBar.AddComponent<Image>();
        sb.gradient = Colours();
        GameObject timer = Make("Timer", Canvas, 0f, 0f);
        timer.AddComponent<TextMeshProUGUI>();
        timer.AddComponent<Times>();
        GameObject pausing = Make("Pause", Canvas, 0f, 0f);
        pausing.AddComponent<pause>().pauseMenuUI = Make("PauseMenu", pausing, 0f, 0f);
        pausing.GetComponent<pause>().pauseMenuUI.SetActive(false);
        GameObject dying = Make("DeathMenu", Canvas, 0f, 0f);
        Deathmenu death = dying.AddComponent<Deathmenu>();
        death.deathmenuUI = Make("DeathMenuUI", dying, 0f, 0f);
        Make("Canvas1", null, 0f, 0f);

        Player = Make("Player", null, 0f, 0f);
        Player.tag = "Player";
        Player.layer = PlayerLayer;
        Player.AddComponent<Rigidbody2D>();
        Solid(Player, 1f, 1f, false);
        Player.AddComponent<Animator>();
        Movement = Player.AddComponent<movement>();
        death.mv = Movement;
        Inventory inventory = Player.AddComponent<Inventory>();
        inventory.slots = new GameObject[] { slot };
        inventory.isFull = new bool[1];
        Health = Make("player", Player, 0f, 0f).AddComponent<playerhealth>();
        Health.maxHealth = 100;
        Health.maxStamina = 200;
        Health.HB = hb;
        Health.SB = sb;
        Health.invincible = 1f;
        Health.stamregendelay = 0.5f;
        Health.stamregening = 5;

        movement m = Movement;
        m.walkSpeed = 5f;
        m.runSpeed = 10f;
        m.jumpHigh = 10f;
        m.Punch = Prefab("Punch");
        m.groundCheck = Make("groundCheck", Player, 0f, -0.5f).transform;
        m.checkRadius = 0.2f;
        m.whatIsGround = 1 << GroundLayer;
        m.WallCheck = Make("WallCheck", Player, 0.5f, 0f).transform;
        m.WeckRadius = 0.2f;
        m.whatIsWall = 1 << WallLayer;
        m.slidingspeed = 2f;
        m.xWallforce = 5f;
        m.yWallforce = 10f;
        m.wallJumpime = 0.3f;
        m.maxComboDelay = 1f;
        m.attackPos = Make("attackPos", Player, 1f, 0f).transform;
        m.whatIsEnemy = 1 << EnemyLayer;
        m.wallbreak = 1 << BreakableLayer;
        m.damage = 10;
        m.attackX = 1.5f;
        m.attackY = 1f;
        m.stamdelays = 0.5f;
        m.PH = Health;
        m.Active = 1f;
        m.holdpoint = Make("holdpoint", Player, 0f, 1f).transform;
        m.throwspeed = 10f;
        GameObject facing = Make("facing", Player, 0.6f, 0f);
        facing.layer = FacingLayer;
        Solid(facing, 0.2f, 0.2f, true);
        GameObject sound = Make("sound", Player, 0f, 0f);
        m.tired = sound.AddComponent<AudioSource>();
        m.attack1 = sound.AddComponent<AudioSource>();
        m.attack2 = sound.AddComponent<AudioSource>();
        m.attack3 = sound.AddComponent<AudioSource>();
        m.attack4 = sound.AddComponent<AudioSource>();
        m.attack5 = sound.AddComponent<AudioSource>();
        m.hit = sound.AddComponent<AudioSource>();
        m.hurt = sound.AddComponent<AudioSource>();
        m.jump = sound.AddComponent<AudioSource>();
        m.run = sound.AddComponent<AudioSource>();
        m.walk = sound.AddComponent<AudioSource>();
        Make("WoodBreakSound", sound, 0f, 0f).AddComponent<AudioSource>();
        Camera.AddComponent<CAMFOLLOW>().player = Player.transform;

        Dash = Make("Direction[followingToPlayer]&Dash", null, 0f, 0f);
        DetectDirectionFollowPlayerThatMakesPlayerDash dash = Dash.AddComponent<DetectDirectionFollowPlayerThatMakesPlayerDash>();
        dash.DetectToRight = Make("DetectToRight", Dash, 0.6f, 0f).transform;
        dash.DetectToLeft = Make("DetectToLeft", Dash, -0.6f, 0f).transform;
        dash.CharacterFacing = 1 << FacingLayer;
        dash.radius = 0.2f;
        dash.Dashsound = Dash.AddComponent<AudioSource>();
        dash.echo1 = Prefab("echo1");
        dash.echo2 = Prefab("echo2");
        dash.echo3 = Prefab("echo3");
        dash.DashSpeed = 20f;
        dash.DashTime = 1f;
        dash.PlayerToFollow = Player;

        GM = Make("GM", null, 0f, 0f);
        GM.tag = "GM";
        GM.AddComponent<gamemaster>();
    }

    // The ground, a wall to slide on, an orc, a box, a spike and a health potion.
    public void BuildLevel()
    {
        BuildGround();
        BuildWall();
        BuildOrc();
        BuildBox();
        BuildSpike();
        BuildPotion();
    }

    public void BuildGround()
    {
        Ground = Make("Ground", null, 0f, -1f);
        Ground.tag = "ground";
        Ground.layer = GroundLayer;
        Solid(Ground, 100f, 1f, false);
    }

    public void BuildWall()
    {
        Wall = Make("Wall", null, -10f, 2f);
        Wall.layer = WallLayer;
        Solid(Wall, 1f, 6f, false);
        breakable wallHealth = Wall.AddComponent<breakable>();
        wallHealth.health = 30;
        wallHealth.sound = Wall.AddComponent<AudioSource>();
    }

    public void BuildOrc()
    {
        GameObject blood = Prefab("Blood");
        blood.AddComponent<bloodCountDown>();
        GameObject drop = MakePotion("Potion");
        Engine.Prefab(drop);

        Orc = Make("Orc", null, 12f, 0f);
        Orc.layer = EnemyLayer;
        Rigidbody2D body = Orc.AddComponent<Rigidbody2D>();
        Solid(Orc, 2f, 1f, true);
        Animator anim = Orc.AddComponent<Animator>();
        Orc.AddComponent<AudioSource>();
        Orc.AddComponent<AudioSource>();
        Enemyhealth hits = Orc.AddComponent<Enemyhealth>();
        hits.dazedtime = 0.5f;
        hits.health = 100;
        hits.blood = blood;
        hits.item = drop;
        hits.randlenght = 15f;
        hits.ob = body;
        OrcMove orc = Orc.AddComponent<OrcMove>();
        orc.speed = 2f;
        orc.health = 30;
        orc.orcdam = 10;
        orc.PH = Health;
        orc.groundDetection = Make("groundDetection", Orc, 1.5f, 1.5f).transform;
        orc.whatIsGround = 1 << GroundLayer;
        orc.anim = anim;
        orc.delayAttack = 1.5f;
        orc.ob = body;
        orc.dazedtime = 0.5f;
        orc.randlenght = 15f;
        orc.potion = drop;
        orc.blood = blood;
    }

    public void BuildBox()
    {
        Box = Make("Box", null, -3f, 0f);
        Box.tag = "box";
        Box.AddComponent<Rigidbody2D>();
        Solid(Box, 1f, 1f, false);
        Solid(Box, 1.6f, 1.6f, true);
        Box.AddComponent<Box>().boxsound = Make("BoxSound", Box, 0f, 0f);
        Box.GetComponent<Box>().boxsound.AddComponent<AudioSource>();
    }

    public void BuildSpike()
    {
        Spike = Make("Spike", null, -6f, 0f);
        Solid(Spike, 1f, 0.5f, true);
        spike hurt = Spike.AddComponent<spike>();
        hurt.ph = Health;
        hurt.damage = 20;
    }

    public void BuildPotion()
    {
        Potion = MakePotion("Potion");
        Potion.transform.position = new Vector3(-8f, 0f, 0f);
    }

    GameObject MakePotion(string name)
    {
        GameObject potion = Make(name, null, 0f, 0f);
        Solid(potion, 0.5f, 0.5f, true);
        healthpotion heal = potion.AddComponent<healthpotion>();
        heal.healthregen = 20;
        heal.ph = Health;
        heal.theplayer = Player;
        potionfloat bob = potion.AddComponent<potionfloat>();
        bob.amplitude = 0.2f;
        bob.speed = 2f;
        return potion;
    }

    // A new object at (x, y) under parent, or at the root when parent is null.
    public static GameObject Make(string name, GameObject parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    public static BoxCollider2D Solid(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    // A sprite taken out of the world, as a prefab asset is.
    public static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>();
        Engine.Prefab(go);
        return go;
    }

    // Red when empty, green when full.
    static Gradient Colours()
    {
        Gradient gradient = new Gradient();
        gradient.colorKeys = new GradientColorKey[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.green, 1f) };
        return gradient;
    }
}
