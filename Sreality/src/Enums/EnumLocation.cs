namespace Sreality.Enums;

/// <summary>
/// Lokality, které lze vybrat na mapě.
/// </summary>
public static class EnumLocation
{
    /// <summary>
    /// Mapa okresů (shapes s Id okresu), relativně ke složce programu.
    /// </summary>
    public const string MapPath = "Maps/praha.xml";

    /// <summary>
    /// Id území na mapě ve tvaru "regionId;districtId" (locality_region_id a locality_district_id Sreality).
    /// </summary>
    public static readonly List<string> LocationIds = new()
    {
        "10;5001", "10;5002", "10;5003", "10;5004", "10;5005",
        "10;5006", "10;5007", "10;5008", "10;5009", "10;5010",
    };
}
