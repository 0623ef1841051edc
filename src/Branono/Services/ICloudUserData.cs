/*
 * Versioned cloud user data with an id, a timestamp and load and save through IStorage.
 */
using System;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public interface ICloudUserData
	{
		int Version { get; set; }
		int UniqueID { get; set; }
		long TimeStamp { get; }
		IStorage UserData { get; set; }

		bool Load();
		bool Save();
	}
}
