namespace Sreality.Enums;

/// <summary>
/// Typy bytů, jak je čísluje Sreality (category_sub_cb).
/// </summary>
public static class EnumFlatCategory
{
    /// <summary>
    /// Název kvalitativního kritéria typu bytu.
    /// </summary>
    public const string Name = "Typ bytu";

    /// <summary>
    /// Klíč je číslo category_sub_cb, hodnota text typu bytu (je i v odkazu na inzerát).
    /// </summary>
    public static readonly List<KeyValuePair<string, string>> FlatCategories = new()
    {
        new("2", "1+kk"),
        new("3", "1+1"),
        new("4", "2+kk"),
        new("5", "2+1"),
        new("6", "3+kk"),
        new("7", "3+1"),
        new("8", "4+kk"),
        new("9", "4+1"),
        new("10", "5+kk"),
        new("11", "5+1"),
    };

    /// <summary>
    /// Vrací typ bytu podle čísla category_sub_cb, u neznámého čísla prázdnou dvojici.
    /// </summary>
    public static KeyValuePair<string, string> GetEnum(string number) => FlatCategories.FirstOrDefault(category => category.Key == number);
}
