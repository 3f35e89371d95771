namespace Sreality.View;

/// <summary>
/// Inzerát, jak ho ukazuje seznam inzerátů.
/// </summary>
public class SrealityEstateJsonDto
{
    public long Hash_id { get; set; }

    public string Name { get; set; }

    public long Price { get; set; }

    public string Locality { get; set; }
}
