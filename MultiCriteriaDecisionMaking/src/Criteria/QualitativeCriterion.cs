using MultiCriteriaDecisionMaking.Enums;
using MultiCriteriaDecisionMaking.Utils;

namespace MultiCriteriaDecisionMaking.Criteria
{
    /// <summary>
    /// Data struktura pro reprezentaci kvalitativního kritéria.
    /// </summary>
    public class QualitativeCriterion : Criterion
    {
        /// <summary>
        /// Kolekce podporovaných hodnot daného kritéria.
        /// </summary>
        private Dictionary<string, KeyValue<double>> categories;

        private const string ERR_CATEGORY_DOES_NOT_EXIST = "Kategorie s tímto názvem neexistuje.";
        private const string ERR_CATEGORY_INDEX = "Index je mimo rozsah.";

        /// <summary>
        /// Vrací počet hodnot v kolekci kategorií pro daný kritérium.
        /// </summary>
        public int Count => categories.Count;

        /// <summary>
        /// Inicializace kvalitativního kritéria. Nastavuje výchozí hodnoty.
        /// </summary>
        /// <param name="type">typ kritéria</param>
        public QualitativeCriterion(string name, double weight = 0, EnumCriterionGoal type = EnumCriterionGoal.Max)
            : base(name, type)
        {
            this.Weight = weight;
            this.categories = new();
        }

        /// <summary>
        /// Přidání nové kategorie.
        /// </summary>
        /// <param name="key">název kategorie</param>
        /// <param name="value">váha kategorie</param>
        /// <returns>True co se podařilo přidat</returns>
        public bool TryAddCategory(string key, double value = 1)
        {
            if (this.categories.ContainsKey(key))
                return false;

            this.categories.Add(key, new KeyValue<double>(key, value));
            return true;
        }

        /// <summary>
        /// Získání hodnoty dané kategorie.
        /// </summary>
        /// <param name="key">název kategorie</param>
        /// <returns>váha kategorie</returns>
        public double GetWeightOfCategory(string key)
        {
            if (!categories.ContainsKey(key)) throw new ArgumentException(ERR_CATEGORY_DOES_NOT_EXIST);

            KeyValue<double> category = this.categories[key];
            return category.Value;
        }

        /// <summary>
        /// Nastavení hodnoty váhy pro daný název kategorie.
        /// </summary>
        /// <param name="key">název kategorie</param>
        /// <param name="weight">váha kategorie</param>
        /// <exception cref="ArgumentException"></exception>
        public void SetWeightOfCategory(string key, double weight)
        {
            if (!categories.ContainsKey(key)) throw new ArgumentException(ERR_CATEGORY_DOES_NOT_EXIST);

            KeyValue<double> category = this.categories[key];
            category.Value = weight;
        }

        /// <summary>
        /// Vrací informaci o tom, zda kategorie s daným jménem existuje nebo ne.
        /// </summary>
        /// <param name="key">název kategorie</param>
        /// <returns>True pokud existuje</returns>
        public bool ContainsCategory(string key)
        {
            return this.categories.ContainsKey(key);
        }

        /// <summary>
        /// Pokusí se odstranit kategorii dle zadané klíče.
        /// </summary>
        /// <param name="key">jméno kategorie</param>
        /// <returns>True při úspěchu</returns>
        public bool TryRemoveCategory(string key)
        {
            if (!categories.ContainsKey(key))
                return false;

            categories.Remove(key);
            return true;
        }

        /// <summary>
        /// Vrací kategorii ^ KeyValue<double> ^ na daném indexu.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>kategorie</returns>
        public KeyValue<double> GetCategoryByIndex(int index)
        {
            if (index >= categories.Count || index < 0) throw new ArgumentException(ERR_CATEGORY_INDEX);

            return categories.ElementAt(index).Value;
        }

        /// <summary>
        /// Vymaže všechny kategorie pro dané kritérium.
        /// </summary>
        public void ClearCategory()
        {
            this.categories.Clear();
        }
    }
}
