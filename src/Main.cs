/*
 * Runs a per-tick loop that reloads key bindings, updates the menus held by WindowManager and
 * steps two dialogue exchanges between the player and the first ped found within 7 units. Key
 * presses only raise CanPlayer or CanPed while IsTalking is false. The tick methods then have one
 * side speak InitialDialogueSpeech and set IsTalking. Once a native query returns 0, the other
 * side speaks ResponseDialogueSpeech and both flags are cleared.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using valsatro.GUI;
using GTA.Ini;

public class Main : Script
{
    public static WindowManager WindowManager;
    public static string ResponseDialogueSpeech;
    public static string InitialDialogueSpeech;

    public static int ISelectedDialogue;
    public static int RSelectedDialogue;

    public static bool CanPlayer;
    public static bool CanPed;
    public static bool IsTalking = false;
    public static bool IsUsingDialogue = false;

    public Main()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        KeyUp += OnKeyUp;

        WindowManager = new WindowManager();

        // An Interval of 1 ms schedules OnTick as often as the script host allows.
        this.Interval = 1;
    }
    private void OnTick(object sender, EventArgs eventArgs)
    {
        IniSettings.Load();
        WindowManager.OnTick(sender, eventArgs);

        PlayerInitial();
        PedInitial();
    }
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // MainMenu opens only when no menu is listed, so pressing the menu key again does not
        // stack another copy.
        if (WindowManager.MenuList.Count == 0)
        {
            if (e.KeyCode == IniSettings.MenuKey)
            {
                WindowManager.AddMenu(new MainMenu());
                BaseMenu.PlaySelectSound();
            }
        }
        // These keys only set flags; PlayerInitial or PedInitial starts the speech on the next
        // tick.
        if (e.KeyCode == IniSettings.PlayerInitialKey && !IsTalking)
        {
            CanPlayer = true;
        }
        if (e.KeyCode == IniSettings.PedInitialKey && !IsTalking)
        {
            CanPed = true;
        }

    }
    private void OnKeyUp(object sender, KeyEventArgs e)
    {

    }

    public static void PlayerInitial()
    {
        // Takes index 0 of the peds found within 7 units. With none nearby, it returns early and
        // leaves CanPlayer set, so the exchange waits until a ped comes close.
        Ped[] NearbyActor = World.GetNearbyPeds(Game.Player.Character, 7f);
        if (NearbyActor.Length == 0)
        {
            return;
        }
        Ped Target = NearbyActor[0];
        Ped Player = Game.Player.Character;

        if (!IsTalking && CanPlayer && Entity.Exists(Target))
        {
            Function.Call((Hash)0xB9EFD5C25018725A, "IsDirectorModeActive", 1);
            Function.Call((Hash)0x8E04FEDD28D42462, Player, InitialDialogueSpeech, "SPEECH_PARAMS_FORCE");
            IsTalking = true;
        }

        // The reply waits until the outer native returns 0 for the inner native's result. Clearing
        // CanPlayer and IsTalking lets a later key press start a new exchange.
        if (Function.Call<int>((Hash)0x729072355FA39EC9, Function.Call<int>((Hash)0xD80958FC74E988A6)) == 0 && IsTalking && CanPlayer)
        {
            Function.Call((Hash)0x8E04FEDD28D42462, Target, ResponseDialogueSpeech, "SPEECH_PARAMS_FORCE");
            CanPlayer = false;
            IsTalking = false;
            Function.Call((Hash)0xB9EFD5C25018725A, "IsDirectorModeActive", 0);
        }
    }
    public static void PedInitial()
    {
        Ped[] NearbyActor = World.GetNearbyPeds(Game.Player.Character, 7f);
        if (NearbyActor.Length == 0)
        {
            return;
        }
        Ped Target = NearbyActor[0];
        Ped Player = Game.Player.Character;

        if (!IsTalking && CanPed)
        {
            Function.Call((Hash)0xB9EFD5C25018725A, "IsDirectorModeActive", 1);
            Function.Call((Hash)0x8E04FEDD28D42462, Target, InitialDialogueSpeech, "SPEECH_PARAMS_FORCE");
            IsTalking = true;
        }

        // Here the wait is polled on Target itself, not on the inner native's result used by
        // PlayerInitial.
        if (Function.Call<int>((Hash)0x729072355FA39EC9, Target) == 0 && IsTalking && CanPed)
        {
            Function.Call((Hash)0x8E04FEDD28D42462, Player, ResponseDialogueSpeech, "SPEECH_PARAMS_FORCE");
            CanPed = false;
            IsTalking = false;
        }
    }
}
