/*
 * Keeps a criterion's named categories with one weight each, so a textual answer can be turned
 * into a number through GetWeightOfCategory.
 */
using MultiCriteriaDecisionMaking.Utils;

namespace MultiCriteriaDecisionMaking.Criteria
{
    public partial class QualitativeCriterion : Criterion
    {
        public int Count => categories.Count;

        /// <summary>
        /// When the key is already present this returns false and leaves the existing weight as it
        /// is. New categories default to weight 1.
        /// </summary>
        public bool TryAddCategory(string key, double value = 1)
        {
            if (categories.ContainsKey(key))
            {
                return false;
            }

            categories.Add(key, value);
            return true;
        }

        public double GetWeightOfCategory(string key) => categories[key];

        public void SetWeightOfCategory(string key, double weight) => categories[key] = weight;

        public bool ContainsCategory(string key) => categories.ContainsKey(key);

        public bool TryRemoveCategory(string key) => categories.Remove(key);

        public KeyValue<double> GetCategoryByIndex(int index)
        {
            // The whole collection is copied on every call, so the index follows enumeration
            // order, and an out-of-range index throws from the array access.
            var arrayOfCategories = categories.ToArray();
            var (key, value) = arrayOfCategories[index];

            return new KeyValue<double>(){ Key = key, Value = value };
        }

        public void ClearCategory() => categories.Clear();
    }
}
