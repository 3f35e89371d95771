/*
 * Abstract base for one decision criterion. It holds the optimisation direction, name,
 * description, a measuring flag and three weight fields. FullName joins the name and description
 * with a semicolon.
 */
using MultiCriteriaDecisionMaking.Enums;

namespace MultiCriteriaDecisionMaking.Criteria
{
    public abstract class Criterion
    {
        public EnumCriterionGoal Type { get; set; }

        public string Name { get; set; }

        public bool IsMeasuring { get; set; }

        public string Description { get; set; }

        public string FullName => Name + ";" + Description;

        public double RawWeight { get; set; }

        public double Weight { get; set; }

        public double NormalizedWeight { get; set; }
    }
}
