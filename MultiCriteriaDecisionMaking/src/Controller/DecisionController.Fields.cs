using MultiCriteriaDecisionMaking.Criteria;
using MultiCriteriaDecisionMaking.Enums;

namespace MultiCriteriaDecisionMaking.Controller
{
    public partial class DecisionController
    {
        /// <summary>
        /// Všechna kritéria podle názvu, v pořadí přidání.
        /// </summary>
        private readonly Dictionary<string, Criterion> _listOfCriteriaMapper = new();

        /// <summary>
        /// Metoda a volba automatických vah posledního úspěšného vyhodnocení.
        /// </summary>
        private EnumMethod? _lastUsingMethod;

        private bool _lastAutoComputeWeight;
    }
}
