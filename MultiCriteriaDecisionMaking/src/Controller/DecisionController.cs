/*
 * Holds the variants and a name-keyed registry of criteria, and runs one of the five scoring
 * methods on them. Evaluation picks the active criteria, fills their NormalizedWeight, keeps only
 * variants that have values for all of them, and clears old scores. It then passes new lists to
 * the method, which writes EvaluatedWeight on the shared Variant objects and sorts its own list,
 * leaving Variants in its original order. The method and weighting mode of the last successful run
 * are remembered so the result can be recomputed.
 */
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
            if (_listOfCriteriaMapper.ContainsKey(criterion.Name))
            {
                throw new ArgumentException($"Kritérium s tímto názvem již existuje. ({criterion.Name})");
            }

            _listOfCriteriaMapper.Add(criterion.Name, criterion);

            // Existing variants get an empty slot for the new criterion, so every variant stays
            // keyed by the same names.
            for (var i = 0; i < Variants.Count; i++)
            {
                Variants[i].AddCriterionValue(criterion, null);
            }
        }

        public Criterion GetCriterion(string name) => _listOfCriteriaMapper.TryGetValue(name, out var criterion)
            ? criterion
            : throw new ArgumentException($"Kritérium s tímto názvem neexistuje. ({name})");

        public Criterion GetCriterionByIndex(int index) => index >= 0 && index < _listOfCriteriaMapper.Count
            ? _listOfCriteriaMapper.ElementAt(index).Value
            : throw new ArgumentException("Index je mimo rozsah.");

        public void ClearCriteria()
        {
            // Only the registry is cleared. Variants keep their CriterionValue entries for the
            // removed criteria.
            _listOfCriteriaMapper.Clear();
        }

        /// <summary>
        /// Sort variants by Method.
        /// Result is property EvaluatedWeight on Variant.
        /// </summary>
        /// <param name="method">Using method for evaluate </param>
        /// <param name="autoComputeWeight">Equal weights for all measuring criteria. In the opposite, criteria with a weight are used</param>
        /// <returns>Sorted variants and list of criterion in descending order</returns>
        public (List<Variant> variants, List<Criterion> criterion) GetSortedOptimalVariantsByMethod(EnumMethod? method, bool autoComputeWeight = false)
        {
            var usingMethod = method ?? _lastUsingMethod ?? throw new ArgumentException("Není zvolena metoda.");

            // Auto mode takes the measuring criteria whatever their weight. Otherwise any
            // criterion with a positive weight is used.
            var criteria = _listOfCriteriaMapper
                .Where(c => autoComputeWeight ? c.Value.IsMeasuring : c.Value.Weight > 0)
                .Select(c => c.Value)
                .ToList();

            if (criteria.Count == 0)
            {
                throw new Exception("Není vybráno žádné kritérium s váhou. Vyhodnocení nelze provést!");
            }

            var sumOfWeights = criteria.Sum(c => c.Weight);
            for (int i = 0; i < criteria.Count; i++)
            {
                // For example, weights 2 and 3 give 0.4 and 0.6, or 0.5 each in auto mode. None of
                // the five methods reads this value; they use Weight or no weights at all.
                criteria[i].NormalizedWeight = autoComputeWeight ? 1.0 / criteria.Count : criteria[i].Weight / sumOfWeights;
            }

            var listOfFilteredVariants = Variants
                .Where(v => criteria.All(c => v.GetCriterionValueOrDefault(c.Name)?.Value != null))
                .ToList();

            if (listOfFilteredVariants.Count == 0)
            {
                throw new Exception("Žádná varianta nemá hodnoty všech vybraných kritérií. Vyhodnocení nelze provést!");
            }

            foreach (var variant in listOfFilteredVariants)
            {
                // This reset is required because WSA and the lexicographic method add onto an
                // existing EvaluatedWeight.
                variant.EvaluatedWeight = null;
            }

            if (usingMethod == EnumMethod.ElectreI)
            {
                ElectreIMethod.EvaluateAndSortVariants(listOfFilteredVariants, criteria);
            }
            else if (usingMethod == EnumMethod.Lexicographic)
            {

                LexicographicMethod.EvaluateAndSortVariants(listOfFilteredVariants, criteria);
            }
            else if (usingMethod == EnumMethod.Oreste)
            {
                OresteMethod.EvaluateAndSortVariants(listOfFilteredVariants, criteria);
            }
            else if (usingMethod == EnumMethod.Topsis)
            {
                TopsisMethod.EvaluateAndSortVariants(listOfFilteredVariants, criteria);
            }
            else if (usingMethod == EnumMethod.WSA)
            {
                WeightedSumApproachMethod.EvaluateAndSortVariants(listOfFilteredVariants, criteria);
            }

            // Saved only after the method returns, so a run that throws leaves the previous method
            // and mode in place.
            _lastUsingMethod = usingMethod;
            _lastAutoComputeWeight = autoComputeWeight;
            return (listOfFilteredVariants, criteria);
        }

        public (List<Variant> variants, List<Criterion> criterion) GetResultOfLastSuccessfulEvaluatedMethod(out bool autoComputeWeight)
        {
            if (_lastUsingMethod == null)
            {
                autoComputeWeight = false;
                return (new List<Variant>(), new List<Criterion>());
            }

            // Recomputes from the current data instead of returning a stored result.
            var result = GetSortedOptimalVariantsByMethod(_lastUsingMethod, _lastAutoComputeWeight);
            autoComputeWeight = _lastAutoComputeWeight;
            return result;
        }
    }
}
