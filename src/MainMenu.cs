/*
 * Builds a dialogue picker with two choice rows, initial and response, whose labels are paired by
 * position with the speech names in sayings and sayings2. InitControls seeds each row from the
 * indices saved in Main, so reopening the menu shows the earlier picks, and adds the rows in a
 * fixed order. Update then takes whichever of the two rows is selected, copies its index and
 * matching speech name back to Main, and sets the info label's text.
 */
using GTA;
using GTA.Native;
using System.Drawing;
using valsatro;
using valsatro.GUI;

public class MainMenu : BaseMenu
{
    Label LabelInfo;
    Multichoice DialogueInitial, DialogueResponse;

    /// <summary>
    /// Parallel to DialogueInitial.Choices: entry i is the speech name for label i, so both arrays
    /// need the same length and order. sayings2 plays the same part for DialogueResponse.
    /// </summary>
    string[] sayings;
    string[] sayings2;

    public MainMenu() : base()
    {   }

    public override void InitControls()
    {
        base.InitControls();

        Devider devTitle = new Devider("INITIAL & RESPONSE DIALOGUE");

        LabelInfo = new Label("");

        DialogueInitial = new Multichoice();
        DialogueInitial.Text = "Initial";
        DialogueInitial.Choices = new string[]{ "None",
    "Hi",
    "Bye",
    "What's Up",
    "Whatever",
    "Yes",
    "No",
    "Fuck You",
    "Thanks",
    "Cheer",
    "Frightened (strong)",
    "Frightened (mild)",
    "Shocked (strong)",
    "Shocked (mild)",
    "Insult (strong)",
    "Insult (mild)",
    "Curse (strong)",
    "Curse (mild)",
    "Rant",
    "Chat Statement",
    "Chat Response" };
        // Index 0 "None" maps to "N/A", and index 3 "What's Up" maps to "GENERIC_HOWS_IT_GOING".
        sayings = new string[]{  
            "N/A",        
            "GENERIC_HI",
            "GENERIC_BYE",
            "GENERIC_HOWS_IT_GOING",
            "GENERIC_WHATEVER",
            "GENERIC_YES",
            "GENERIC_NO",
            "GENERIC_FUCK_YOU",
            "GENERIC_THANKS",
            "GENERIC_CHEER",
            "GENERIC_FRIGHTENED_HIGH",
            "GENERIC_FRIGHTENED_MED",
            "GENERIC_SHOCKED_HIGH",
            "GENERIC_SHOCKED_MED",
            "GENERIC_INSULT_HIGH",
            "GENERIC_INSULT_MED",
            "GENERIC_CURSE_HIGH",
            "GENERIC_CURSE_MED",
            "PED_RANT",
            "CHAT_STATE",
            "CHAT_RESP"
        };
        // Restores the saved choice. Main.ISelectedDialogue must lie within 0..20, or rendering
        // the row will index past Choices.
        DialogueInitial.m_SelectionIndex= Main.ISelectedDialogue;

        DialogueResponse = new Multichoice();
        DialogueResponse.Text = "Response";
        DialogueResponse.Choices = new string[]{ "None",
    "Hi",
    "Bye",
    "What's Up",
    "Whatever",
    "Yes",
    "No",
    "Fuck You",
    "Thanks",
    "Cheer",
    "Frightened (strong)",
    "Frightened (mild)",
    "Shocked (strong)",
    "Shocked (mild)",
    "Insult (strong)",
    "Insult (mild)",
    "Curse (strong)",
    "Curse (mild)",
    "Rant",
    "Chat Statement",
    "Chat Response" };
        sayings2 = new string[]{  
            "N/A",        
            "GENERIC_HI",
            "GENERIC_BYE",
            "GENERIC_HOWS_IT_GOING",
            "GENERIC_WHATEVER",
            "GENERIC_YES",
            "GENERIC_NO",
            "GENERIC_FUCK_YOU",
            "GENERIC_THANKS",
            "GENERIC_CHEER",
            "GENERIC_FRIGHTENED_HIGH",
            "GENERIC_FRIGHTENED_MED",
            "GENERIC_SHOCKED_HIGH",
            "GENERIC_SHOCKED_MED",
            "GENERIC_INSULT_HIGH",
            "GENERIC_INSULT_MED",
            "GENERIC_CURSE_HIGH",
            "GENERIC_CURSE_MED",
            "PED_RANT",
            "CHAT_STATE",
            "CHAT_RESP"
        };
        DialogueResponse.m_SelectionIndex = Main.RSelectedDialogue;
        CustomThemeColor = Color.White;
        // The add order fixes the row positions that Update tests: the divider first, then the
        // initial row, then the response row, then the spacers and the info label.
        AddMenuItem(devTitle);
        AddMenuItem(DialogueInitial);
        AddMenuItem(DialogueResponse);
        AddMenuItem(new Devider() { Height = 5,BackgroundColor=Color.Transparent });
        AddMenuItem(new Devider() { Height = 2, BackgroundColor = Color.Black });
        AddMenuItem(LabelInfo);
   }
    public override void Update()
    {
        MLGNative.DisableControlAction(27);
        // SelectionIndex 1 and 2 line up with the initial and response rows as added above, so
        // changing the add order means changing these checks.
        if(SelectionIndex==1)
        {
            Main.ISelectedDialogue=DialogueInitial.GetChoiceIndex();
            // With choice 10, "Frightened (strong)", this stores "GENERIC_FRIGHTENED_HIGH". Main
            // is written on every Update while the row is selected, so the stored value follows
            // each left or right change.
            Main.InitialDialogueSpeech = sayings[Main.ISelectedDialogue];
           
            LabelInfo.Text = "Initial dialogue to be said.";
        }
        if (SelectionIndex == 2)
        {
            Main.RSelectedDialogue = DialogueResponse.GetChoiceIndex();
            Main.ResponseDialogueSpeech = sayings2[Main.RSelectedDialogue];
            
            LabelInfo.Text = "Response to the initial dialogue.";
        }
    }

}
