/*
 * Converts the package list JSON into packages. Parse turns the whole text into plain collections
 * with ToObject and walks the top-level array. For each object entry it takes a package from the
 * subclass's GetPackage and fills it with ParseCustom. An override of ParseCustom that reads more
 * keys must call the base to keep the id and hard currency.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace Core.Payment
{
	public interface IPaymentPackageListParser
	{
		IGamePaymentPackage[] Parse(string json);
	}

	/// <summary>
	/// Turns the package list JSON (an array of package objects) into packages. JSON objects are
	/// read as Hashtables, arrays as ArrayLists, whole numbers as int, other numbers as double.
	/// </summary>
	public abstract class PaymentPackageListParser<T> : IPaymentPackageListParser where T : GamePaymentPackage
	{
		private const string ID = "id";
		private const string HARD_CURRENCY = "hardCurrency";

		public IGamePaymentPackage[] Parse(string json)
		{
			List<IGamePaymentPackage> packages = new List<IGamePaymentPackage>();
			// A root that is not an array gives null here, so Parse returns an empty array;
			// entries that are not objects are skipped below.
			ArrayList entries = ToObject(JsonDocument.Parse(json).RootElement) as ArrayList;
			if (entries != null)
			{
				foreach (object entry in entries)
				{
					Hashtable table = entry as Hashtable;
					if (table != null)
					{
						T package = GetPackage();
						ParseCustom(package, table);
						packages.Add(package);
					}
				}
			}
			return packages.ToArray();
		}

		protected abstract T GetPackage();

		protected virtual void ParseCustom(T paymentPackage, Hashtable table)
		{
			paymentPackage.ProductIdentifier = table[ID] as string;
			// Any JSON value is turned into text, so a number 250 becomes "250"; a missing key
			// gives null.
			paymentPackage.HardCurrency = table[HARD_CURRENCY] == null ? null : table[HARD_CURRENCY].ToString();
		}

		internal static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable table = new Hashtable();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						// If a name occurs twice in one object, the later value overwrites the
						// earlier one.
						table[property.Name] = ToObject(property.Value);
					}
					return table;
				case JsonValueKind.Array:
					ArrayList list = new ArrayList();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.Add(ToObject(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					int whole;
					// Integers outside the int range fall back to double, e.g. 3000000000.
					return element.TryGetInt32(out whole) ? (object)whole : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
