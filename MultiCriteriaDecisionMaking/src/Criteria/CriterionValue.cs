namespace MultiCriteriaDecisionMaking.Criteria
{
    /// <summary>
    /// Kapsuluje hodnotu, která odpovídá danému kritériu.
    /// </summary>
    public class CriterionValue
    {
        private double? computedWeight;           // Pokud je hodnota vypočtena
        private double? ratioValue;                // Kvantitativní kritérium (1, 2, 3...)
        private string? qualitativeValue;          // Kvalitativní kritérium (A, B, C...)

        /// <summary>
        /// Vztažené kritérium k hodnotě.
        /// </summary>
        public Criterion Criterion { get; set; }

        /// <summary>
        /// Popis dodatku pro danou hodnotu.
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Normalizovaná váha hodnoty.
        /// </summary>
        public double? NormalizeWeight
        {
            get { return Math.Round(computedWeight.GetValueOrDefault(), 4); }
            set { computedWeight = value; }
        }

        /// <summary>
        /// Inicializace wrapperu pro hodnotu.
        /// </summary>
        /// <param name="criterion">vztažené kritérium</param>
        private CriterionValue(Criterion criterion)
        {
            if (criterion == null)
                throw new ArgumentException("Kritérium musí být nastaveno.");
            this.Criterion = criterion;
        }

        /// <summary>
        /// Inicializace wrapperu pro hodnotu.
        /// </summary>
        /// <param name="criterion">vztažené kritérium</param>
        /// <param name="value">jméno kategorie nebo hodnota</param>
        public CriterionValue(Criterion criterion, object? value)
            : this(criterion)
        {
            if (value is string name && this.Criterion is QualitativeCriterion)
            {
                SetValueForQualitativeCriterion(name);
            }
            else if (IsNumber(value))
            {
                double numberValue = Convert.ToDouble(value);
                SetValueForRankingCriterion(numberValue);
            }
            else if (value is string text && double.TryParse(text, out double doubleNumber))
            {
                SetValueForRankingCriterion(doubleNumber);
                return;
            }
            else
                throw new ArgumentException("Neznámý typ hodnoty.");
        }

        /// <summary>
        /// Funkce, která na základě vstupu zjistí, zda se jedná o číslo nebo ne.
        /// </summary>
        /// <param name="value">vstupní hodnota</param>
        /// <returns>True pokud se jedná o číslo</returns>
        private static bool IsNumber(object? value)
        {
            return value is sbyte
                    || value is byte
                    || value is short
                    || value is ushort
                    || value is int
                    || value is uint
                    || value is long
                    || value is ulong
                    || value is float
                    || value is double
                    || value is decimal
                    || value is System.Numerics.BigInteger;
        }

        /// <summary>
        /// Nastavení hodnoty pro kategorii.
        /// </summary>
        /// <param name="name">jméno kategorie</param>
        /// <exception cref="ArgumentException">pokud kategorie neexistuje</exception>
        public void SetValueForQualitativeCriterion(string name)
        {
            if (this.Criterion is not QualitativeCriterion qualitative || !qualitative.ContainsCategory(name))
                throw new ArgumentException($"Ke kritériu nebyla nalezena kategorie \"{name}\" nebo se nejedná o kvalitativní kritérium.");
            this.qualitativeValue = name;
        }

        /// <summary>
        /// Nastavení hodnoty pro kvantitativní kritérium.
        /// </summary>
        /// <param name="value">vstupní hodnota kritéria</param>
        /// <exception cref="ArgumentException">pokud kritérium není kvantitativní</exception>
        public void SetValueForRankingCriterion(double value)
        {
            if (this.Criterion is not QuantitativeCriterion)
                throw new ArgumentException("Kritériu není kvantitativní.");
            this.ratioValue = value;
        }

        /// <summary>
        /// Načtená hodnota z kritéria. V závislosti na typu kritéria vrací ^rationValue^ nebo ^qualitativeValue
        /// </summary>
        public double? Value
        {
            get
            {
                if (this.Criterion is QuantitativeCriterion)
                    return this.ratioValue;
                else if (this.Criterion is QualitativeCriterion qualitative)
                    return qualitative.GetWeightOfCategory(qualitativeValue);
                else
                    return null;
            }
        }
    }
}
