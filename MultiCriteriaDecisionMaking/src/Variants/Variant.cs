/*
 * Stores one variant's values per criterion, keyed by the criterion's name, together with the
 * score computed for the variant.
 */
using MultiCriteriaDecisionMaking.Criteria;

namespace MultiCriteriaDecisionMaking.Variants;

public class Variant
{
	private double? evaluatedWeight;
	private const string ERR_CRITERION_DOES_NOT_EXIST = "Kritérium s tímto názvem neexistuje.";


	private const string ERR_CRITERION_ALREADY_EXIST = "Kritérium s tímto názvem již existuje.";


	private Dictionary<string, CriterionValue> criteriaValues;


	public string Name { get; set; }
	public double? EvaluatedWeight
	{
		// The getter never returns null: an unset score reads as 0, and others are rounded to four
		// decimals, e.g. 0.123456 becomes 0.1235.
		get => Math.Round(evaluatedWeight ?? 0.0, 4); set => evaluatedWeight = value;
	}
	public CriterionValue this[string name]
	{
		get
		{
			// Unknown names throw ArgumentException here, while GetCriterionValueOrDefault returns
			// null for them.
			if (!criteriaValues.ContainsKey(name))
				throw new ArgumentException($"{ERR_CRITERION_DOES_NOT_EXIST} ({name})");

			return criteriaValues[name];
		}
	}

	public void AddCriterionValue(Criterion criterion, object value)
	{
		// Each criterion name can hold only one value per variant; a second add with the same name
		// throws.
		if (criteriaValues.ContainsKey(criterion.Name))
			throw new ArgumentException($"{ERR_CRITERION_ALREADY_EXIST} ({criterion.Name})");

		var criterionValue = new CriterionValue(criterion, value);
		criteriaValues.Add(criterionValue.Criterion.Name, criterionValue);
	}

	public bool TryGetCriterionValue(string name, out CriterionValue criterionValue)
	{
		return criteriaValues.TryGetValue(name, out criterionValue);
	}

	public CriterionValue GetCriterionValueOrDefault(string name)
	{
		return criteriaValues.TryGetValue(name, out var criterionValue) ? criterionValue : null;
	}

	public IEnumerable<CriterionValue> GetCriterionValues() => criteriaValues.Values;

	public Variant(string name)
	{
		this.Name = name;
		EvaluatedWeight = null;
		criteriaValues = new Dictionary<string, CriterionValue>();
	}
}
