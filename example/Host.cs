// The start: plays the engine's part. Builds the five scenes as their scene files would, loads scene 0,
// then reads typed commands: tap NAME, back, wait SECONDS, show, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Boot();
        while (Command(Console.ReadLine())) { }
    }

    public static void Boot()
    {
        // Clearing the list first lets tests call Boot again and get a fresh set of scenes.
        Engine.scenes.Clear();
        // Indexes are fixed by this order: 0 Splash, 1 Levels, 2 Game, 3 Start, 4 Loading;
        // LoadLevel(int) and the tests' Before(scene) rely on them.
        Engine.scenes.AddRange(new (string, Action)[] {
            ("Splash", () => Obj("Loading").AddComponent<Loading>().lvl = 3),
            ("Levels", Levels), ("Game", Game), ("Start", Start), ("Loading", LoadingScene) });
        Application.LoadLevel(0);
        // The first frame builds scene 0 and runs its Awake and Start; a scene change requested
        // then is built and started in the second frame, which is how the boot test finds Start
        // open.
        Engine.Frame();
        Engine.Frame();
    }

    public static bool Command(string line)
    {
        // A null line, as at the end of input, counts as quit; splitting into at most two words
        // keeps names with spaces whole, so "tap Level 2" taps "Level 2".
        var words = (line ?? "quit").Trim().Split(' ', 2);
        if (words[0] == "quit") return false;
        // Tap without a name, wait with a number that does not parse in the invariant culture, and
        // any unknown word all reach the help line; "wait 0.5" runs round(0.5 / (1/30)) = 15
        // frames.
        if (words[0] == "tap" && words.Length > 1) Tap(words[1]);
        else if (words[0] == "back")
        {
            // Back sets Engine.back for one frame so Input.GetKeyDown(Escape) is true in that
            // frame's Update; the next frame clears it and builds any scene requested meanwhile.
            Engine.Frame(true);
            Engine.Frame();
        }
        else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds))
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
        else if (words[0] == "show") Show();
        else Console.WriteLine("Commands: tap NAME, back, wait SECONDS, show, quit");
        return true;
    }

    /// <summary>
    /// A missing or inactive button prints a message, a non-interactable one is ignored silently,
    /// and in every case one frame runs afterwards so a requested scene or started coroutine
    /// advances.
    /// </summary>
    public static void Tap(string name)
    {
        var button = Find(name)?.GetComponent<Button>();
        if (button == null || !button.gameObject.activeInHierarchy) Console.WriteLine("No button " + name + " here");
        else if (button.interactable) button.onClick.Invoke();
        Engine.Frame();
    }

    /// <summary>
    /// Searches only the current scene's objects, since Engine.objects is cleared on each scene
    /// change; with duplicate names the earliest created wins, and none gives null.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Components whose type lives in the same assembly as Loading are printed with their public
    /// primitive fields read by reflection; all others print their own ToString.
    /// </summary>
    static void Show()
    {
        foreach (var o in Engine.objects)
            Console.WriteLine(o.name + (o.activeInHierarchy ? ": " : " (inactive): ") + string.Join(" | ", o.components.Select(c =>
                c.GetType().Assembly == typeof(Loading).Assembly
                    ? c.GetType().Name + string.Concat(c.GetType().GetFields().Where(f => f.FieldType.IsPrimitive).Select(f => $" {f.Name}={f.GetValue(c)}"))
                    : c.ToString())));
    }

    static void Levels()
    {
        var levels = Obj("Level select").AddComponent<SC_Levels>();
        var list = Obj("Level buttons").transform;
        // Set writes private fields by reflection, standing in for values a scene file would hold.
        Set(levels, "isStarsAvaliable", true);
        Set(levels, "goLevels", list);
        for (int i = 1; i <= 3; i++)
        {
            var button = Obj("Level " + i, list).AddComponent<SCL_Button>();
            // Each stars object starts inactive, so showing it is left to the scene's scripts.
            button.stars = Obj("Stars " + i, button.transform, false);
            // Each loop pass declares its own button, so every listener passes its own SCL_Button.
            Wire(button.gameObject, () => levels.BtnLevel_Click(button));
        }
    }

    static void Game()
    {
        var camera = Obj("Main Camera");
        var game = camera.AddComponent<GameController>();
        // Every public GameController field whose type name starts with CameraFilterPack gets its
        // own filter on the camera, added disabled so the game script decides which one is on.
        foreach (var field in typeof(GameController).GetFields().Where(f => f.FieldType.Name.StartsWith("CameraFilterPack")))
        {
            var filter = (Behaviour)camera.AddComponent(field.FieldType);
            filter.enabled = false;
            field.SetValue(game, filter);
        }
        game.imgCam = Obj("Camera view").AddComponent<RawImage>();
        game.cS = Obj("Canvas").AddComponent<CanvasScaler>();
        // The tint starts inactive.
        game.img = Obj("Tint", null, false);
        game.img.AddComponent<Image>();
        Wire(Obj("Turn"), game.btnTurn);
        Wire(Obj("Levels"), game.LvlScene);

        var hands = Obj("Hands");
        var spider = hands.AddComponent<SpiderController>();
        spider.sHand = hands.AddComponent<Image>();
        // Sprite order spider, hulk, bat matches the modes 0, 1, 2 passed to menu.Play.
        spider.handSp = new[] { Sprite("spider"), Sprite("hulk"), Sprite("bat") };
        var web = Obj("Spider hand", null, false);
        spider.spiderHand = web.AddComponent<Image>();
        // The web starts empty.
        spider.spiderHand.fillAmount = 0;
        var hulk = Obj("Hulk hand", null, false);
        ((RectTransform)hulk.transform).anchoredPosition = new Vector2(0, -63);
        var bat = Obj("Bat hand", null, false).AddComponent<BatController>();
        bat.hand = bat.gameObject.AddComponent<Image>();
        bat.handSp = new[] { Sprite("rest"), Sprite("throw") };
        bat.hand.sprite = bat.handSp[0];
        bat.recTrans = (RectTransform)bat.transform;
        bat.suriken = Obj("Shuriken", bat.transform, false);
        // Same mode order as handSp: web for 0, hulk for 1, bat for 2.
        spider.handGoj = new[] { web, hulk, bat.gameObject };
        Wire(Obj("Web"), spider.BWev);
        Wire(Obj("Punch"), hulk.AddComponent<HulkController>().punch);
        Wire(Obj("Throw"), bat.punch);
    }

    static void Start()
    {
        var menu = Obj("Menu").AddComponent<OpenVRController>();
        Wire(Obj("Spider"), () => menu.Play(0));
        // Only Hulk and Bat go into bVr, in that order, matching openVr1 and openVr2 below; Spider
        // stays always interactable.
        menu.bVr = new[] { Wire(Obj("Hulk"), () => menu.Play(1)), Wire(Obj("Bat"), () => menu.Play(2)) };
        menu.lockSp = menu.bVr.Select(b => Obj(b.gameObject.name + " lock", b.transform).AddComponent<Image>()).ToArray();
        // Both paid modes start locked.
        foreach (var b in menu.bVr) b.interactable = false;
        Wire(Obj("Unlock Hulk"), menu.openVr1);
        Wire(Obj("Unlock Bat"), menu.openVr2);
        var panels = Obj("Panels");
        var grid = panels.AddComponent<GridLayoutGroup>();
        // With 300-wide cells and 20 spacing, panels sit 320 apart; the panels test expects x =
        // -640 at the last of three.
        grid.cellSize = new Vector2(300, 300);
        grid.spacing = new Vector2(20, 20);
        for (int i = 1; i <= 3; i++) Obj("Panel " + i, panels.transform);
        var leafer = panels.AddComponent<Leafer>();
        // Next is wired to Left and Previous to Right.
        Wire(Obj("Next"), leafer.Left);
        Wire(Obj("Previous"), leafer.Right);
    }

    static void LoadingScene()
    {
        var loading = Obj("Loading").AddComponent<SC_Loading>();
        Set(loading, "promoBoard", Obj("Promo").AddComponent<Image>());
        // Four promo sprites, named "promo 1" to "promo 4".
        Set(loading, "promoScreen", Enumerable.Range(1, 4).Select(i => Sprite("promo " + i)).ToArray());
        Set(loading, "loadingBar", Obj("Loading bar").transform);
    }

    /// <summary>
    /// Parenting happens before SetActive; a child of an inactive parent stays inactive in the
    /// hierarchy whatever its own flag, and every new object joins the scene being built.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the button so callers can keep it, as Start does for Hulk and Bat.
    /// </summary>
    static Button Wire(GameObject o, UnityAction onClick)
    {
        var button = o.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Sprites carry only a name, which Show and the tests read.
    /// </summary>
    static Sprite Sprite(string name) => new Sprite { name = name };

    /// <summary>
    /// Looks up non-public instance fields only: a public or misspelled name makes GetField return
    /// null and SetValue then throws NullReferenceException.
    /// </summary>
    public static void Set(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
}
