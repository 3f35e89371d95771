using Sreality.View;

namespace Sreality.Model;

/// <summary>
/// Obsah "_embedded" odpovědi seznamu inzerátů.
/// </summary>
public class SrealityDataJsonDto
{
    public List<SrealityEstateJsonDto> Estates { get; set; } = new();
}
