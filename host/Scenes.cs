// The scenes of the build, as code that creates the objects, names, tags and field wiring that the
// inspector would hold (no scene files; art is a blank placeholder).
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The walls' inner faces stand at x = -End and x = End; the runners shuttle between them.</summary>
    public const float End = 20;
    const float Width = 12;

    public static void Register()
    {
        Engine.Register(0, "Splash", () => new GameObject("Splash").AddComponent<Jump>());
        Engine.Register(1, "StartScene", Menu);
        for (int i = 2; i <= 6; i++) Engine.Register(i, "Level" + (i - 1), Level);
    }

    static void Menu()
    {
        var menu = Obj("MenuScript").AddComponent<MenuScript>();
        menu.fillImg1 = Obj("Fill", menu.gameObject).AddComponent<Image>();
        menu.currentLevel = Label("Level", menu.gameObject);
        menu.filledImg1 = new Sprite { name = "Filled" };
        Btn("Play", null, menu.Play);
        Btn("Exit", null, menu.Exit);
        Obj("ADManage").AddComponent<ADManage>();
        var kefu = Btn("KeFu", null, () => AndroidTool.single.KeFu()).gameObject;
        var moreGame = Btn("MoreGame", null, () => AndroidTool.single.MoreGame()).gameObject;
        kefu.SetActive(false);
        moreGame.SetActive(false);
        AndroidTool.single.UpdateVersion(kefu, moreGame);
    }

    static void Level()
    {
        // The pads come before the floor, so that a runner over a pad is pushed up by the pad.
        Box("Pad", "SuperForce", new Vector3(End - 4, -0.5f, 3), new Vector3(4, 1, Width));
        Box("Pad", "SuperForce", new Vector3(4 - End, -0.5f, 3), new Vector3(4, 1, Width));
        Box("Floor", "Untagged", new Vector3(0, -0.5f, 3), new Vector3(2 * End + 2, 1, Width));
        Box("Wall", "Jump", new Vector3(End + 0.5f, 10, 3), new Vector3(1, 20, Width));
        Box("Wall", "Sliding", new Vector3(-End - 0.5f, 10, 3), new Vector3(1, 20, Width));
        // The runners turn inside these zones, so that each is entered once a lap.
        Box("SecondCheck", "Untagged", new Vector3(6 - End, 1, 3), new Vector3(12, 30, Width), true).AddComponent<SecondCheck>();
        Box("Finish", "Untagged", new Vector3(End - 6, 1, 3), new Vector3(12, 30, Width), true).AddComponent<Finish>();
        foreach (float x in new[] { 7 - End, 4 - End, End - 7, End - 4 })
            Box("Rank", "Rank", new Vector3(x, 1, 3), new Vector3(2 * (End - System.Math.Abs(x)), 30, Width), true).AddComponent<CheckPoints>();
        var zipEnd = Obj("ZipEnd");
        zipEnd.transform.position = new Vector3(14, 2.7f, 0);
        var zip = Box("ZipLine", "Untagged", new Vector3(6, 2.7f, 3), new Vector3(4, 0.8f, Width), true).AddComponent<ZipLine>();
        zip.endPositionTransfrom = zipEnd.transform;
        zip.speed = 3;
        Obj("RankingSystem").AddComponent<RankingSystem>().transform.position = new Vector3(0, 1, 3);

        var player = Runner("Player", "Player", 0, out var effect);
        var controller = player.AddComponent<PlayerController>();
        controller.runEffect = effect;
        controller.superJumpForce = 12;
        var gm = Obj("GameManager").AddComponent<GameManager>();
        gm.players = new[] { player, Computer("Red", 2, 8.4f), Computer("Blue", 4, 7.6f), Computer("Green", 6, 7.2f) };
        gm.firstWinner = gm.secondWinner = gm.thirdWinner = gm.fourthWinner = "";
        var cam = Obj("Main Camera").AddComponent<CamerController>();
        cam.player = player.transform;
        cam.offSet = new Vector3(0, 4, -8);
        Obj("EventSystem").AddComponent<EventSystem>();

        var canvas = Obj("Canvas").AddComponent<CanvasScript>();
        var hud = canvas.inGame = Obj("InGame", canvas.gameObject);
        var inGame = hud.AddComponent<InGame>();
        inGame.namesTxt = Enumerable.Range(1, 4).Select(i => Label("Rank" + i, hud)).ToArray();
        inGame.PauseBtn = Btn("Pause", hud, inGame.Pause).gameObject;
        inGame.PausePanel = Obj("PausePanel", hud, false);
        var pause = inGame.PausePanel.AddComponent<PausePanelView>();
        Btn("Resume", inGame.PausePanel, pause.Resume);
        Btn("Menu", inGame.PausePanel, pause.Menu);
        var buy = Btn("Buy", hud);
        buy.gameObject.AddComponent<Buy>().btnBuy = buy;
        canvas.btnSpeed = Btn("Speed", hud);
        canvas.speedNumber = Label("SpeedCount", canvas.btnSpeed.gameObject);

        var result = canvas.levelCompFail = Obj("Result", canvas.gameObject, false);
        var finish = result.AddComponent<LevelFinish>();
        finish.nameTxt1 = Label("First", result);
        finish.nameTxt2 = Label("Second", result);
        finish.nameTxt3 = Label("Third", result);
        finish.nameTxt4 = Label("Fourth", result);
        finish.currentLvl = Label("Level", result);
        finish.currentLvlImg = Obj("LevelImg", result).AddComponent<Image>();
        finish.currentLvlFilledImg = new Sprite { name = "LevelFilled" };
        Btn("Next", result, finish.Next);
        Btn("Exit", result, finish.exit);
        Btn("Home", result, result.AddComponent<EndSceneView>().MenuClick);
    }

    static GameObject Runner(string name, string tag, float z, out ParticleSystem effect)
    {
        var g = Obj(name);
        g.tag = tag;
        g.transform.position = new Vector3(0, 1, z);
        g.transform.eulerAngles = new Vector3(0, -90, 0);
        g.AddComponent<CharacterController>();
        g.AddComponent<Animator>();
        g.AddComponent<CharacterAnimations>();
        effect = Obj("RunEffect", g).AddComponent<ParticleSystem>();
        return g;
    }

    static GameObject Computer(string name, float z, float speed)
    {
        var g = Runner(name, "AIEnemy", z, out var effect);
        var ai = g.AddComponent<AIController>();
        ai.runEffect = effect;
        ai.speed = speed;
        return g;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject Box(string name, string tag, Vector3 center, Vector3 size, bool trigger = false)
    {
        var g = Obj(name);
        g.tag = tag;
        g.transform.position = center;
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return g;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static Button Btn(string name, GameObject parent, UnityAction onClick = null)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }
}
