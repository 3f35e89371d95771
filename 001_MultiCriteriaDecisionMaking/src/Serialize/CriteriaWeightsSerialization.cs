/*
 * Saves and restores criterion weights as a JSON object that maps criterion names to weights. The
 * criteria are reached through the first variant's values.
 */
using System.Text.Json;
using MultiCriteriaDecisionMaking.Controller;

namespace MultiCriteriaDecisionMaking.Serialize
{
    public static class CriteriaWeightsSerialization
    {
        public static void SerializeWeightsOfCriteria(this DecisionController controller, string path)
        {
            var weightsOfCriterias = new Dictionary<string, double>();
            // Throws if there are no variants, because the criteria are read from the first one.
            foreach (var criterionValue in controller.Variants[0].GetCriterionValues())
            {
                weightsOfCriterias.Add(criterionValue.Criterion.Name, criterionValue.Criterion.Weight);
            }

            var json = JsonSerializer.Serialize(weightsOfCriterias);
            File.WriteAllText(path, json);
        }

        public static void LoadWeightsOfCriteria(this DecisionController controller, string path)
        {
            if (File.Exists(path))
            {
                var json = File.ReadAllText(path);
                var weightsOfCriteria = JsonSerializer.Deserialize<Dictionary<string, double>>(json);
                double totalSum = 0;
                foreach (var (_, value) in weightsOfCriteria!)
                {
                    totalSum += value;
                }

                foreach (var criterionValue in controller.Variants[0].GetCriterionValues())
                {
                    if (weightsOfCriteria.TryGetValue(criterionValue.Criterion.Name, out var value))
                    {
                        // Each loaded weight is divided by the sum of every entry in the file,
                        // including names that match no criterion. For example, A: 2 and B: 6
                        // become 0.25 and 0.75. A zero sum keeps the values as stored, and
                        // criteria not named in the file keep their current weight.
                        criterionValue.Criterion.Weight = totalSum == 0 ? value : value / totalSum;
                    }
                }
            }
        }
    }
}
