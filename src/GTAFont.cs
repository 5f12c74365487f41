using System.Windows.Forms;

/// <summary>
/// Represents the GTA V font.
/// </summary>
public enum GTAFont
{
    /// <summary>
    /// Declaration order sets the underlying values 0 to 7, so reordering renumbers every font.
    /// </summary>
    UIDefault,
    Script,
    TitleWSymbols,
    Symbols,
    Title,
    Symbols2,
    Title2,
    Pricedown
}

/// <summary>
/// Represents the possible position alignment of text in a <see cref="GTAFont"/>.
/// </summary>
public enum GTAFontAlign { Left, Center, Right }

/// <summary>
/// Represents the possible font styles.
/// </summary>
public enum GTAFontStyleOptions { None, DropShadow, Outline }
