using System.Collections.Generic;

namespace Sreality.Utils;

public class FlatParameter
{
    public long? MinPrice { get; set; }

    public long? MaxPrice { get; set; }

    public string Location { get; set; }

    /// <summary>
    /// Returns Region part of the location property.
    /// </summary>
    public string Region => Location.Split(';')[0];

    /// <summary>
    /// Returns District part of the location property.
    /// </summary>
    public string District => Location.Split(';')[1];

    /// <summary>
    /// Sreality uses specific numbers as categories.
    /// This property hold`s list of category numbers.
    /// </summary>
    public List<string> CategoriesList { get; set; }

    /// <summary>
    /// Json payload provided in urls uses | char for link multiple categories.
    /// This is helper property returns string. 
    /// </summary>
    public string Categories => string.Join("|", CategoriesList);
}

public class Item
{
    public string Name { get; set; }

    public object Value { get; set; }
}

public class Poi
{ 
    // distance in meters 
    public double Distance { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }
}
internal class SeoJsonProperty
{
    // this number matches - https://www.sreality.cz/en/search/for-sale/apartments
    public int Category_sub_cb { get; set; }

    public int Category_type_cb { get; set; }

    public string Locality { get; set; }
}
