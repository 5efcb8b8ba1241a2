// Builds in code what the scene files and prefabs would hold: the scenes "Loading", "Main", "Stage"
// and "Frenzy", the game's prefabs, and the layer matrix of the project settings. Missing art is a
// blank placeholder object.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    // Layers: the shot, the player, bubbles, bonuses and the shock flame.
    public const int ShotLayer = 8, PlayerLayer = 9, BubbleLayer = 10, BonusLayer = 11, FlameLayer = 12;

    public static readonly string[] BubbleTags = { "BigBubble", "MediumBubble", "SmallBubble", "SmallMediumBubble", "SmallestBubble" };
    static readonly float[] BubbleSizes = { 2f, 1.5f, 1f, 0.7f, 0.4f };
    static readonly float[] JumpHeights = { 4f, 4.5f, 3f, -0.6f, -2.5f };

    // The 25 stages, harder as they go: wave script, bubbles in view, hidden bubbles that the script
    // releases. B Big, M Medium, S Small, s SmallMedium, t Smallest, X BlastBubble, b a brick that
    // drops a bomb, f a brick that drops a freeze.
    static readonly string[] StageSpecs =
    {
        ":t:", ":s:", ":S:", "G4::tttt", ":M:", ":Sb:", ":Sf:", "S3::ssss", ":XSS:", "G2::tttttttt",
        ":B:", ":MM:", "S2::ssssssss", ":Mf:", ":BS:", "G4::SSSS", ":XMM:", ":Bb:", "S3::MMMM", ":BM:",
        ":t:", "G2::SSSSSSSS", ":s:", ":BBf:", ":ss:"
    };

    public static void Register()
    {
        Physics2D.IgnoreLayerCollision(BubbleLayer, BubbleLayer);
        Physics2D.IgnoreLayerCollision(BubbleLayer, BonusLayer);
        Physics2D.IgnoreLayerCollision(ShotLayer, PlayerLayer);
        Physics2D.IgnoreLayerCollision(ShotLayer, ShotLayer);
        Physics2D.IgnoreLayerCollision(ShotLayer, FlameLayer);
        Physics2D.IgnoreLayerCollision(BonusLayer, BonusLayer);
        Physics2D.IgnoreLayerCollision(BonusLayer, FlameLayer);
        Host.Register("Loading", Loading);
        Host.Register("Main", Menu);
        Host.Register("Stage", Stage);
        Host.Register("Frenzy", Frenzy);
    }

    static void Loading()
    {
        var ui = new GameObject("Loading UI").AddComponent<GameLoading>();
        ui.Loadingtext = Add<Text>("Loading Text", null);
        ui.LoadingSlider = Add<Slider>("Loading Slider", null);
        ui.LoadingSlider.maxValue = 100;
        var loading = new GameObject("Loading").AddComponent<Loading>();
        loading._GameManger = Prefab("GameManager");
        loading._GameManger.AddComponent<GameManger>();
        loading._Music = Prefab("Music");
        loading._Music.AddComponent<AudioSource>();
        loading._Music.AddComponent<SoundManager>().MasterMusic = new AudioMixer { name = "Master Mixer" };
    }

    static void Menu()
    {
        var menu = new GameObject("Main Menu").AddComponent<MainMenu>();
        menu.AllInOneShotRecordText = Add<Text>("All In One Shot Record", null);
        menu.FrenzyRecordText = Add<Text>("Frenzy Record", null);
    }

    static void Stage()
    {
        var p = new Prefabs();
        var go = new GameObject("Stage UI") { tag = "StageUI" };
        go.AddComponent<AudioSource>();
        var ui = go.AddComponent<StageUI>();
        ui.Stages = Enumerable.Range(0, StageSpecs.Length).Select(i => StagePrefab(i, p)).ToArray();
        Controls(ui);
        ui.LevelTimer = Add<Text>("Level Timer", ui.PlayPanel);
        ui.TimeBonus = Add<Text>("Time Bonus", ui.PlayPanel);
        ui.TimeBonus.enabled = false;
        ui.CurrentStage = Add<Text>("Current Stage", ui.PlayPanel);
        Panels(ui);
        ui.NextButton = Panel("Next Button", true, ui.GameCompletePanel);
        PlayArea(p);
    }

    static void Frenzy()
    {
        var p = new Prefabs();
        var go = new GameObject("Frenzy UI") { tag = "FrenzyUI" };
        go.AddComponent<AudioSource>();
        var ui = go.AddComponent<FrenzyUI>();
        Controls(ui);
        ui.Level = Add<Slider>("Level", ui.PlayPanel);
        ui.Level.maxValue = 100;
        ui.CurrentLevelText = Add<Text>("Current Level", ui.PlayPanel);
        ui.CurrentLevelText.text = "Level : 1/25";
        ui.RemainingLifesText = Add<Text>("Remaining Lifes", ui.PlayPanel);
        ui.RemainingLifesText.text = "*1";
        ui.TimerText = Add<Text>("Timer", ui.PlayPanel);
        ui.TimerText.enabled = false;
        Panels(ui);
        var spawn = new GameObject("Spawn Manager").AddComponent<SpawnManager>();
        spawn.Bubbles = p.Bubbles.Take(3).ToArray();
        spawn.Bonuses = new[] { p.Life, p.Bomb, p.Freeze };
        PlayArea(p);
    }

    // The sound controls and move buttons on the play panel, which StageUI and FrenzyUI both have.
    static void Controls(dynamic ui)
    {
        ui.MasterMusic = new AudioMixer { name = "Master Mixer" };
        ui.SoundOn = new Sprite { name = "Sound On" };
        ui.SoundOff = new Sprite { name = "Sound Off" };
        GameObject play = ui.PlayPanel = Panel("Play Panel", true);
        ui.FireText = Panel("Fire Text", false, play);
        ui.Leftbtn = Btn("Left Button", play);
        ui.Rightbtn = Btn("Right Button", play);
        ui.Sound = Btn("Sound Button", play);
    }

    // The hidden panels that StageUI and FrenzyUI both have.
    static void Panels(dynamic ui)
    {
        GameObject over = ui.GameOverPanel = Panel("Game Over Panel", false);
        ui.ResumeButton = Panel("Resume Button", false, over);
        ui.GameCompletePanel = Panel("Game Complete Panel", false);
        ui.PausePanel = Panel("Pause Panel", false);
        GameObject reward = ui.RewardedOrNotPanel = Panel("Rewarded Or Not Panel", false);
        ui.RewardedImage = Panel("Rewarded Image", false, reward);
        ui.NotRewardedImage = Panel("Not Rewarded Image", false, reward);
        ui.AdResponseText = Add<Text>("Ad Response Text", reward).gameObject;
    }

    // The player, floor, walls and ceiling.
    static void PlayArea(Prefabs p)
    {
        var player = Body("Player", "Player", PlayerLayer, 0, -4, 0.8f, 1f, null);
        player.GetComponent<Rigidbody2D>().isKinematic = true;
        player.AddComponent<Player>().Shot = p.Shot;
        Box("Floor", 0, -5, 30, 1);
        Box("Ceiling", 0, 6, 30, 1);
        Box("Left Wall", -9.5f, 0, 1, 20);
        Box("Right Wall", 9.5f, 0, 1, 20);
    }

    static GameObject StagePrefab(int index, Prefabs p)
    {
        var root = Prefab("Stage " + (index + 1));
        root.AddComponent<LevelTimer>();
        var spec = StageSpecs[index].Split(':');
        // A single piece stands at x 3; stage 1's bubble bounces there in place.
        for (int i = 0; i < spec[1].Length; i++)
        {
            float x = spec[1].Length == 1 ? 3 : -6 + 12f * i / (spec[1].Length - 1);
            var item = Instantiate(p.Piece(spec[1][i]), root, x, spec[1][i] == 'b' || spec[1][i] == 'f' ? 0.5f : 2);
            if (index == 0)
                item.GetComponent<BubblesMovement>().Xspeed = 0;
        }
        var hidden = spec[2].Select((c, i) => Instantiate(p.Piece(c), root, -6 + 12f * i / Math.Max(1, spec[2].Length - 1), 3)).ToArray();
        foreach (var bubble in hidden)
            bubble.SetActive(false);
        if (spec[0] == "G2")
            root.AddComponent<GreenLevel_2>()._bubbles = hidden;
        else if (spec[0] == "G4")
            root.AddComponent<GreenLevel_4>()._bubbles = hidden;
        else if (spec[0] == "S2")
            root.AddComponent<Stage2>()._bubbles = hidden;
        else if (spec[0] == "S3")
            root.AddComponent<Stage3>()._bubbles = hidden;
        return root;
    }

    static GameObject Instantiate(GameObject original, GameObject parent, float x, float y)
    {
        var copy = UnityEngine.Object.Instantiate(original, new Vector3(x, y, 0), Quaternion.identity);
        copy.name = original.name;
        copy.transform.parent = parent.transform;
        return copy;
    }

    // The game's prefabs, made anew with each scene.
    class Prefabs
    {
        public readonly GameObject[] Bubbles;
        public readonly GameObject Blast, Shot, Life, Bomb, Freeze, BombBrick, FreezeBrick;

        public Prefabs()
        {
            Bubbles = Enumerable.Range(0, 5).Select(i => Bubble(BubbleTags[i], BubbleSizes[i], JumpHeights[i])).ToArray();
            var flame = Body("Shock Flame", "Untagged", FlameLayer, 0, 0, 1, 1, Prefab("Shock Flame"));
            flame.GetComponent<Rigidbody2D>().isKinematic = true;
            flame.AddComponent<DestroyOnHitWithShockFlame>();
            Blast = Bubble("BlastBubble", 1f, 2f);
            Blast.AddComponent<DropAnyBonusFromBreakableTile>().BonusToDrop = flame;
            var particle = Prefab("Particle");
            particle.AddComponent<DestroyHimself>();
            Shot = Body("Shot", "Fire", ShotLayer, 0, 0, 0.2f, 0.6f, Prefab("Shot"));
            Shot.GetComponent<Rigidbody2D>().gravityScale = 0;
            var fire = Shot.AddComponent<FireController>();
            fire.speed = 12;
            fire.SplitBubble = Bubbles;
            fire.particle = particle;
            Life = Bonus<Bonuses>("Extra Life");
            Bomb = Bonus<Bomb>("Bomb");
            Bomb.GetComponent<Bomb>().Bubble = Bubbles;
            Freeze = Bonus<TimerBonus>("Freeze");
            BombBrick = Brick("Bomb Brick", Bomb);
            FreezeBrick = Brick("Freeze Brick", Freeze);
        }

        public GameObject Piece(char c) =>
            c == 'X' ? Blast : c == 'b' ? BombBrick : c == 'f' ? FreezeBrick : Bubbles["BMSst".IndexOf(c)];

        static GameObject Bubble(string tag, float size, float jumpHeight)
        {
            var go = Body(tag, tag, BubbleLayer, 0, 0, size, size, Prefab(tag));
            var movement = go.AddComponent<BubblesMovement>();
            movement.Xspeed = 2;
            movement.JumpHeight = jumpHeight;
            return go;
        }

        static GameObject Bonus<T>(string name) where T : Component
        {
            var go = Body(name, "Untagged", BonusLayer, 0, 0, 0.6f, 0.6f, Prefab(name));
            go.AddComponent<T>();
            var movement = go.AddComponent<BonusesMovement>();
            movement.Xspeed = 1.5f;
            movement.Yspeed = 2;
            go.AddComponent<DestroyBonusesIfNotPick>();
            go.AddComponent<AudioSource>();
            go.AddComponent<SpriteRenderer>();
            return go;
        }

        static GameObject Brick(string name, GameObject bonus)
        {
            var go = Box(name, 0, 0, 1.5f, 0.5f, Prefab(name));
            go.tag = "BreakableBrick";
            go.AddComponent<DropAnyBonusFromBreakableTile>().BonusToDrop = bonus;
            return go;
        }
    }

    static GameObject Prefab(string name) => Host.Prefab(new GameObject(name));

    static GameObject Box(string name, float x, float y, float w, float h, GameObject go = null)
    {
        go ??= new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        return go;
    }

    static GameObject Body(string name, string tag, int layer, float x, float y, float w, float h, GameObject go)
    {
        go = Box(name, x, y, w, h, go);
        go.tag = tag;
        go.layer = layer;
        go.AddComponent<Rigidbody2D>();
        return go;
    }

    static GameObject Panel(string name, bool active, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component => Panel(name, true, parent).AddComponent<T>();

    static Button Btn(string name, GameObject parent)
    {
        var button = Add<Button>(name, parent);
        button.gameObject.AddComponent<Image>();
        return button;
    }
}
