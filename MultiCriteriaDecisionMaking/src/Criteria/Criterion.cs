using MultiCriteriaDecisionMaking.Enums;

namespace MultiCriteriaDecisionMaking.Criteria
{
    /// <summary>
    /// Wrapper pro vyhodnocení hodnot na základě konkrétního kritéria.
    /// </summary>
    public abstract class Criterion
    {

        /// <summary>
        ///     Typ kritéria (zda se hledá minimální nebo maximální hodnota u daného kritéria).
        /// </summary>
        public EnumCriterionGoal Type { get; set; }

        /// <summary>
        /// Název kritéria.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// True pokud udává, že se jedná o měřitelnou hodnotu.
        /// </summary>
        public bool IsMeasuring { get; set; }
        /// <summary>
        /// Popis kritéria.
        /// </summary>
        public string? Description { get; set; }
        /// <summary>
        /// Celé zobrazovací jméno kritéria, obsahuje název i popis, pokud je zadán.
        /// </summary>
        public string FullName => this.Name + (string.IsNullOrWhiteSpace(Description) ? string.Empty : $" ({Description})");
        /// <summary>
        /// Surová váha vstupující metodou.
        /// </summary>
        public double RawWeight { get; set; }
        /// <summary>
        /// Váha udávající důležitost daného kritéria. Nastavuje se pomocí vyhodnocovací metody.
        /// </summary>
        public double Weight { get { return IsMeasuring ? RawWeight : 0; } set { RawWeight = value; } }
        /// <summary>
        /// Váha daného kritéria normalizovaná vzhledem k ostatním kritériím.
        /// </summary>
        private double normalizedWeight;
        public double NormalizedWeight
        {
            get { return Math.Round(normalizedWeight, 4); }
            set { normalizedWeight = value; }
        }

        /// <summary>
        /// Inicalizace kritéria.
        /// </summary>
        /// <param name="name">název kritéria</param>
        /// <param name="type">cíl optimalizace (min.|max.)</param>
        public Criterion(string name, EnumCriterionGoal type, string? description = null)
        {
            Name = name;
            Type = type;
            Description = description;
        }
    }
}
