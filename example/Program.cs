// The engine's part of the game: builds the scene as the scripts expect it, then plays it from
// commands on standard input (tap NAME, drag TOOL TARGET, wait SECONDS, look).
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The scene is built and its scripts woken before the first command is read; after that, each
// input line up to the end of input is one command.
Scene scene = new Scene();
for (string line; (line = Console.ReadLine()) != null;)
    scene.Command(line);

public class Scene
{
    /// <summary>
    /// Every object made, keyed by its name. Names must be unique, because Dictionary.Add throws on
    /// a repeated key. Both the commands and the tests look objects up here.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

    public Scene()
    {
        // Managers is made first, so on LoadScene its AudioManager and AdsManager wake before any
        // screen handler. Each clip is named after a SOUNDEFFECT name, in the enum's order, so a
        // played effect shows in the output as, for example, AudioSource: UITAP.
        GameObject managers = Make("Managers", null, typeof(AudioSource), typeof(AudioManager), typeof(AdsManager));
        managers.GetComponent<AudioManager>().soundEffects = Enum.GetNames<SOUNDEFFECT>().Select(name => new AudioClip { name = name }).ToArray();
        managers.GetComponent<AdsManager>().admobInterstitialId = "interstitial";

        GameObject title = Make("Title"), titleUI = Make("TitleUI"), checkup = Make("Checkup"), checkupUI = Make("CheckupUI");
        GameObject bath = Make("Bath"), bathUI = Make("BathUI"), dressup = Make("Dressup"), dressupUI = Make("DressupUI");
        GameObject final = Make("Final"), finalUI = Make("FinalUI");

        // Each handler gets its own form, the next screen's form and UI, and its buttons.
        // FinalHandler gets Title and TitleUI, which leads back to the start.
        TitleHandler titleHandler = titleUI.AddComponent<TitleHandler>();
        (titleHandler.Title, titleHandler.Checkup, titleHandler.CheckupUI) = (title, checkup, checkupUI);
        titleHandler.playBtnAnim = Button("Play", titleUI, titleHandler.OnClickPlay);

        CheckupHandler checkupHandler = checkupUI.AddComponent<CheckupHandler>();
        (checkupHandler.Checkup, checkupHandler.Bath, checkupHandler.BathUI) = (checkup, bath, bathUI);
        checkupHandler.myScrollRect = Add<ScrollRect>("CheckupToolBar", checkupUI);
        checkupHandler.nextBtnAnim = Button("CheckupNext", checkupUI, checkupHandler.OnClickNext);
        // Tools are numbered by position from 1, so Clipper is 1 and Pati is 6. Each tool is
        // tagged with the word after its colon.
        GameObject[] tools = Tools(checkup, checkupHandler.myScrollRect, checkupHandler.OnSelectCheckupItem,
            "Clipper:clipper", "Catcher:catcher", "Syringe:injection", "Piodine:piodine", "LeafBrush:brush", "Pati:pati");
        (checkupHandler.Item1, checkupHandler.Item2, checkupHandler.Item3) = (tools[0], tools[1], tools[2]);
        (checkupHandler.Item4, checkupHandler.Item5, checkupHandler.Item6) = (tools[3], tools[4], tools[5]);
        // allItems holds 17 controllers in this order: Thorn1..4, Bug1..4, Injection, Wound1..4,
        // Leaf1..4. The lone Injection takes no number, so its child is InjectionEffect, while
        // Wound2's child is Bandage2.
        checkupHandler.allItems = Targets(checkup, "Thorn", CHECKUPTYPE.THORN, 4, null)
            .Concat(Targets(checkup, "Bug", CHECKUPTYPE.BUG, 4, null))
            .Concat(Targets(checkup, "Injection", CHECKUPTYPE.INJECTION, 1, "InjectionEffect"))
            .Concat(Targets(checkup, "Wound", CHECKUPTYPE.PIODINE, 4, "Bandage"))
            .Concat(Targets(checkup, "Leaf", CHECKUPTYPE.LEAF, 4, null)).ToArray();

        BathHandler bathHandler = bathUI.AddComponent<BathHandler>();
        (bathHandler.Bath, bathHandler.Dressup, bathHandler.DressupUI) = (bath, dressup, dressupUI);
        bathHandler.myScrollRect = Add<ScrollRect>("BathToolBar", bathUI);
        bathHandler.nextBtnAnim = Button("BathNext", bathUI, bathHandler.OnClickNext);
        tools = Tools(bath, bathHandler.myScrollRect, bathHandler.OnSelectBathItem, "Shampoo:shampoo", "Shower:shower", "Brush:brush", "Towel:towel", "Dryer:dryer");
        (bathHandler.Item1, bathHandler.Item2, bathHandler.Item3, bathHandler.Item4, bathHandler.Item5) = (tools[0], tools[1], tools[2], tools[3], tools[4]);
        Make("Lather", bath, typeof(SpriteRenderer), typeof(Collider2D), typeof(ShampooController));
        Make("Dirt", bath, typeof(SpriteRenderer), typeof(Collider2D), typeof(DirtController));
        Make("Foam", bath, typeof(SpriteRenderer), typeof(Collider2D), typeof(BrushController));

        DressupHandler dressupHandler = dressupUI.AddComponent<DressupHandler>();
        (dressupHandler.Dressup, dressupHandler.Final, dressupHandler.FinalUI) = (dressup, final, finalUI);
        dressupHandler.nextBtnAnim = Button("DressupNext", dressupUI, dressupHandler.OnClickNext);
        (dressupHandler.Cap, dressupHandler.Dress, dressupHandler.Shoes, dressupHandler.Toy, dressupHandler.Glasses) = (Add<SpriteRenderer>("Cap", dressup),
            Add<SpriteRenderer>("Dress", dressup), Add<SpriteRenderer>("Shoes", dressup), Add<SpriteRenderer>("Toy", dressup), Add<SpriteRenderer>("Glasses", dressup));
        dressupHandler.bottomScroll = Add<ScrollRect>("TabBar", dressupUI);
        dressupHandler.myScrollRect = Add<ScrollRect>("ItemScroll", dressupUI);
        // Tab buttons take the plural names (CapsTab); item buttons take the singular names with a
        // number, from Cap1 to Glass3.
        string[] tabs = { "Caps", "Dress", "Shoes", "Toys", "Glasses" }, items = { "Cap", "Dress", "Shoe", "Toy", "Glass" };
        Action<int>[] choose = { dressupHandler.OnSelectCaps, dressupHandler.OnSelectDress, dressupHandler.OnSelectShoes, dressupHandler.OnSelectToys, dressupHandler.OnSelectGlasses };
        RectTransform[] panels = new RectTransform[tabs.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            // A for loop has one variable i for all its turns, so the lambdas copy it first.
            // Capturing i itself would make every tab call OnSelectDressupItem(6), the value i + 1
            // has after the loop ends.
            int tab = i + 1;
            Action<int> chooseItem = choose[i];
            Button(tabs[i] + "Tab", dressupHandler.bottomScroll.gameObject, () => dressupHandler.OnSelectDressupItem(tab));
            panels[i] = Add<RectTransform>(tabs[i] + "Panel", dressupHandler.myScrollRect.gameObject);
            for (int item = 1; item <= 3; item++)
            {
                // The same copy is needed here; without it, every item button would pass 4.
                int index = item;
                Button(items[i] + item, panels[i].gameObject, () => chooseItem(index));
            }
        }
        (dressupHandler.capsPanel, dressupHandler.dressPanel, dressupHandler.shoesPanel, dressupHandler.toysPanel, dressupHandler.glassesPanel) = (panels[0], panels[1], panels[2], panels[3], panels[4]);

        FinalHandler finalHandler = finalUI.AddComponent<FinalHandler>();
        (finalHandler.Dressup, finalHandler.Final, finalHandler.Title, finalHandler.TitleUI) = (dressup, final, title, titleUI);
        finalHandler.homeBtnAnim = Button("Home", finalUI, finalHandler.OnClickHome);
        finalHandler.shareBtnAnim = Button("Share", finalUI, finalHandler.OnClickShare);

        // Only Title, TitleUI and Managers stay on. Switching the other forms off before LoadScene
        // means their scripts get no Awake or OnEnable until a handler activates them.
        foreach (GameObject form in new[] { checkup, checkupUI, bath, bathUI, dressup, dressupUI, final, finalUI })
            form.SetActive(false);
        // LoadScene switches off the roots of any earlier Scene and wakes every object made since,
        // so it must follow every Make above.
        Engine.LoadScene();
    }

    GameObject Make(string name, GameObject parent = null, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        gameObject.transform.parent = parent?.transform;
        objects.Add(name, gameObject);
        return gameObject;
    }

    T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

    /// <summary>
    /// A button is only an object with an Animator, whose state the tests read. Its click action is
    /// kept in buttons, not on the object.
    /// </summary>
    Animator Button(string name, GameObject parent, Action click)
    {
        buttons.Add(name, click);
        return Add<Animator>(name, parent);
    }

    // Each tool, "Name:tag", lies on the form with a collider; its button NameBtn on the tool bar selects it by index.
    GameObject[] Tools(GameObject form, ScrollRect toolBar, Action<int> select, params string[] tools)
    {
        // Select's index i counts from 0, so select gets i + 1. For example, "Syringe:injection",
        // third in the list, makes SyringeBtn call select(3) and makes an object Syringe tagged
        // injection.
        return tools.Select((tool, i) =>
        {
            string[] nameAndTag = tool.Split(':');
            Button(nameAndTag[0] + "Btn", toolBar.gameObject, () => select(i + 1));
            GameObject item = Make(nameAndTag[0], form, typeof(Collider2D));
            item.tag = nameAndTag[1];
            return item;
        }).ToArray();
    }

    // Targets Name1..NameN (or Name alone when there is one), each with an Animator and a collider, and a first child when named.
    IEnumerable<ThornController> Targets(GameObject form, string name, CHECKUPTYPE type, int count, string child)
    {
        return Enumerable.Range(1, count).Select(i =>
        {
            // With count 1 the suffix is empty, so the single target is Injection rather than
            // Injection1.
            string suffix = count == 1 ? "" : i.ToString();
            GameObject target = Make(name + suffix, form, typeof(Animator), typeof(Collider2D), typeof(ThornController));
            target.GetComponent<ThornController>().myType = type;
            if (child != null)
                Make(child + suffix, target);
            return target.GetComponent<ThornController>();
        }).ToList();
    }

    public void Command(string line)
    {
        // An empty or blank line gives no words, so FirstOrDefault is null and the help text is
        // printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "tap" when words.Length == 2:
                if (!Active(words[1]))
                    break;
                if (buttons.TryGetValue(words[1], out Action click))
                    click();
                else
                    Console.WriteLine(words[1] + " is not a button");
                break;
            // Both names must be active and both objects need a collider. Then every script on the
            // target gets OnTriggerEnter2D with the tool's collider, so drag Clipper Thorn1 hands
            // Thorn1's ThornController the collider tagged clipper.
            case "drag" when words.Length == 3:
                if (!Active(words[1]) || !Active(words[2]))
                    break;
                Collider2D tool = objects[words[1]].GetComponent<Collider2D>();
                if (tool != null && objects[words[2]].GetComponent<Collider2D>() != null)
                    objects[words[2]].SendMessage("OnTriggerEnter2D", tool);
                else
                    Console.WriteLine(words[1] + " can't touch " + words[2]);
                break;
            // InvariantCulture makes 0.3 parse the same under any locale; a value that doesn't
            // parse falls through to the help text.
            case "wait" when words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds):
                Engine.Run(seconds);
                break;
            case "look":
                foreach (GameObject gameObject in objects.Values.Where(o => o.activeInHierarchy))
                    Console.WriteLine(Describe(gameObject));
                break;
            default:
                Console.WriteLine("Commands: tap NAME, drag TOOL TARGET, wait SECONDS, look");
                break;
        }
    }

    /// <summary>
    /// A failed TryGetValue leaves gameObject null, which tells an unknown name apart from an
    /// inactive object. Either way the reason is printed and false returned.
    /// </summary>
    bool Active(string name)
    {
        if (objects.TryGetValue(name, out GameObject gameObject) && gameObject.activeInHierarchy)
            return true;
        Console.WriteLine(name + (gameObject == null ? " is unknown" : " is not active"));
        return false;
    }

    /// <summary>
    /// Gives one line such as Lather sprite=none alpha=1.00, adding animator=STATE only when the
    /// object has an Animator that has played a state.
    /// </summary>
    static string Describe(GameObject gameObject)
    {
        string text = gameObject.name;
        SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
        if (renderer != null)
            text += " sprite=" + (renderer.sprite?.name ?? "none") + " alpha=" + renderer.color.a.ToString("0.00", CultureInfo.InvariantCulture);
        string state = gameObject.GetComponent<Animator>()?.state;
        return state == null ? text : text + " animator=" + state;
    }
}
