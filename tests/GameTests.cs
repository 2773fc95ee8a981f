/*
 * Plays the game through Scene.Command just as the standard-input loop would, then checks which
 * objects are active, their animator states and sprite alphas, and the lines written to the
 * console. xUnit makes a new GameTests, and so a new Scene, for every test. The engine's lists are
 * static, so each new Scene's LoadScene switches off the previous scene's roots. The command
 * strings build on one another, ToCheckup into ToBath into ToDressup, so each test replays the
 * game up to the screen it checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (BathHandler.currentBathEvent, ThornController.onCheckupEvent, getInstance).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// After Play is tapped, the checkup opens only once 0.3 s have run; the first test shows it
    /// still closed at 0.2 s.
    /// </summary>
    const string ToCheckup = "tap Play\nwait 0.3\n";

    // The checkup's tasks in their order, each opening its tool and treating its targets.
    static readonly string[] CheckupTasks =
    {
        "tap ClipperBtn\n" + Drags("Clipper", "Thorn"),
        "tap CatcherBtn\n" + Drags("Catcher", "Bug"),
        "tap SyringeBtn\ndrag Syringe Injection\n",
        "tap PiodineBtn\n" + Drags("Piodine", "Wound"),
        "tap LeafBrushBtn\n" + Drags("LeafBrush", "Leaf"),
        "tap PatiBtn\n" + Drags("Pati", "Wound"),
    };

    static readonly string ToBath = ToCheckup + string.Concat(CheckupTasks) + "tap CheckupNext\nwait 0.3\n";

    static readonly string Shampoo = "tap ShampooBtn\n" + Repeat("drag Shampoo Lather", 10);
    /// <summary>
    /// Each round drags the shower over all three layers. After ten rounds, the bath test expects
    /// Lather and Dirt at alpha 0 and Foam at 1.
    /// </summary>
    static readonly string Shower = "tap ShowerBtn\n" + Repeat("drag Shower Foam\ndrag Shower Lather\ndrag Shower Dirt", 10);
    /// <summary>
    /// Nine dryer drags are one short: the bath test needs a tenth drag plus a short wait before
    /// BathNext appears, and ToDressup adds both.
    /// </summary>
    static readonly string Foam = "tap BrushBtn\n" + Repeat("drag Brush Foam", 4) + "tap TowelBtn\n" + Repeat("drag Towel Foam", 6) + "tap DryerBtn\n" + Repeat("drag Dryer Foam", 9);

    static readonly string ToDressup = ToBath + Shampoo + Shower + Foam + "drag Dryer Foam\nwait 0.1\ntap BathNext\nwait 0.3\n";

    readonly StringWriter log = new StringWriter();
    readonly Scene scene;

    public GameTests()
    {
        // Output is redirected before the Scene is built, so the lines written while it wakes,
        // such as the title's Chartboost and analytics lines, land in the log too.
        Console.SetOut(log);
        scene = new Scene();
    }

    /// <summary>
    /// Drags("Clipper", "Thorn") gives four lines, from drag Clipper Thorn1 to drag Clipper Thorn4.
    /// </summary>
    static string Drags(string tool, string target) => string.Concat(Enumerable.Range(1, 4).Select(i => $"drag {tool} {target}{i}\n"));

    static string Repeat(string command, int times) => string.Concat(Enumerable.Repeat(command + "\n", times));

    // Plays the commands and returns what the engine logged meanwhile.
    string Play(string commands)
    {
        // Clearing first makes each Play return only its own output. Output from building the
        // Scene stays until the first Play, so the first test reads log directly.
        log.GetStringBuilder().Clear();
        foreach (string line in commands.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            scene.Command(line);
        return log.ToString();
    }

    static int Count(string played, string line) => played.Split('\n').Count(l => l.Trim() == line);

    bool Active(string name) => scene.objects[name].activeInHierarchy;

    /// <summary>
    /// Gives null when the Animator has played nothing since it was last switched on, because the
    /// stub Animator clears its state in OnDisable.
    /// </summary>
    string State(string name) => scene.objects[name].GetComponent<Animator>().state;

    float Alpha(string name) => scene.objects[name].GetComponent<SpriteRenderer>().color.a;

    [Fact]
    public void TitleRequestsItsAdAndPlayOpensTheCheckupAfterAQuarterSecond()
    {
        Assert.Contains("Chartboost: show interstitial Default", log.ToString());
        Assert.Contains("Analytics: Title Scene value=1", log.ToString());

        string played = Play("tap Play\nwait 0.2");
        Assert.Equal("genericbtn_tap", State("Play"));
        Assert.Contains("AudioSource: UITAP", played);
        Assert.False(Active("Checkup"));

        Play("wait 0.1");
        Assert.True(Active("Checkup") && Active("CheckupUI"));
        Assert.False(Active("Title") || Active("TitleUI"));
    }

    [Fact]
    public void CheckupToolOpensOnlyInItsTurn()
    {
        Play(ToCheckup);
        // Out-of-turn taps still play the tap sound, twice, but open neither tool.
        string played = Play("tap CatcherBtn\ntap PatiBtn");
        Assert.Equal(2, Count(played, "AudioSource: UITAP"));
        Assert.False(Active("Catcher") || Active("Pati"));

        Play("tap ClipperBtn");
        Assert.True(Active("Clipper"));

        Play(Drags("Clipper", "Thorn") + "tap CatcherBtn");
        Assert.True(Active("Catcher"));
    }

    [Fact]
    public void CheckupTreatsEachTargetWithItsToolAndNextOpensTheBath()
    {
        // Runs the first five tasks plus three of Pati's four wounds, giving five completions;
        // CheckupNext stays hidden until the fourth bandage.
        string played = Play(ToCheckup + string.Concat(CheckupTasks[..5]) + "tap PatiBtn\n" + "drag Pati Wound1\ndrag Pati Wound2\ndrag Pati Wound3");
        Assert.Equal(5, Count(played, "AudioSource: COMPLETION"));
        Assert.Equal("thorn_fall", State("Thorn1"));
        Assert.Equal("bug_die", State("Bug1"));
        Assert.Equal("leaf_fall", State("Leaf1"));
        Assert.True(Active("InjectionEffect"));
        Assert.True(Active("Bandage3"));
        Assert.False(Active("Bandage4") || Active("CheckupNext"));
        Assert.DoesNotContain(new[] { "Clipper", "Catcher", "Syringe", "Piodine", "LeafBrush" }, Active);

        played = Play("drag Pati Wound4");
        Assert.Contains("AudioSource: COMPLETION", played);
        Assert.True(Active("Bandage4") && Active("CheckupNext"));
        Assert.False(Active("Pati"));

        Play("tap CheckupNext\nwait 0.3");
        Assert.True(Active("Bath") && Active("BathUI"));
        Assert.False(Active("Checkup") || Active("CheckupUI"));
    }

    [Fact]
    public void BathClearsItsLayersToolByToolAndNextOpensTheDressup()
    {
        Assert.Contains("AdMob: show interstitial interstitial", Play(ToBath));

        Play("tap ShowerBtn");
        Assert.False(Active("Shower"));

        string played = Play(Shampoo);
        Assert.True(Alpha("Lather") >= 1);
        Assert.Contains("AudioSource: COMPLETION", played);
        Assert.False(Active("Shampoo"));

        played = Play(Shower);
        // Alphas are rounded to three places before comparing, so values within 0.0005 of 0 or 1
        // pass.
        Assert.Equal(new[] { 0f, 0f, 1f }, new[] { Alpha("Lather"), Alpha("Dirt"), Alpha("Foam") }.Select(a => MathF.Round(a, 3)));
        Assert.Contains("AudioSource: COMPLETION", played);
        Assert.False(Active("Shower"));

        played = Play(Foam + "wait 0.1");
        // The brush and the towel each complete in this run, while the dryer stays active and
        // BathNext stays hidden.
        Assert.Equal(2, Count(played, "AudioSource: COMPLETION"));
        Assert.True(Active("Dryer"));
        Assert.False(Active("BathNext"));

        played = Play("drag Dryer Foam\nwait 0.1");
        Assert.True(Alpha("Foam") <= 0);
        Assert.Contains("AudioSource: COMPLETION", played);
        Assert.True(Active("BathNext"));

        Play("tap BathNext\nwait 0.3");
        Assert.True(Active("Dressup") && Active("DressupUI"));
        Assert.False(Active("Bath") || Active("BathUI"));
    }

    [Fact]
    public void DressupTabsShowTheirPanelsAndItemsAreWornUntilGlassesShowNext()
    {
        Play(ToDressup);
        string[] tabs = { "Caps", "Dress", "Shoes", "Toys", "Glasses" }, items = { "Cap2", "Dress2", "Shoe2", "Toy2", "Glass2" };
        string[] worn = { "Cap", "Dress", "Shoes", "Toy", "Glasses" };
        ScrollRect itemScroll = scene.objects["ItemScroll"].GetComponent<ScrollRect>();
        for (int i = 0; i < tabs.Length; i++)
        {
            Assert.False(Active("DressupNext"));
            string played = Play($"tap {tabs[i]}Tab\ntap {items[i]}");
            // Exactly one panel is active, the tapped tab's, and it becomes ItemScroll's content.
            Assert.Equal(tabs[i], Assert.Single(tabs, tab => Active(tab + "Panel")));
            Assert.Same(scene.objects[tabs[i] + "Panel"].transform, itemScroll.content);
            // The worn sprite is named after the tapped button in lower case, so Cap2 gives cap2.
            Assert.Equal(items[i].ToLower(), scene.objects[worn[i]].GetComponent<SpriteRenderer>().sprite.name);
            Assert.Contains("AudioSource: COMPLETION", played);
        }
        Assert.True(Active("DressupNext"));

        Play("tap DressupNext\nwait 0.3");
        Assert.True(Active("Final") && Active("FinalUI"));
        Assert.False(Active("Dressup") || Active("DressupUI"));
    }

    [Fact]
    public void FinalSharesTheScreenAndHomeLeadsToAFreshReplay()
    {
        Assert.Contains("AdMob: show interstitial interstitial", Play(ToDressup + "tap CapsTab\ntap Cap1\ntap GlassesTab\ntap Glass1\ntap DressupNext\nwait 0.3"));

        // The start time is set one second early, so a file time stored with coarser precision
        // than DateTime.UtcNow still counts as new.
        DateTime before = DateTime.UtcNow.AddSeconds(-1);
        string played = Play("tap Share");
        // The screenshot's path is read from the ScreenCapture line and must match the path handed
        // to the share sheet.
        string path = played.Split('\n').Single(line => line.StartsWith("ScreenCapture: "))["ScreenCapture: ".Length..].Trim();
        Assert.True(File.GetLastWriteTimeUtc(path) >= before);
        Assert.Contains("Share sheet: " + path, played);

        played = Play("tap Home\nwait 0.3");
        Assert.Contains("Chartboost: show interstitial Default", played);
        Assert.True(Active("Title") && Active("TitleUI"));
        Assert.False(Active("Final") || Active("FinalUI"));

        Play(ToCheckup);
        // After Home the checkup is fresh: the targets are back, their effects and bandages are
        // hidden, and Thorn1's Animator has no state.
        Assert.True(new[] { "Thorn1", "Bug1", "Injection", "Wound1", "Leaf1" }.All(Active));
        Assert.False(Active("Bandage1") || Active("InjectionEffect") || Active("CheckupNext"));
        Assert.Null(State("Thorn1"));
        Play("tap ClipperBtn");
        Assert.True(Active("Clipper"));

        Play(string.Concat(CheckupTasks) + "tap CheckupNext\nwait 0.3\ntap ShampooBtn");
        Assert.True(Active("Shampoo"));
        // The bath starts over too, with lather and foam hidden and dirt at full alpha.
        Assert.Equal(new[] { 0f, 1f, 0f }, new[] { Alpha("Lather"), Alpha("Dirt"), Alpha("Foam") });

        Play(Shampoo + Shower + Foam + "drag Dryer Foam\nwait 0.1\ntap BathNext\nwait 0.3");
        Assert.False(Active("Cap") || Active("Glasses") || Active("DressupNext"));
    }

    [Fact]
    public void WrongToolOnATargetDoesNothing()
    {
        string played = Play(ToCheckup + "tap ClipperBtn\ndrag Clipper Bug1\ndrag Clipper Injection\ndrag Clipper Wound1\ndrag Clipper Leaf1");
        Assert.DoesNotContain("AudioSource: REMOVE", played);
        Assert.DoesNotContain("AudioSource: KILL", played);
        Assert.Null(State("Bug1"));
        Assert.False(Active("InjectionEffect") || Active("Bandage1"));

        Play(string.Concat(CheckupTasks) + "tap CheckupNext\nwait 0.3\ntap ShampooBtn\ndrag Shampoo Dirt\ndrag Shampoo Foam");
        Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Dirt"), Alpha("Foam") });
    }

    [Fact]
    public void TargetReportsOnceAndABandageCountsOnlyOnADisinfectedWound()
    {
        // Repeated drags on one thorn, even 0.5 s apart, give only one REMOVE.
        string played = Play(ToCheckup + "tap ClipperBtn\ndrag Clipper Thorn1\ndrag Clipper Thorn1\nwait 0.5\ndrag Clipper Thorn1");
        Assert.Equal(1, Count(played, "AudioSource: REMOVE"));

        Play(Drags("Clipper", "Thorn") + string.Concat(CheckupTasks[1..5]) + "tap PatiBtn");
        // The Piodine task has already disinfected Wound1, and a second Pati drag on it gives no
        // second REMOVE.
        played = Play("drag Pati Wound1\ndrag Pati Wound1");
        Assert.Equal(1, Count(played, "AudioSource: REMOVE"));

        Play("drag Pati Wound2\ndrag Pati Wound3\ndrag Pati Wound1");
        // With Wound4 untreated, a second Pati drag on Wound1 doesn't count toward the total, and
        // CheckupNext stays hidden.
        Assert.False(Active("CheckupNext"));
    }
}
