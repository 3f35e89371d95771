/*
 * A named alternative holding one CriterionValue per criterion, keyed by criterion name, plus the
 * EvaluatedWeight written by the scoring methods.
 */
using MultiCriteriaDecisionMaking.Criteria;

namespace MultiCriteriaDecisionMaking.Variants;

public partial class Variant
{
    public string Name { get; set; }

    /// <summary>
    /// Result of evaluation for compare
    /// </summary>
    public double? EvaluatedWeight { get; set; }

    public CriterionValue this[string name] => _list[name];

    public void AddCriterionValue(Criterion criterion, object value)
    {
        if (!_list.ContainsKey(criterion.Name))
        {
            var criterionValue = new CriterionValue { Criterion = criterion };
            if (value != null && criterion is QualitativeCriterion)
            {
                criterionValue.SetValueForQualitativeCriterion(value.ToString()!);
            }
            else if (value != null)
            {
                criterionValue.SetValueForRankingCriterion(Convert.ToDouble(value));
            }

            _list.Add(criterion.Name, criterionValue);
        }
        else
        {
            throw new ArgumentException("Criterion name already exist");
        }
    }

    public bool TryGetCriterionValue(string name, out CriterionValue criterionValue)
        => _list.TryGetValue(name, out criterionValue);

    public CriterionValue? GetCriterionValueOrDefault(string name) => _list.GetValueOrDefault(name);

    public IEnumerable<CriterionValue> GetCriterionValues() => _list.Values;
}
