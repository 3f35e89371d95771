/*
 * Holds one variant's value for one criterion. Value can only be set through the two setters
 * below, which choose the qualitative or numeric path and keep Description in step with it.
 */
using MultiCriteriaDecisionMaking.Variants;

namespace MultiCriteriaDecisionMaking.Criteria
{
    public class CriterionValue
    {
        public Criterion Criterion { get; set; }

        public string? Description { get; set; }

        public double? NormalizeWeight { get; set; }

        public void SetValueForQualitativeCriterion(string name)
        {
            var qualitativeCriterion = Criterion as QualitativeCriterion;
            if (qualitativeCriterion == null)
            {
                throw new InvalidCastException("This criterion is not qualitative!");
            }

            Value = qualitativeCriterion.GetWeightOfCategory(name);
            Description = name;
        }

        public void SetValueForRankingCriterion(double value)
        {
            // Any criterion other than QualitativeCriterion counts as ranking here. Description is
            // cleared so that no earlier category name is left behind.
            if (Criterion is QualitativeCriterion)
            {
                throw new InvalidCastException("This criterion is not ranking!");
            }

            Value = value;
            Description = null;
        }

        public double? Value { get; private set; }
    }
}
