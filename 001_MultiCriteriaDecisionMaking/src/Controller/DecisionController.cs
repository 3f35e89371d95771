using System;
using System.Collections.Generic;
using System.Linq;
using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Methods;
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Controller
{
    public partial class DecisionController
    {
        public List<Variant> Variants { get; } = new();

        public int NumberOfAllPossibleCriteria => _listOfCriteriaMapper.Count;

        public void AddCriterion(Criterion criterion)
        {
            if (Variants.Count == 0)
            {
                throw new Exception($"Please first add variants, then add criterion ({criterion.Name})");
            }

            if (_listOfCriteriaMapper.ContainsKey(criterion.Name))
            {
                return;
            }

            _listOfCriteriaMapper.Add(criterion.Name, criterion);

            for (var i = 0; i < Variants.Count; i++)
            {
                Variants[i].AddCriterionValue(criterion, null);
            }
        }

        public Criterion GetCriterion(string name) => _listOfCriteriaMapper[name];

        public Criterion GetCriterionByIndex(int index) => _listOfCriteriaMapper.ElementAt(index).Value;

        public void ClearCriteria()
        {
            _listOfCriteriaMapper.Clear();
        }

        /// <summary>
        /// Sort variants by Method.
        /// Result is property EvaluatedWeight on Variant.
        /// </summary>
        /// <param name="method">Using method for evaluate </param>
        /// <param name="autoComputeWeight">Automate compute weight, if not criteria doesn't have weight. In the opposite, throw error</param>
        /// <returns>Sorted variants and list of criterion in descending order</returns>
        public (List<Variant> variants, List<Criterion> criterion) GetSortedOptimalVariantsByMethod(EnumMethod? method, bool autoComputeWeight = false)
        {
            var criterion = _listOfCriteriaMapper
                .Where(c => c.Value.Weight > 0)
                .Select(c => c.Value)
                .ToList();

            if (autoComputeWeight)
            {
                var sumOfWeights = criterion.Sum(c => c.Weight);
                for (int i = 0; i < criterion.Count; i++)
                {
                    criterion[i].Weight = criterion[i].Weight / sumOfWeights;
                }
            }
            else if (criterion.Count != _listOfCriteriaMapper.Count || Math.Abs(criterion.Sum(c => c.Weight) - 1) > MethodHelper.DOUBLE_DIFFERENCE_LIMIT)
            {
                throw new Exception("There is not weight for all criteria. Cannot complete evaluation!");
            }

            var listOfFilteredVariants = Variants
                .Where(v => v.GetCriterionValues().Where(p => p.Value != null).Count() == _listOfCriteriaMapper.Count)
                .ToList();

            foreach (var variant in listOfFilteredVariants)
            {
                variant.EvaluatedWeight = null;
            }

            var usingMethod = method ?? _lastUsingMethod;
            if (usingMethod == EnumMethod.ElectreI)
            {
                ElectreIMethod.EvaluateAndSortVariants(listOfFilteredVariants, criterion);
            }
            else if (usingMethod == EnumMethod.Lexicographic)
            {

                LexicographicMethod.EvaluateAndSortVariants(listOfFilteredVariants, criterion);
            }
            else if (usingMethod == EnumMethod.Oreste)
            {
                OresteMethod.EvaluateAndSortVariants(listOfFilteredVariants, criterion);
            }
            else if (usingMethod == EnumMethod.Topsis)
            {
                TopsisMethod.EvaluateAndSortVariants(listOfFilteredVariants, criterion);
            }
            else if (usingMethod == EnumMethod.WSA)
            {
                WeightedSumApproachMethod.EvaluateAndSortVariants(listOfFilteredVariants, criterion);
            }

            _lastUsingMethod = usingMethod;
            _lastWeightAutoComputeWeight = autoComputeWeight;
            return (listOfFilteredVariants, criterion);
        }

        public (List<Variant> variants, List<Criterion> criterion) GetResultOfLastSuccessfulEvaluatedMethod(out bool autoComputeWeight)
        {
            var result = GetSortedOptimalVariantsByMethod(_lastUsingMethod, _lastWeightAutoComputeWeight);
            autoComputeWeight = _lastWeightAutoComputeWeight;
            return result;
        }
    }
}
