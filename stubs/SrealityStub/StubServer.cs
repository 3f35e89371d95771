/*
 * Stand-in for the Sreality listings API (/api/cs/v2/estates list and /api/cs/v2/estates/{hash_id}
 * detail), which can't be reached here. It answers the two requests SrealityService makes from the
 * flats in flats.json, filtering by category_sub_cb, price range, region, district and per_page.
 * Listens on 127.0.0.1 only.
 */
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace SrealityStub;

public static class StubServer
{
    private const string ESTATES_PATH = "/api/cs/v2/estates";

    /// <summary>
    /// Starts answering on http://127.0.0.1:{port}/ with the flats of the data file.
    /// </summary>
    public static HttpListener Start(int port, string dataPath)
    {
        JsonArray flats = JsonNode.Parse(File.ReadAllText(dataPath))!.AsArray();
        HttpListener listener = new();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                Answer(context, flats);
            }
        });
        return listener;
    }

    private static void Answer(HttpListenerContext context, JsonArray flats)
    {
        string path = context.Request.Url!.AbsolutePath.TrimEnd('/');
        JsonNode? body = null;
        if (path == ESTATES_PATH)
            body = List(flats, context.Request.QueryString);
        else if (path.StartsWith(ESTATES_PATH + "/"))
            body = Detail(flats, path.Substring(ESTATES_PATH.Length + 1));

        context.Response.StatusCode = body == null ? 404 : 200;
        context.Response.ContentType = "application/json";
        byte[] bytes = Encoding.UTF8.GetBytes(body?.ToJsonString() ?? "{}");
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    private static JsonNode List(JsonArray flats, System.Collections.Specialized.NameValueCollection query)
    {
        string[] categories = (query["category_sub_cb"] ?? string.Empty).Split('|', StringSplitOptions.RemoveEmptyEntries);
        string[] price = (query["czk_price_summary_order2"] ?? "0|10000000000").Split('|');
        long minPrice = long.Parse(price[0]);
        long maxPrice = long.Parse(price[1]);
        int perPage = int.TryParse(query["per_page"], out int value) ? value : 20;

        IEnumerable<JsonNode> matching = flats
            .Select(flat => flat!)
            .Where(flat => categories.Length == 0 || categories.Contains(flat["seo"]!["category_sub_cb"]!.ToString()))
            .Where(flat => (long)flat["price"]! >= minPrice && (long)flat["price"]! <= maxPrice)
            .Where(flat => query["locality_region_id"] == null || flat["locality_region_id"]!.ToString() == query["locality_region_id"])
            .Where(flat => query["locality_district_id"] == null || flat["locality_district_id"]!.ToString() == query["locality_district_id"]);

        JsonArray estates = new();
        foreach (JsonNode flat in matching.Take(perPage))
        {
            estates.Add(new JsonObject
            {
                ["hash_id"] = flat["hash_id"]!.DeepClone(),
                ["name"] = flat["name"]!.DeepClone(),
                ["price"] = flat["price"]!.DeepClone(),
                ["locality"] = flat["locality"]!.DeepClone(),
            });
        }
        return new JsonObject { ["_embedded"] = new JsonObject { ["estates"] = estates } };
    }

    private static JsonNode? Detail(JsonArray flats, string hashId)
    {
        JsonNode? flat = flats.FirstOrDefault(f => f!["hash_id"]!.ToString() == hashId);
        if (flat == null)
            return null;
        return new JsonObject
        {
            ["seo"] = flat["seo"]?.DeepClone(),
            ["poi"] = flat["poi"]!.DeepClone(),
            ["items"] = flat["items"]!.DeepClone(),
        };
    }
}
