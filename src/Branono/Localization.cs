using UnityEngine;
using Boomlagoon.JSON;

namespace Branono
{
	/// <summary>
	/// Texts from the table of the device language, a JSON text at Resources/Languages/<language>.
	/// The key doubles as the default text.
	/// </summary>
	public class Localization
	{
		private JSONObject table;

		public Localization()
		{
			TextAsset file = Resources.Load("Languages/" + Application.systemLanguage) as TextAsset;
			table = file != null ? JSONObject.Parse(file.text) : new JSONObject();
		}

		public string Get(string key)
		{
			return table.GetString(key) ?? key;
		}
	}
}
