using System.Globalization;

namespace Sreality.Enums;

/// <summary>
/// Kritéria, která se plní z detailu inzerátu (poi a items).
/// </summary>
public static class EnumCriterion
{
    /// <summary>
    /// Body zájmu (poi), jejichž vzdálenost v metrech se minimalizuje.
    /// </summary>
    public static readonly List<string> RankingDistanceCriterionNames = new()
    {
        "Bus MHD", "Tram", "Metro", "Vlak", "Obchod", "Škola", "Lékař", "Hřiště"
    };

    /// <summary>
    /// Číselné položky inzerátu (items), které se maximalizují.
    /// </summary>
    public static readonly List<string> RankingCriterionNamesMax = new()
    {
        "Užitná plocha", "Podlaží"
    };

    /// <summary>
    /// Položky inzerátu (items) s kategoriemi.
    /// </summary>
    public static readonly Dictionary<string, List<string>> QualitativeCriterionNames = new()
    {
        { "Stavba", new() { "Cihlová", "Panelová", "Smíšená", "Skeletová" } },
        { "Stav objektu", new() { "Novostavba", "Po rekonstrukci", "Velmi dobrý", "Dobrý", "Před rekonstrukcí" } },
        { "Vlastnictví", new() { "Osobní", "Družstevní" } },
        { "Výtah", new() { "Ano", "Ne" } },
        { "Energetická náročnost budovy", new() { "A", "B", "C", "D", "E", "F", "G" } },
    };

    /// <summary>
    /// Převede text položky inzerátu na kategorii nebo číslo, které kritérium přijímá.
    /// Např. "3. podlaží z celkem 5" je 3, "Třída B - Velmi úsporná" je "B".
    /// </summary>
    public static object EditValueByCriterion(string criterionName, string value)
    {
        switch (criterionName)
        {
            case "Podlaží":
                return double.Parse(value.Split('.')[0], CultureInfo.InvariantCulture);
            case "Energetická náročnost budovy":
                return value.Split(' ')[1];
            default:
                return value;
        }
    }
}
