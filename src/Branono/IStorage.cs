/*
 * Named storage holding a JSONObject, loaded and saved with bool results; Save either takes new
 * data or takes none.
 */
using System;
using Boomlagoon.JSON;

namespace Branono {
	public interface IStorage
	{
		string Name { get; set; }

		[Obsolete("Use string JsonData { get; } instead")]
		object Data { get; }

		JSONObject JsonData { get; }
		
		bool Load();
		bool Save(JSONObject jsonData);
		bool Save();
	}
}
