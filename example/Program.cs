// The host's part that Unity plays for the game: builds the objects that the scenes would hold,
// runs the frames and hands in input read from standard input, one command a line (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    public static void Main()
    {
        // Sets the invariant culture so that float.Parse on commands and Format's number.ToString
        // read and write a dot as the decimal separator, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Build();
        string line;
        // The loop reads one command per line until standard input ends or a script calls
        // Application.Quit. PlayerLoop.Run also checks hasQuit between frames, so a long wait
        // stops at the frame where the quit happens.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            // Whatever the command throws is printed, and the next line is still read. That covers
            // a missing word (IndexOutOfRangeException), a bad number (FormatException), or an
            // exception from a script, which MonoBehaviour.Call rethrows with its own type.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
        }
        // This is printed only when the loop ended by a quit, not when input simply ran out.
        if (Application.hasQuit) Console.WriteLine("Application.Quit: the game has ended");
    }

    /// <summary>Empties the scene and builds the one the game starts from, then runs its first frame.</summary>
    public static void Build()
    {
        // Reset must come first: it marks every earlier object destroyed and zeroes time, input,
        // volume and hasQuit, so a second Build starts from an empty scene.
        PlayerLoop.Reset();
        GameManager gameManager = Obj("GameManager", null, 0, 0).AddComponent<GameManager>();
        // Prints every state that the GameManager announces through its GameStateChanged event.
        gameManager.GameStateChanged += state => Console.WriteLine("state: " + state);
        // All objects lie on the z 0 plane, so seen from z -10 they get screen z 10.
        // ScreenToWorldPoint with that z gives -10 + 10 = 0, which brings a dragged point back
        // onto the plane.
        Obj("Main Camera", null, 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        GameObject canvas = Obj("Canvas", null, 0, 0);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasCameraSet>();
        SoundManager sound = Obj("SoundManager", null, 0, 0).AddComponent<SoundManager>();
        // Each clip is named so that a clip passed to AudioSource.PlayClipAtPoint shows up by that
        // name in the [sound] log line.
        sound.clickSound = new AudioClip { name = "click" };
        sound.feelsGood = new AudioClip { name = "feelsGood" };
        sound.eatingSound = new AudioClip { name = "eating" };
        sound.drinkingSound = new AudioClip { name = "drinking" };
        MenuManager menus = Obj("MenuManager", null, 0, 0).AddComponent<MenuManager>();
        // The four prefab roots are inactive and outside the scene. MenuManager.PushMenu picks one
        // by its state and instantiates it, so only clones become active. The list order does not
        // matter because each state occurs once.
        menus.menuPrefabs = new List<BaseMenu> { MainMenuPrefab(), LevelSelectionPrefab(), GamePlayPrefab(), ExitPopUpPrefab() };
        // In this first frame MenuManager.Start pushes the initial screen, whose clone wakes at
        // once. Its own Start waits for the next frame, because this frame's list of scripts was
        // taken before the clone existed.
        PlayerLoop.Run(PlayerLoop.frameTime);
    }

    /// <summary>Runs one command line.</summary>
    public static void Run(string line)
    {
        // Splits on spaces and tabs with empty entries dropped, so runs of blanks between words
        // are allowed.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # are skipped.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // Runs round(seconds / 0.02) frames, so wait 1 runs 50 frames and wait 0.5 runs 25.
        if (words[0] == "wait") PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "mouse") Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
        else if (words[0] == "key")
        {
            // The key name must match a KeyCode member exactly, since Enum.Parse is case sensitive
            // here. The frame that follows lets Update see GetKeyDown, and the frame's end clears
            // the key again.
            Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
            PlayerLoop.Run(PlayerLoop.frameTime);
        }
        else if (words[0] == "show") Show(words[1]);
        else if (words.Length < 2) Console.WriteLine("unknown command: " + line);
        else Send(words);
    }

    /// <summary>The scene's object of that name, an active one first, else an inactive one.</summary>
    public static GameObject Find(string name) =>
        Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

    // NAME MESSAGE [ARG] [COUNT]: ARG is an int, an object whose Collider2D is passed, or - for none.
    // As the engine does, a press and a trigger contact reach an object only while its collider is on.
    static void Send(string[] words)
    {
        // Only active objects match, and the first one created wins. Children of prefabs never
        // match, since their roots are inactive, so a name such as SuctionTip reaches the tip
        // inside the instantiated GamePlay(Clone).
        GameObject target = GameObject.Find(words[0]);
        if (target == null)
        {
            Console.WriteLine("no active object named " + words[0]);
            return;
        }
        object arg = null;
        // A - leaves the argument null but fills its word slot, so a count can still follow, as in
        // Spray OnMouseDrag - 5.
        if (words.Length > 2 && words[2] != "-")
        {
            GameObject other = GameObject.Find(words[2]);
            // A number wins over a name: 3 is passed as the int 3 even if an object named 3
            // exists. Otherwise the Collider2D of the active object named ARG is passed. If that
            // object is missing or has no collider, the result is null and the error below.
            arg = int.TryParse(words[2], out int number) ? number : (object)other?.GetComponent<Collider2D>();
            if (arg == null)
            {
                Console.WriteLine("no active object with a collider named " + words[2]);
                return;
            }
        }
        // COUNT repeats the send, with one frame after each. For example, SuctionTip
        // OnTriggerStay2D Dirt1 100 shrinks Dirt1 by 0.01 per send from scale 1. After a little
        // over 70 sends it is hidden, and the loop stops early.
        int count = words.Length > 3 ? int.Parse(words[3]) : 1;
        // This is checked before every send: the loop ends silently once the target or the
        // argument's object is inactive.
        for (int i = 0; i < count && target.activeInHierarchy && !(arg is Collider2D c && !c.gameObject.activeInHierarchy); i++)
        {
            // The collider is looked up on every pass because a script run by the previous send
            // may have turned it off.
            Collider2D collider = target.GetComponent<Collider2D>();
            // Only OnMouseDown and OnTrigger messages are checked here. Every other method name,
            // including OnMouseDrag and OnMouseUp, is sent whatever the collider's state, and a
            // target with no collider is never stopped.
            if ((words[1] == "OnMouseDown" || words[1].StartsWith("OnTrigger")) && collider != null && !collider.enabled)
            {
                Console.WriteLine(words[0] + ": its collider is off, so " + words[1] + " does not reach it");
                return;
            }
            // Reaches each script on the target that has a method of that name with at most one
            // parameter. A method with no parameter ignores arg, and a name that no script has
            // prints a no-receiver line instead of failing.
            target.SendMessage(words[1], arg);
            // The frame after each send lets Update, due Invokes and coroutines, and Destroy calls
            // follow from what the message did.
            PlayerLoop.Run(PlayerLoop.frameTime);
        }
    }

    static void Show(string name)
    {
        GameObject g = Find(name);
        if (g == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        // Shows world position and local scale, each to two decimals through Vector3.ToString.
        Console.WriteLine(name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + g.transform.position + ", scale " + g.transform.localScale);
        // Lists public instance fields only, not properties, so a collider's enabled flag shows
        // while a Transform's parent does not. Transform itself is skipped because its position is
        // printed above.
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c)))));
    }

    static string Format(object value)
    {
        // This branch comes first: the overloaded == makes a destroyed object equal null, so a
        // field pointing at something destroyed prints null. A live object prints its name.
        if (value is Object obj) return obj == null ? "null" : obj.name;
        // A string is an IEnumerable of chars, so it is kept out of this branch. Lists and arrays
        // print their items recursively, as in [Dirt1, Dirt2].
        if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        // The format 0.## keeps at most two decimals and drops trailing zeros: 0.1 prints as 0.1,
        // 1 as 1 and 0.333 as 0.33.
        if (value is float number) return number.ToString("0.##");
        return value == null ? "null" : value.ToString();
    }

    // Builds an object at a world position under its parent; scripts are added after, so a prefab's
    // scripts do not wake.
    static GameObject Obj(string name, GameObject parent, float x, float y, params Type[] components)
    {
        // A RectTransform has to go to the constructor, which makes it the object's transform.
        // Adding it later would put a second transform beside the first.
        var g = new GameObject(name, components.Where(t => t == typeof(RectTransform)).ToArray());
        // The parent is set before the position because the parent setter keeps the world
        // position. The next line then sets a world position, which is stored as an offset from
        // the parent: under a parent at x 12, x 12 gives local x 0.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, 0);
        foreach (Type type in components.Where(t => t != typeof(RectTransform))) g.AddComponent(type);
        return g;
    }

    /// <summary>
    /// isPrefab keeps the root and every child inactive and out of GameObject.Find until
    /// Instantiate copies the hierarchy. Only components' fields are copied, so the clone's root is
    /// an ordinary scene object.
    /// </summary>
    static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

    // A spot on the face that the tools find by name or list: a sprite at its starting alpha with a
    // trigger collider.
    static GameObject Spot(string name, GameObject parent, float x, float y, float alpha)
    {
        // The BoxCollider2D is what lets the spot be named as ARG of a trigger message.
        GameObject g = Obj(name, parent, x, y, typeof(BoxCollider2D));
        g.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        return g;
    }

    /// <summary>
    /// Spots are numbered from 1 and laid one unit apart at world y 1.5, starting at x -1.
    /// Spots("Dirt", face, 2, 1) gives Dirt1 at x -1 and Dirt2 at x 0.
    /// </summary>
    static List<GameObject> Spots(string name, GameObject parent, int count, float alpha) =>
        Enumerable.Range(1, count).Select(i => Spot(name + i, parent, i - 2, 1.5f, alpha)).ToList();

    // The tools of a tool set, side by side, and their tray slots, which goes into slots: fixed on the
    // screen where each tool rests once the set has come in to the tray at 0 0.
    static List<GameObject> Tools(GameObject set, List<GameObject> slots, params string[] names)
    {
        var tools = new List<GameObject>();
        for (int i = 0; i < names.Length; i++)
        {
            // Slots hang under the GamePlay root, not the set, so they stay put when the set
            // moves. Slot i lies at x 1.5 * i, y -5.
            slots.Add(Obj(names[i] + "Slot", set.transform.parent.gameObject, 1.5f * i, -5));
            // Tools are children of the set, placed relative to its x. With the set at -10 the
            // three Treatment1 tools sit at -10, -8.5 and -7, and once the set reaches 0 each lies
            // exactly on its slot.
            tools.Add(Obj(names[i], set, set.transform.position.x + 1.5f * i, -5, typeof(BoxCollider2D), typeof(SpriteRenderer)));
        }
        return tools;
    }

    // A dragged tool's tip, which carries the tool's script and touches the face.
    static GameObject Tip(string name, GameObject tool)
    {
        // The DragScript goes on the tool, the object that is dragged. The tip becomes its child
        // 0.5 above it, follows it, and carries the circle collider through which the tip script,
        // added by the caller, gets trigger messages.
        tool.AddComponent<DragScript>();
        return Obj(name, tool, tool.transform.position.x, tool.transform.position.y + 0.5f, typeof(CircleCollider2D));
    }

    static BaseMenu MainMenuPrefab()
    {
        GameObject root = Prefab("MainMenu");
        MainMenu menu = root.AddComponent<MainMenu>();
        // This state is what MenuManager.PushMenu looks this prefab up by; the other three prefabs
        // set theirs the same way.
        menu.state = GameManager.GameState.MainMenu;
        menu.doctor = Obj("Doctor", root, -8, -1);
        // The marker objects carry no components, only positions. Doctor starts at x -8, where
        // DoctorOffscreen lies.
        menu.doctorOnscreenBase = Obj("DoctorOnscreen", root, -2, -1);
        menu.doctorOffscreenBase = Obj("DoctorOffscreen", root, -8, -1);
        menu.playBtn = Obj("PlayButton", root, 0, -9);
        menu.playBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        menu.playBtnOnscreenBase = Obj("PlayButtonOnscreen", root, 0, -4);
        menu.title = Obj("Title", root, 0, 9);
        menu.titleOnscreenBase = Obj("TitleOnscreen", root, 0, 4);
        return menu;
    }

    static BaseMenu LevelSelectionPrefab()
    {
        GameObject root = Prefab("LevelSelection");
        LevelSelection menu = root.AddComponent<LevelSelection>();
        menu.state = GameManager.GameState.LevelSelection;
        menu.character1 = Obj("Girl", root, -8, -1);
        menu.character2 = Obj("Boy", root, 8, -1);
        menu.onScreenPosCharacter1 = Obj("GirlOnscreen", root, -2, -1);
        menu.onScreenPosCharacter2 = Obj("BoyOnscreen", root, 2, -1);
        menu.title = Obj("SelectionTitle", root, 0, 9);
        return menu;
    }

    static BaseMenu ExitPopUpPrefab()
    {
        GameObject root = Prefab("ExitPopUp");
        QuitPopUpScript popup = root.AddComponent<QuitPopUpScript>();
        popup.state = GameManager.GameState.ExitPopUp;
        // As a popup it is pushed over the main menu without hiding it.
        popup.isPopup = true;
        popup.basePos = Obj("QuitPanelOnscreen", root, 0, 0);
        popup.prevPos = Obj("QuitPanelOffscreen", root, 0, -12);
        popup.MainPanel = Obj("QuitPanel", root, 0, -12);
        // The buttons are children of the panel, one unit below it and 1.5 to each side, so they
        // move with it.
        popup.yesBtn = Obj("YesButton", popup.MainPanel, -1.5f, -13);
        popup.noBtn = Obj("NoButton", popup.MainPanel, 1.5f, -13);
        return popup;
    }

    static BaseMenu GamePlayPrefab()
    {
        GameObject root = Prefab("GamePlay");
        GamePlay play = root.AddComponent<GamePlay>();
        play.state = GameManager.GameState.GamePlay;
        play.tray = Obj("Tray", root, 0, 0);
        play.nextBtn = Obj("NextButton", root, 3, -7);
        play.nextBtn.SetActive(false);
        GameObject mainPanel = Obj("MainPanel", root, 0, -5);
        GameObject bar = Obj("ProgressBar", root, 12, 5);
        GameObject barBase = Obj("ProgressBarBase", root, 3, 5);
        // The filler carries the Image whose fillAmount the tool scripts set, so tools get filler
        // as their progressBar. The treatment scripts get bar, base and filler as separate
        // objects.
        GameObject filler = Obj("ProgressBarFiller", bar, 12, 5, typeof(Image));
        play.modeTools = new List<GameObject>();
        play.treatmentsOnFace = new List<GameObject>();
        // The lists stay index-aligned: modeTools[i] is the tool set of treatmentsOnFace[i], and
        // every set starts off screen at x -10.
        foreach (string name in new[] { "Treatment1", "Treatment2", "Treatment3", "Treatment4", "MaskTreatment" })
        {
            play.modeTools.Add(Obj(name + "Tools", root, -10, 0));
            play.treatmentsOnFace.Add(Obj(name, root, 0, 0));
        }

        // Treatment1: suction, spray, cotton.
        GameObject face = play.treatmentsOnFace[0];
        Treatment1Script t1 = face.AddComponent<Treatment1Script>();
        t1.toolsTrayPos = new List<GameObject>();
        t1.tools = Tools(play.modeTools[0], t1.toolsTrayPos, "Suction", "Spray", "Cotton");
        t1.progressBar = bar; t1.progressBarBase = barBase; t1.progressBarFiller = filler; t1.parentToNotify = root;
        // SprayScript finds this spot by name. It starts at alpha 0, and each spray entry raises
        // it by 0.1, so about ten entries fill it before one more moves the treatment on.
        Spot("DropsTreat1", face, 0, 0, 0);
        Spot("Redness", face, 1, 0, 1);
        Spot("Nose-redness", face, 0, 0.5f, 1);
        // The suction script sits on the tip. Its immediateParent is the tool, whose DragScript it
        // stops when every Dirt spot is gone.
        SuctionScript suction = Tip("SuctionTip", t1.tools[0]).AddComponent<SuctionScript>();
        suction.objToNotify = face; suction.immediateParent = t1.tools[0]; suction.targets = Spots("Dirt", face, 2, 1);
        // The spray has no tip: its own BoxCollider2D takes the trigger messages, and SprayScript
        // reaches this DragScript with GetComponent on the same object.
        t1.tools[1].AddComponent<DragScript>();
        SprayScript spray = t1.tools[1].AddComponent<SprayScript>();
        spray.progressBar = filler; spray.objToNotify = face;
        CottonScript cotton = t1.tools[2].AddComponent<CottonScript>();
        cotton.progressBar = filler; cotton.objToNotify = face;

        // Treatment2: pimple popper, laser, cream picker and cream.
        face = play.treatmentsOnFace[1];
        Treatment2Script t2 = face.AddComponent<Treatment2Script>();
        t2.toolsTrayPos = new List<GameObject>();
        t2.tools = Tools(play.modeTools[1], t2.toolsTrayPos, "Popper", "Laser", "CreamTube");
        t2.progressBar = bar; t2.progressBarBase = barBase; t2.progressBarFiller = filler; t2.parentToNotify = root;
        PimplePopper popper = Tip("PopperTip", t2.tools[0]).AddComponent<PimplePopper>();
        popper.objToNotify = face; popper.immediateParent = t2.tools[0]; popper.pimples = Spots("Pimple", face, 3, 1);
        LazerScript laser = Tip("LaserTip", t2.tools[1]).AddComponent<LazerScript>();
        laser.objToNotify = face; laser.immediateParent = t2.tools[1]; laser.pimples = Spots("Scar", face, 2, 1);
        CreamSelectScript creamSelect = t2.tools[2].AddComponent<CreamSelectScript>();
        creamSelect.mainPanel = mainPanel; creamSelect.parenToNotify = face;
        // The panel is built with a RectTransform so the cast holds. It starts at scale zero.
        creamSelect.creamPanel = (RectTransform)Obj("CreamPanel", face, 0, -5, typeof(RectTransform)).transform;
        creamSelect.creamPanel.localScale = Vector3.zero;
        // The cream's objToNotify is the cream tube tool, not the face.
        creamSelect.baseCream = Obj("Cream", face, 3, -5, typeof(BoxCollider2D), typeof(SpriteRenderer));
        CreamScript cream = creamSelect.baseCream.AddComponent<CreamScript>();
        cream.progressBar = filler; cream.objToNotify = t2.tools[2];
        cream.blackHeads = Spot("Blackheads", face, 0, 1, 1).GetComponent<SpriteRenderer>();

        // Treatment3: tweezer, bandage picker.
        face = play.treatmentsOnFace[2];
        Treatment3Script t3 = face.AddComponent<Treatment3Script>();
        t3.toolsTrayPos = new List<GameObject>();
        t3.tools = Tools(play.modeTools[2], t3.toolsTrayPos, "Tweezer", "BandageBox");
        t3.parentToNotify = root;
        TweezerScript tweezer = Tip("TweezerTip", t3.tools[0]).AddComponent<TweezerScript>();
        // Each of the three splinters is plucked by one OnTriggerEnter2D naming it, and the third
        // sends Treatment3 on to the bandages.
        tweezer.objToNotify = face; tweezer.immediateParent = t3.tools[0]; tweezer.targets = Spots("Splinter", face, 3, 1);
        BandageSelectScript bandages = t3.tools[1].AddComponent<BandageSelectScript>();
        bandages.mainPanel = mainPanel; bandages.parenToNotify = face; bandages.nextBtn = play.nextBtn;
        bandages.bandagePanel = (RectTransform)Obj("BandagePanel", face, 0, -5, typeof(RectTransform)).transform;
        bandages.bandagePanel.localScale = Vector3.zero;
        bandages.baseBandages = new List<GameObject> { Obj("Bandage1", face, -1, 1, typeof(SpriteRenderer)), Obj("Bandage2", face, 1, 1, typeof(SpriteRenderer)) };
        bandages.baseBandages.ForEach(b => b.transform.localScale = Vector3.zero);

        // Treatment4: microscope over the germs, shower, towel.
        face = play.treatmentsOnFace[3];
        Treatment4Script t4 = face.AddComponent<Treatment4Script>();
        t4.toolsTrayPos = new List<GameObject>();
        t4.tools = Tools(play.modeTools[3], t4.toolsTrayPos, "Microscope", "Shower", "Towel");
        // The microscope rests on MicroScopeBase, and the shower on toolsTrayPos[0].
        t4.MicroScopeBase = t4.toolsTrayPos[0];
        // Swaps the first two slots, giving [ShowerSlot, MicroscopeSlot, TowelSlot], while
        // MicroScopeBase still holds MicroscopeSlot.
        t4.toolsTrayPos.Reverse(0, 2);
        t4.progressBar = bar; t4.progressBarBase = barBase; t4.progressBarFiller = filler; t4.parentToNotify = root;
        MicroScopeScript lens = Tip("Lens", t4.tools[0]).AddComponent<MicroScopeScript>();
        lens.progressBar = filler; lens.parentToNotify = face; lens.immediateParent = t4.tools[0]; lens.Germs = Spots("Germ", face, 3, 0);
        ShowerScript shower = t4.tools[1].AddComponent<ShowerScript>();
        shower.progressBar = filler; shower.objToNotify = face;
        // The water is a child of the shower, 0.5 above its y of -5, so it travels with the tool.
        shower.showerPartics = Obj("ShowerWater", t4.tools[1], t4.tools[1].transform.position.x, -4.5f, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        t4.tools[2].AddComponent<DragScript>();
        TowelScript towel = t4.tools[2].AddComponent<TowelScript>();
        towel.progressBar = filler; towel.objToNotify = face;
        // TowelScript finds this spot by name and lowers its alpha by 0.1 per entry only while it
        // is above 0; it starts at 0.
        Spot("WaterTreat4", face, 0, 0, 0);

        // The mask treatment: brush, fruit picker, shower, towel.
        face = play.treatmentsOnFace[4];
        MaskModeScript mask = face.AddComponent<MaskModeScript>();
        mask.toolsTrayPos = new List<GameObject>();
        mask.tools = Tools(play.modeTools[4], mask.toolsTrayPos, "Brush", "FruitBowl", "MaskShower", "MaskTowel");
        mask.progressBar = bar; mask.progressBarBase = barBase; mask.progressBarFiller = filler; mask.parentToNotify = root;
        MaskScript brush = mask.tools[0].AddComponent<MaskScript>();
        brush.progressBar = filler; brush.objToNotify = face;
        GameObject fruits = Obj("Fruits", face, 0, 0.5f, typeof(SpriteRenderer), typeof(Rigidbody2D));
        fruits.transform.localScale = Vector3.zero;
        // A kinematic body is skipped by the frame loop's falling step, so the fruits stay where
        // they are put unless a script clears isKinematic.
        fruits.GetComponent<Rigidbody2D>().isKinematic = true;
        fruits.GetComponent<Rigidbody2D>().gravityScale = 0;
        FruitSelectionScript fruitPicker = mask.tools[1].AddComponent<FruitSelectionScript>();
        fruitPicker.mainPanel = mainPanel; fruitPicker.baseFruit = fruits; fruitPicker.parenToNotify = face;
        fruitPicker.fruitPanel = (RectTransform)Obj("FruitPanel", face, 0, -5, typeof(RectTransform)).transform;
        fruitPicker.fruitPanel.localScale = Vector3.zero;
        fruitPicker.nextBtn = Obj("FruitNextButton", face, 3, -7);
        fruitPicker.nextBtn.SetActive(false);
        MaskSceneShowerScript maskShower = mask.tools[2].AddComponent<MaskSceneShowerScript>();
        maskShower.progressBar = filler; maskShower.fruits = fruits; maskShower.objToNotify = face;
        maskShower.mask = Spot("FaceMask", face, 0, 0, 0).GetComponent<SpriteRenderer>();
        maskShower.showerPartics = Obj("MaskShowerWater", mask.tools[2], mask.tools[2].transform.position.x, -4.5f, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        // The towel stays off screen, out of the tool set, until it comes to the fruit bowl's slot.
        mask.tools[3].transform.parent = face.transform;
        MaskSceneTowelScript maskTowel = mask.tools[3].AddComponent<MaskSceneTowelScript>();
        maskTowel.progressBar = filler; maskTowel.objToNotify = face;
        Spot("WaterMaskMode", face, 0, -0.5f, 0);

        // The settings menu of the game-play screen, and its Next button.
        SettingsScript settings = Obj("Settings", root, 0, 0).AddComponent<SettingsScript>();
        settings.menuButton = Obj("SettingsButton", root, 3, 6, typeof(RectTransform));
        settings.musicOn = Obj("SoundButton", root, 3, 6, typeof(Image));
        // The sound button is both musicOn and the third of the buttons. All three start at scale
        // zero, at the settings button's spot.
        settings.buttons = new[] { Obj("HomeButton", root, 3, 6), Obj("RedoButton", root, 3, 6), settings.musicOn };
        foreach (GameObject button in settings.buttons) button.transform.localScale = Vector3.zero;
        // BandagesScript receives the bandage box tool, whose BandageSelectScript was added above.
        settings.parent = root; settings.BandagesScript = t3.tools[1]; settings.nextBtn = play.nextBtn;
        return play;
    }
}
