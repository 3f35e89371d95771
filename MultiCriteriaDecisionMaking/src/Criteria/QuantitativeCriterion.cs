using MultiCriteriaDecisionMaking.Enums;

namespace MultiCriteriaDecisionMaking.Criteria
{
    /// <summary>
    /// Data struktura pro reprezentaci kvantitativního kritéria.
    /// </summary>
    public class QuantitativeCriterion : Criterion
    {

        /// <summary>
        /// Inicializace kvantitativního kritéria. Nastavuje výchozí hodnoty.
        /// </summary>
        /// <param name="name">jméno kritéria</param>
        /// <param name="type">typ kritéria</param>
        public QuantitativeCriterion(string name, EnumCriterionGoal type = EnumCriterionGoal.Max, double weight = 0)
            : base(name, type)
        {
            this.Weight = weight;
        }
    }
}
