/*
 * Pairs a string key with a value of any type.
 */
namespace MultiCriteriaDecisionMaking.Utils;

public class KeyValue<T>
{
	public string Key { get; set; }
	public T Value { get; set; }

	public KeyValue(string key, T value)
	{
		Key = key;
		Value = value;
	}
}
