/*
 * Runs SrealityService against a local StubServer, started once for the class from flats.json,
 * with SREALITY_API_URL set to the stub's address. Each test builds a controller with the default
 * criteria plus chosen flat types. Besides checking the default criteria, the tests load flats
 * from the stub and expect errors for an inverted price range, a detail without seo and an
 * unreachable server. The last two point the variable elsewhere and restore it in finally, so
 * later tests still reach the shared stub.
 */
using System.Net;
using System.Net.Sockets;
using MultiCriteriaDecisionMaking.Controller;
using MultiCriteriaDecisionMaking.Criteria;
using Sreality.Enums;
using Sreality.Service;
using Sreality.Utils;
using SrealityStub;

namespace MultiCriteriaDecisionMakingTest
{
    [TestClass]
    public class SrealityServiceTest
    {
        private static HttpListener stub;

        [ClassInitialize]
        public static void StartStub(TestContext context)
        {
            stub = StubServer.Start(FreePort(), Path.Combine(AppContext.BaseDirectory, "flats.json"));
            Environment.SetEnvironmentVariable("SREALITY_API_URL", stub.Prefixes.First().TrimEnd('/'));
        }

        [ClassCleanup]
        public static void StopStub() => stub.Close();

        /// <summary>
        /// Binding to port 0 lets the system pick a free loopback port, which is read and then
        /// released for the caller.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static DecisionController ControllerWithFlatTypes(params string[] flatTypes)
        {
            DecisionController controller = new DecisionController();
            SrealityService.CreateDefaultCriteria(controller);
            QualitativeCriterion flatType = (QualitativeCriterion)controller.GetCriterion(EnumFlatCategory.Name);
            foreach (string type in flatTypes)
                flatType.TryAddCategory(type, 1);
            return controller;
        }

        [TestMethod]
        public void CreateDefaultCriteria_FillsAllDefaultCriteria()
        {
            DecisionController controller = ControllerWithFlatTypes();

            // 17 is the 15 names in EnumCriterion's three lists plus Typ bytu and Cena, both of
            // which are checked below.
            Assert.AreEqual(17, controller.NumberOfAllPossibleCriteria);
            Assert.IsInstanceOfType(controller.GetCriterion(EnumFlatCategory.Name), typeof(QualitativeCriterion));
            Assert.AreEqual(MultiCriteriaDecisionMaking.Enums.EnumCriterionGoal.Min, controller.GetCriterion("Cena").Type);
            Assert.AreEqual("vzdálenost", controller.GetCriterion("Metro").Description);
            Assert.AreEqual(4, ((QualitativeCriterion)controller.GetCriterion("Stavba")).Count);
        }

        [TestMethod]
        public async Task LoadListOfFlats_FromStub_LoadsMatchingFlatsWithValues()
        {
            DecisionController controller = ControllerWithFlatTypes("2+1", "3+kk");
            // Categories 5 and 6 are 2+1 and 3+kk in EnumFlatCategory, the types given to the
            // controller above; Location is region;district as in EnumLocation.
            FlatParameter parameter = new FlatParameter
            {
                MinPrice = 5000000,
                MaxPrice = 10000000,
                Location = "10;5002",
                CategoriesList = new List<string> { "5", "6" }
            };

            await SrealityService.LoadListOfFlatsForSaleFromSrealityAsync(controller, parameter);

            // Each variant name is expected to start with the listing title, contain the locality
            // and end with the listing's detail link.
            var flat = controller.Variants.Single(v => v.Name.EndsWith("/detail/prodej/byt/2+1/praha-2-vinohradska/1002"));
            Assert.AreEqual(2, controller.Variants.Count);
            Assert.IsTrue(controller.Variants.Any(v => v.Name.StartsWith("Prodej bytu 3+kk")));
            Assert.IsTrue(flat.Name.Contains("Vinohradská, Praha 2"));
            Assert.AreEqual(5220000d, flat["Cena"].Value);
            Assert.AreEqual(1d, flat[EnumFlatCategory.Name].Value);
            Assert.AreEqual(55d, flat["Užitná plocha"].Value);
            Assert.IsNotNull(flat["Metro"].Value);
            // Vlak is absent for this flat, so the lookup that tolerates a missing value is used
            // instead of the indexer.
            Assert.IsNull(flat.GetCriterionValueOrDefault("Vlak"));
            Assert.IsNotNull(flat["Výtah"].Value);
        }

        [TestMethod]
        public async Task LoadListOfFlats_MinimumAboveMaximum_ThrowsArgumentException()
        {
            // A minimum price of 2 above a maximum of 1 must be rejected with ArgumentException.
            FlatParameter parameter = new FlatParameter { MinPrice = 2, MaxPrice = 1, Location = "10;5002", CategoriesList = new List<string> { "5" } };

            await Assert.ThrowsExceptionAsync<ArgumentException>(() => SrealityService.LoadListOfFlatsForSaleFromSrealityAsync(ControllerWithFlatTypes("2+1"), parameter));
        }

        [TestMethod]
        public async Task LoadListOfFlats_DetailWithoutSeo_ErrorReachesCaller()
        {
            string dataPath = Path.GetTempFileName();
            // The flat has no seo. The stub reads seo while listing only when categories are
            // requested, so the empty CategoriesList below lets the flat be listed; its detail
            // then carries a null seo.
            File.WriteAllText(dataPath, "[{\"hash_id\": 1, \"name\": \"Prodej bytu\", \"price\": 1, \"locality\": \"Praha 2\", \"locality_region_id\": 10, \"locality_district_id\": 5002, \"poi\": [], \"items\": []}]");
            HttpListener stubWithoutSeo = StubServer.Start(FreePort(), dataPath);
            FlatParameter parameter = new FlatParameter { Location = "10;5002", CategoriesList = new List<string>() };
            // Saved so that finally can point later tests back at the shared stub.
            string address = Environment.GetEnvironmentVariable("SREALITY_API_URL");
            Environment.SetEnvironmentVariable("SREALITY_API_URL", stubWithoutSeo.Prefixes.First().TrimEnd('/'));
            try
            {
                await Assert.ThrowsExceptionAsync<AggregateException>(() => SrealityService.LoadListOfFlatsForSaleFromSrealityAsync(ControllerWithFlatTypes("2+1"), parameter));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SREALITY_API_URL", address);
                stubWithoutSeo.Close();
            }
        }

        [TestMethod]
        public async Task LoadListOfFlats_ServerUnreachable_AsksToCheckConnection()
        {
            FlatParameter parameter = new FlatParameter { Location = "10;5002", CategoriesList = new List<string> { "5" } };
            string address = Environment.GetEnvironmentVariable("SREALITY_API_URL");
            // A port just found free has no listener, so the request cannot connect.
            Environment.SetEnvironmentVariable("SREALITY_API_URL", $"http://127.0.0.1:{FreePort()}");
            try
            {
                var exception = await Assert.ThrowsExceptionAsync<Exception>(() => SrealityService.LoadListOfFlatsForSaleFromSrealityAsync(ControllerWithFlatTypes("2+1"), parameter));
                Assert.AreEqual("Zkontrolujte si, prosím, připojení k internetu.", exception.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SREALITY_API_URL", address);
            }
        }
    }
}
