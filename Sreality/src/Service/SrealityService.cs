/*
 * Loads flats for sale from the Sreality API and turns each one into a Variant scored against the
 * controller's criteria. CreateDefaultCriteria registers criteria under names that the loaders
 * later look up through GetCriterion, so it sets the vocabulary that list and detail data must
 * match. LoadListOfFlatsForSaleFromSrealityAsync fetches one list page and then fetches each
 * estate's detail in parallel. It fills category, price, point-of-interest distances and item
 * values, then appends to controller.Variants under a lock. LoadTest runs the same per-estate
 * steps, but reads the embedded list string and the detailSreality dictionary instead of making
 * requests.
 */
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Utils;
using MultiCriteriaDecisionMaking.Variants;
using Sreality.Enums;
using Sreality.Model;
using Sreality.Utils;
using Sreality.View;
using System.Net;
using System.Text.Json;

namespace Sreality.Service
{
    public static partial class SrealityService
    {
        /// <summary>
        /// Case-insensitive matching lets DTO properties such as Hash_id and Category_sub_cb bind
        /// to the lower-case keys in the API's JSON.
        /// </summary>
        private static readonly JsonSerializerOptions jsonSerializerOptions = new()
        {
            PropertyNameCaseInsensitive = true,
        };

        /// <summary>
        /// Canned list response that LoadTest reads in place of a network call; only its
        /// "_embedded" property is read, through GetFirstObject.
        /// </summary>
        private static readonly string srealityList = "{\n\"_links\": {\n\"self\": {\n\"href\": \"/api/cs/v2/estates?category_main_cb=1&category_sub_cb=2%7C3%7C5%7C6%7C7%7C9%7C10%7C11%7C12&category_type_cb=1&czk_price_summary_order2=0%7C10000000000&locality_district_id=72&locality_region_id=10&no_auction=true&no_index_auction=true&no_index_ownership=true&no_index_price=false&no_index_unknown=false&page=1&per_page=20&tms=1707431942195\",\n\"title\": null\n\"methods\": [\n\"GET\",\n\u022CHEAD\u022D\n],\n},\n},\n\"_embedded\": {\n\"estates\": [\n{\n\"_links\": {\n\"self\": {\n\"href\": \"/api/cs/v2/estates/2707585356\",\n\"title\": \"/api/cs/v2/estates/2707585356\",\n\"methods\": [\n\u022CGET\u022D,\n\u022CHEAD\u022D\n],\n},\n},\n\"_embedded\": {\n\"favourite\": {\n\"_links\": {\n\"self\": {\n\"href\": \"/api/cs/v2/users/10000001/favourites/2707585356\",\n\"title\": \"/api/cs/v2/users/10000001/favourites/2707585356\",\n\"methods\": [\n\u022CGET\u022D\n],\n},\n},\n\u022CneededObjects\u022D:{},\n\"wasAdded\": false,\n},\n},\n\u022Cfunnel_url\u022D: null,\n\"googleDisplayAds\": [],\n\u022CgoogleAdsAdmanager\u022D: [],\n\u022Clocality\u022D: \u022CLvovská: Praha 10, okres Praha\u022D,\n\u022Clink\u022D: \u022C/detail/prodej/byt/2+1/lvovska-praha-10-horni-mecholupy/2707585356\u022D,\n\u022Cmap\u022D: null,\n\u022Cname\u022D: \u022CProdej bytu 2+1 72 m²\u022D,\n\u022Cprice\u022D: 8125000,\n\"seo\": {\n\"category_main_cb\": 1,\n\"category_sub_cb\": 3,\n\u022Clocality\u022D: \u022Clvovska-praha-10-horni-mecholupy\u022D,\n\"category_type_cb\": 1,\n},\n\u022Cthumb_small_url\u022D: null,\n\u022Cthumb_medium_url\u022D: null,\n\"thumb_medium_height\": 0,\n\"thumb_medium_width\": 0,\n},\n],\n},\n\u022CgoogleDisplayAds\u022D:[\n{\n\u022CbidId\u022D: \u022Cd500ea1d-810c-4fcb-92b2-678d187f2388\u022D,\n\u022Cslot\u022D: \u022Cleaderboard\u022D,\n\u022CdisplayAds\u022D: [\n{\n\"contentType\": \u022Chtml\u022D,\n\u022CadContent\u022D: \u0022CZM20915220324022831\u0022D,\n\"cpm\": 0.01,\n\"h\": 250,\n\u022Cw\u022D:300,\n},\n],\n},\n],\n\"googleAdsAdmanager\": [\n{\n\u022CbidId\u022D: \u022Ce1a964e4-5405-4e1c-9b8e-8e7e73f33104\u022D,\n\"slot\": \u022CpictureInPictureDesktopSkyscraper\u022D,\n\"displayAds\": [],\n},\n{\n\u022CbidId\u022D: \u022Ce0900757-38d6-4c60-aa61-7beeda68ac0e\u022D,\n\"slot\": \u022CBRZ_DOMOV\u022D,\n\u022CdisplayAds\u022D: [],\n},\n{\n\u022CbidId\u022D: \u022Cf9044ece-43d5-4fd3-8924-2ec459296943\u022D,\n\u022Cslot\u022D: \u022CbottomOfLeftColumn\u022D,\n\"displayAds\": [],\n},\n{\n\"bidId\": \u022C5583b8e0-8b18-4946-aaa6-1fc6e931b2d0\u022D,\n\"slot\": \u0022right_column\u0022,\n\u022CdisplayAds\u022D: [],\n},\n{\n\"bidId\": \u0022aef9ec75-ba81-40a6-8f95-58c9c5b4d2c0\u0022,\n\"slot\": \u0022PrazePlus1Slot\u0022,\n\"displayAds\": [\n{\n\u0022contentType\u0022: \u0022html\u0022,\n\u0022adContent\u0022: \u0022LUC30101550259202\u0022,\n\u0022cpm\u0022: 0.01,\n\"h\": 600,\n\"w\": 300,\n}\n],\n}\n]\n}";

        /// <summary>
        /// Detail JSON per estate, keyed by Hash_id, which LoadTest reads instead of requesting
        /// each detail.
        /// </summary>
        private static readonly Dictionary<long, string> detailSreality = new();

        /// <summary>
        /// Adresa Sreality API (schéma a host). Proměnná prostředí SREALITY_API_URL ji přesměruje, např. na http://127.0.0.1:5080.
        /// </summary>
        private static string ApiAddress => Environment.GetEnvironmentVariable("SREALITY_API_URL") ?? "https://www.sreality.cz";

       /// <summary>
       /// Clears the variants, requests a single list page and builds one variant per distinct
       /// estate. A null price bound becomes 0 or 10000000000; with MinPrice 2000000 and MaxPrice
       /// null the filter is "czk_price_summary_order2=2000000%7C10000000000", where %7C is an
       /// encoded '|'.
       /// </summary>
       public static async Task LoadListOfFlatsForSaleFromSrealityAsync(DecisionController controller, FlatParameter parameters)
        {
            // The check applies only when both bounds are set, and equal bounds pass because the
            // comparison is strict.
            if (parameters.MaxPrice is not null && parameters.MinPrice is not null && parameters.MaxPrice < parameters.MinPrice)
            {
                throw new ArgumentException("Maximální cena musí být větší než minimální");
            }

            // Clearing happens before the request, so if the request throws, the controller is
            // left with no variants.
            controller.Variants.Clear();

            string price = $"czk_price_summary_order2={parameters.MinPrice ?? 0}%7C{parameters.MaxPrice ?? 10000000000}";
            // Only one page is requested (per_page=20, no page parameter), so at most that many
            // estates are considered.
            string url = $"{ApiAddress}/api/cs/v2/estates?category_main_cb=1&category_sub_cb={parameters.Categories}&category_type_cb=1&{price}&locality_district_id={parameters.District}&locality_region_id={parameters.Region}&per_page=20";

            string result = SrealityApiRequest(url);

            SrealityDataJsonDto? estates = GetFirstObject<SrealityDataJsonDto>(result, "_embedded");

            HashSet<long> hashIds = new();
            // Each body makes a blocking detail request, so the requests run concurrently.
            // Variants are added in completion order, not list order. An exception outside the
            // inner try escapes the body and Parallel.ForEach rethrows it wrapped in an
            // AggregateException.
            Parallel.ForEach(estates.Estates, (estate) =>
            {
                // HashSet is not thread-safe, so every Add goes through this lock.
                lock (hashIds)
                {
                    // The return leaves only this lambda call, so a repeated Hash_id skips just
                    // the duplicate estate.
                    if (!hashIds.Add(estate.Hash_id)) { return ; }
                }

                string detailUrl = $"{ApiAddress}/api/cs/v2/estates/{estate.Hash_id}";

                string detailResult = SrealityApiRequest(detailUrl);
                SrealityDetailRealEstateJsonDto? detail = JsonSerializer.Deserialize<SrealityDetailRealEstateJsonDto>(detailResult, jsonSerializerOptions);

                // The numeric sub-category is converted to its text form through EnumFlatCategory.
                // That text is both the category criterion value and a path segment of the link.
                string flatType = EnumFlatCategory.GetEnum(detail.Seo.Category_sub_cb.ToString()).Value;
                // The link always points at the public site, even when ApiAddress has been
                // redirected.
                string link = $"https://www.sreality.cz/detail/prodej/byt/{flatType}/{detail.Seo.Locality}/{estate.Hash_id}";

                // A price of 1 is shown as "Cena na dotaz"; any other price uses the
                // culture-dependent N format, e.g. 8125000 becomes "8,125,000.00" under en-US.
                string name = $"{estate.Name} ({(estate.Price == 1 ? "Cena na dotaz" : $"{estate.Price:N}" + " Kč")}) {estate.Locality}{Environment.NewLine}{link}";
                Variant variant = new(name);
                // A failure while adding the category or price drops the whole variant instead of
                // adding a partial one. LoadPoi and LoadItems catch their own per-entry failures.
                try
                {
                    Criterion criterionForSeo = controller.GetCriterion(EnumFlatCategory.Name);
                    variant.AddCriterionValue(criterionForSeo, flatType);

                    // Estates priced at 1 get no price value, so the price criterion stays unset
                    // for them.
                    if (estate.Price != 1)
                    {
                        Criterion criterionPrice = controller.GetCriterion("Cena");
                        variant.AddCriterionValue(criterionPrice, estate.Price);
                    }
                    LoadPoi(controller, detail, variant);
                    LoadItems(controller, detail, variant);
                }
                catch (Exception)
                {
                    return;
                }
                // The lock object is the list itself; any other code that adds concurrently must
                // lock the same list.
                lock (controller.Variants)
                {
                    controller.Variants.Add(variant);
                }
            });
        }

        /// <summary>
        /// Blocks the calling thread until the whole body is read. Any failure, including a
        /// WebException for an error status, is replaced by a generic Exception carrying the Czech
        /// message, and the original exception is discarded.
        /// </summary>
        private static string SrealityApiRequest(string url)
        {
            string result;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

            // GZip decompression is enabled so that compressed responses are read as plain text.
            request.AutomaticDecompression = DecompressionMethods.GZip;
            request.ContentType = "application/json";

            try
            {
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using Stream stream = response.GetResponseStream();
                using StreamReader reader = new(stream);

                result = reader.ReadToEnd();
            }
            catch
            {
                throw new Exception("Zkontrolujte si, prosím, připojení k internetu.");
            }

            return result;
        }

        /// <summary>
        /// Replaces all criteria, adding them in this order: category, price, distances, maximised
        /// counts, then qualitative criteria. LoadPoi and LoadItems find criteria by poi.Name and
        /// item.Name, so these names decide which API values are kept.
        /// </summary>
        public static void CreateDefaultCriteria(DecisionController controller)
        {
            controller.ClearCriteria();

            // The category criterion starts with no categories; LoadTest, for example, fills it
            // with "1+kk" and "1+1".
            Criterion criterionFlatCategory = new QualitativeCriterion(EnumFlatCategory.Name, 0, EnumCriterionGoal.Max);
            controller.AddCriterion(criterionFlatCategory);

            Criterion criterionPrice = new QuantitativeCriterion("Cena", EnumCriterionGoal.Min);
            controller.AddCriterion(criterionPrice);

            foreach (var criterionName in EnumCriterion.RankingDistanceCriterionNames)
            {
                QuantitativeCriterion criterionDistance = new(criterionName, EnumCriterionGoal.Min)
                {
                    Description = "vzdálenost"
                };
                controller.AddCriterion(criterionDistance);
            }

            foreach (var criterionName in EnumCriterion.RankingCriterionNamesMax)
            {
                QuantitativeCriterion criterionMax = new(criterionName, EnumCriterionGoal.Max);
                controller.AddCriterion(criterionMax);
            }

            foreach (var criterionCategories in EnumCriterion.QualitativeCriterionNames)
            {
                QualitativeCriterion criterionQualitative = new(criterionCategories.Key, 0, EnumCriterionGoal.Max);
                foreach (var item in criterionCategories.Value)
                {
                    criterionQualitative.TryAddCategory(item, 1);
                }
                controller.AddCriterion(criterionQualitative);
            }
        }

        /// <summary>
        /// Same per-estate steps as the network loader, but from in-memory data and with no
        /// try/catch, so any failure escapes through Parallel.ForEach. The category criterion is
        /// first restricted to "1+kk" and "1+1".
        /// </summary>
        public static async Task LoadTest(DecisionController controller, FlatParameter parameters)
        {
            // The as-cast yields null if the criterion registered under that name is not
            // qualitative.
            QualitativeCriterion flatCriterion = controller.GetCriterion(EnumFlatCategory.Name) as QualitativeCriterion;

            flatCriterion.ClearCategory();
            flatCriterion.TryAddCategory("1+kk", 1);
            flatCriterion.TryAddCategory("1+1", 1);

            SrealityDataJsonDto? estates = GetFirstObject<SrealityDataJsonDto>(srealityList, "_embedded");

            controller.Variants.Clear();

            HashSet<long> hashIds = new();
            Parallel.ForEach(estates.Estates, (estate) =>
            {
                lock (hashIds)
                {
                    if (!hashIds.Add(estate.Hash_id)) { return; }
                }

                // The detail is looked up by Hash_id, so every listed estate needs an entry in
                // detailSreality.
                SrealityDetailRealEstateJsonDto? detail = JsonSerializer.Deserialize<SrealityDetailRealEstateJsonDto>(detailSreality[estate.Hash_id], jsonSerializerOptions);
                string flatType = EnumFlatCategory.GetEnum(detail.Seo.Category_sub_cb.ToString()).Value;
                string link = $"https://www.sreality.cz/detail/prodej/byt/{flatType}/{detail.Seo.Locality}/{estate.Hash_id}";

                string name = $"{estate.Name} ({(estate.Price == 1 ? "Cena na dotaz" : $"{estate.Price:N}" + " Kč")}) {estate.Locality}{Environment.NewLine}{link}";
                Variant variant = new(name);

                Criterion criterionForSeo = controller.GetCriterion(EnumFlatCategory.Name);
                variant.AddCriterionValue(criterionForSeo, flatType);

                if (estate.Price != 1)
                {
                    Criterion criterionPrice = controller.GetCriterion("Cena");
                    variant.AddCriterionValue(criterionPrice, estate.Price);
                }

                LoadPoi(controller, detail, variant);
                LoadItems(controller, detail, variant);

                lock (controller.Variants)
                {
                    controller.Variants.Add(variant);
                }
            });
        }

        private static void LoadPoi(DecisionController controller, SrealityDetailRealEstateJsonDto? detail, Variant variant)
        {
            // A missing detail or POI list just adds no distances.
            if (detail is null || detail.Poi is null) { return; }

            foreach (var poi in detail.Poi)
            {
                try
                {
                    // A POI whose name has no matching criterion is skipped by the catch, and the
                    // remaining POIs are still processed.
                    Criterion criterionForPoi = controller.GetCriterion(poi.Name);
                    variant.AddCriterionValue(criterionForPoi, poi.Distance);
                }
                catch
                {
                    continue;
                }
            }
        }

        private static void LoadItems(DecisionController controller, SrealityDetailRealEstateJsonDto? detail, Variant variant)
        {
            if (detail is null || detail.Items is null) { return; }

            // Items are handled one by one; a failure on one item skips only that item.
            foreach (var item in detail.Items)
            {
                try
                {
                    Criterion criterionForItems= controller.GetCriterion(item.Name);

                    object value;
                    // Value is expected to hold a JsonElement, as it does when deserialized into
                    // an object-typed property; anything else fails the cast and the item is
                    // skipped.
                    JsonElement jsonelement = (JsonElement)item.Value;

                    if (jsonelement.ValueKind == JsonValueKind.String) 
                    {
                        value = JsonSerializer.Deserialize<string>(jsonelement);
                        // Strings are unwrapped first and then normalised per criterion by
                        // EditValueByCriterion.
                        value = EnumCriterion.EditValueByCriterion(item.Name, (string)value);
                    }
                    else if (jsonelement.ValueKind == JsonValueKind.True)
                    {
                        // Booleans become the Czech words "Ano" and "Ne", e.g. true becomes "Ano".
                        value = "Ano";
                    }
                    else if (jsonelement.ValueKind == JsonValueKind.False)
                    {
                        value = "Ne";
                    }
                    else
                    {
                        // Every other kind is read as a double; arrays, objects or null fail to
                        // convert, and the item is skipped.
                        value = JsonSerializer.Deserialize<double>(jsonelement);
                    }

                    variant.AddCriterionValue(criterionForItems, value);
                }
                catch
                {
                    continue;
                }
            }
        }
 
        /// <summary>
        /// Parses the whole text and deserializes one top-level property into T. GetProperty throws
        /// KeyNotFoundException when the property is absent.
        /// </summary>
        private static T GetFirstObject<T>(string json, string propertyName)
        {
            using JsonDocument document = JsonDocument.Parse(json);
            
            JsonElement root = document.RootElement;
            JsonElement element = root.GetProperty(propertyName);
            
            // The element is copied out as raw text before deserializing, so the result does not
            // depend on the document, which is disposed when the method returns.
            return JsonSerializer.Deserialize<T>(element.GetRawText(), jsonSerializerOptions);
        }
    }
}
