/*
 * Drives the script's own assembly through the Host with text commands and compares what the host
 * prints. Sound and speech lines appear as they happen; drawn text appears after a screen command
 * as "x y RRGGBB text", with x and y the screen fractions times 1280 and 720, rounded. Each test
 * gets its own temporary ini path and resets Main's statics before the Host is built, because the
 * Host constructor already creates the script and ticks it once. Menu tests also add their own
 * BaseMenu to Main.WindowManager and steer it with the same phone controls.
 */
using System;
using System.Drawing;
using System.IO;
using GTA.Ini;
using ScriptHookVDotNet;
using valsatro.GUI;
using Xunit;

// The script run through the stand-in host, as the README's start command runs it.
public class DialogueMenuTests
{
    /// <summary>
    /// Opens the menu and steps Initial one choice right. It then moves to the Response row and
    /// steps it one choice left, which by the expectations below leaves Initial at Hi and Response
    /// at Chat Response.
    /// </summary>
    static readonly string[] ChooseLines = { "key F9", "press PhoneRight", "press PhoneDown", "press PhoneLeft" };
    /// <summary>
    /// The dialogue menu's title line, drawn in white at pixel 4,3, which starts each dialogue
    /// screen below.
    /// </summary>
    const string Header = "4 3 FFFFFF INITIAL & RESPONSE DIALOGUE\n";

    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// A fresh file name per test instance, so one test's settings never reach another's; xUnit
    /// builds a new instance for each test.
    /// </summary>
    readonly string settings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
    Host host;

    public DialogueMenuTests()
    {
        IniSettings.Path = settings;
        // These statics outlive a test, so they are reset before the Host creates the script and
        // ticks it.
        Main.ISelectedDialogue = Main.RSelectedDialogue = 0;
        Main.CanPlayer = Main.CanPed = Main.IsTalking = false;
        host = new Host(typeof(Main).Assembly, output);
    }

    string Run(params string[] lines)
    {
        // Clearing first makes the result only this call's output, and removing carriage returns
        // lets the expected strings use plain newlines.
        output.GetStringBuilder().Clear();
        foreach (string line in lines)
            host.Run(line);
        return output.ToString().Replace("\r", "");
    }

    [Fact]
    public void FirstTickWritesSettingsAndChangedMenuKeyTakesEffect()
    {
        // The tick in the Host constructor has already written the default settings.
        Assert.Equal(new[] { "[Controls]", "MenuKey=F9", "PlayerTalksFirst=I", "PedTalksFirst=O" }, File.ReadAllLines(settings));
        File.WriteAllText(settings, File.ReadAllText(settings).Replace("F9", "F10"));
        // After one tick with the edited file, F9 opens nothing and F10 opens the menu with its OK
        // sound.
        Assert.Equal("", Run("wait 1", "key F9"));
        Assert.Equal("sound OK\n", Run("key F10"));
    }

    [Fact]
    public void MenuKeyOpensOneDialogueMenu()
    {
        // The selected Initial row is drawn in 000000 with its value between arrows, and the last
        // line is the selected row's description.
        string screen = Header + "4 28 000000 Initial\n223 28 000000 < None >\n4 54 FFFFFF Response\n260 54 FFFFFF None\n"
            + "4 87 FFFFFF Initial dialogue to be said.\n";
        // A second F9 while the menu is open plays no sound, draws the same screen and leaves a
        // single menu registered.
        Assert.Equal("sound OK\n" + screen + screen, Run("key F9", "screen", "key F9", "screen"));
        Assert.Single(Main.WindowManager.MenuList);
    }

    [Fact]
    public void PhoneControlsChooseLinesThatReopeningShows()
    {
        Assert.Equal("sound OK\nsound NAV_LEFT_RIGHT\nsound NAV_UP_DOWN\nsound NAV_LEFT_RIGHT\n" + Header
            + "4 28 FFFFFF Initial\n278 28 FFFFFF Hi\n4 54 000000 Response\n140 54 000000 < Chat Response >\n"
            + "4 87 FFFFFF Response to the initial dialogue.\n", Run(ChooseLines[0], ChooseLines[1], ChooseLines[2], ChooseLines[3], "screen"));
        // Cancel closes the menu, so the following screen command prints nothing.
        Assert.Equal("sound CANCEL\n", Run("press PhoneCancel", "screen"));
        // Reopening keeps Hi and Chat Response and puts the selection back on the Initial row.
        Assert.Equal("sound OK\n" + Header + "4 28 000000 Initial\n241 28 000000 < Hi >\n4 54 FFFFFF Response\n177 54 FFFFFF Chat Response\n"
            + "4 87 FFFFFF Initial dialogue to be said.\n", Run("key F9", "screen"));
        // Cancel and Down held in the same tick give only the cancel sound, and the menu stays
        // closed.
        Assert.Equal("sound CANCEL\n", Run("press PhoneCancel PhoneDown", "screen"));
    }

    [Fact]
    public void PlayerTalksFirstOnceAPedIsNearAndThePedAnswers()
    {
        Run(ChooseLines);
        // The host's echo of ped 2's handle is removed. A ped at x 8 gets no greeting within the
        // 70 ticks.
        Assert.Equal("", Run("key I", "wait 5", "ped 8 0 0", "wait 70").Replace("ped 2\n", ""));
        // The player greets on the tick that adds ped 3. The stub's 60 speech ticks drop to 59
        // after that tick and to 0 after the 59 waits, so the answer comes on the next tick.
        Assert.Equal("ped 3\nspeech 1 GENERIC_HI\n", Run("ped 3 0 0", "wait 59"));
        Assert.Equal("speech 3 CHAT_RESP\n", Run("wait 1"));
    }

    [Fact]
    public void PedTalksFirstAndThePlayerAnswers()
    {
        Run(ChooseLines);
        // The greeting comes on the tick of key O, so the same 1 + 59 ticks pass before the
        // answer.
        Assert.Equal("ped 2\nspeech 2 GENERIC_HI\n", Run("ped 3 0 0", "key O", "wait 59"));
        Assert.Equal("speech 1 CHAT_RESP\n", Run("wait 1"));
    }

    [Fact]
    public void MenuControlsOfAnotherMenu()
    {
        Button button = new Button("Go");
        bool pressed = false;
        button.OnPress += (sender, e) => pressed = true;
        TickBox tickBox = new TickBox("Tick");
        Slider slider = new Slider("Slide") { MinValue = 1, MaxValue = 2, IncrementValue = 0.75f, Value = 1 };
        int changes = 0;
        slider.ValueChanged += (sender, e) => changes++;
        Multichoice multichoice = new Multichoice { Text = "Pick", Choices = new[] { "A", "B", "C" } };
        BaseMenu menu = new BaseMenu { TitleText = "Title" };
        menu.OnCreateMenuItems += (sender, e) =>
        {
            menu.AddMenuItem(new Devider("Head"));
            menu.AddMenuItem(button);
            menu.AddMenuItem(new Label("Info"));
            menu.AddMenuItem(tickBox);
            menu.AddMenuItem(new PictureBox { Sprite = new SpriteDefinition("commonmenu", "arrow"), ImageSize = new Size(10, 10) });
            menu.AddMenuItem(slider);
            menu.AddMenuItem(multichoice);
        };
        Main.WindowManager.AddMenu(menu);

        // Divider, label and picture box are skipped by navigation. Select presses the button,
        // Down and Select tick the box, and Down reaches the slider. Right twice gives 1.75 then
        // 2.5, capped to 2, with two change events; Down and Left then leave the multichoice at C.
        Run("press PhoneSelect", "press PhoneDown", "press PhoneSelect", "press PhoneDown", "press PhoneRight", "press PhoneRight",
            "press PhoneDown", "press PhoneLeft");
        Assert.True(pressed);
        Assert.True(tickBox.IsChecked);
        Assert.Equal(2f, slider.Value);
        Assert.Equal(2, changes);
        Assert.Equal("C", multichoice.GetSelectedChoice());
        // Up returns to the slider, and three Lefts give 1.25, then 0.5 capped to 1, then 1. Three
        // Ups pass the tick box and button, then wrap past the divider to the multichoice.
        Run("press PhoneUp", "press PhoneLeft", "press PhoneLeft", "press PhoneLeft", "press PhoneUp", "press PhoneUp", "press PhoneUp");
        Assert.Equal(1f, slider.Value);
        Assert.Same(multichoice, menu.GetSelectedMenuItem());
        string screen = Run("screen");
        // The divider is drawn upper-case in the stub's colour for HUD id 143.
        Assert.Contains("4 74 65B4D4 HEAD\n", screen);
        Assert.Contains("150 16 000000 Title\n", screen);
    }

    [Fact]
    public void MoreThanTenItemsScrollAndItemsMayComeAndGo()
    {
        BaseMenu menu = new BaseMenu();
        int count = 0;
        menu.OnCreateMenuItems += (sender, e) =>
        {
            for (int i = 0; i < count; i++)
                menu.AddMenuItem(new Button("Item " + i));
        };
        Main.WindowManager.AddMenu(menu);
        Run("wait 1");
        count = 12;
        // With twelve items, Up selects Item 11, and Item 0 scrolls out of view.
        string screen = Run("press PhoneUp", "screen");
        Assert.Contains("000000 Item 11", screen);
        Assert.DoesNotContain("Item 0\n", screen);
        count = 5;
        // Shrinking to five items brings Item 0 back as the selected row.
        Main.WindowManager.RefreshAllMenus();
        Assert.Contains("000000 Item 0\n", Run("screen"));
        count = 12;
        Main.WindowManager.RefreshAllMenus();
        Run("press PhoneUp");
        count = 0;
        // With no items left after a refresh, the screen command prints nothing.
        Main.WindowManager.RefreshAllMenus();
        Assert.Equal("", Run("screen"));
    }

    [Fact]
    public void IniFileReadsAndWritesKeysInSections()
    {
        // The IniFile exists before its text is written, so the reads below pass only if it reads
        // the file at call time.
        IniFile file = new IniFile(settings);
        File.WriteAllText(settings, "; keys\n[Other]\nMenuKey = F1\n\n[Controls]\nMenuKey=F9\n\n[Last]\n");
        // Spaces around = are dropped on reading, while the line itself is kept as written. A
        // missing key, section or file reads as an empty string.
        Assert.Equal("F1", file.Read("MenuKey", "Other"));
        Assert.Equal("", file.Read("PedTalksFirst", "Controls"));
        Assert.Equal("", file.Read("MenuKey", "Missing"));
        file.Write("MenuKey", "F10", "Controls");
        // Section names match regardless of case, and a new key goes after the last key of its
        // section, before the blank line. An unknown section is appended at the end together with
        // its key.
        file.Write("PedTalksFirst", "O", "controls");
        file.Write("Key", "1", "New");
        Assert.Equal(new[] { "; keys", "[Other]", "MenuKey = F1", "", "[Controls]", "MenuKey=F10", "PedTalksFirst=O", "", "[Last]", "[New]", "Key=1" },
            File.ReadAllLines(settings));
        Assert.Equal("", new IniFile(settings + ".missing").Read("MenuKey", "Controls"));
    }
}
