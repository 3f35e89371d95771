/*
 * Holds the seo block, points of interest and items read from a listing's detail response.
 */
using Sreality.Utils;

namespace Sreality.Model;

/// <summary>
/// Odpověď detailu inzerátu.
/// </summary>
internal class SrealityDetailRealEstateJsonDto
{
    public SeoJsonProperty Seo { get; set; }

    public List<Poi> Poi { get; set; }

    public List<Item> Items { get; set; }
}
